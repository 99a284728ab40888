/*
 * Wraps a response handle and reads its status fields by key through GetValue.
 */
using System;

public partial class ResponseItem : ICloneable, IDisposable
{
    private unsafe ResponseHandle* handle;

    public virtual unsafe Object Clone()
    {
        // The clone is a new wrapper around the same handle pointer.
        return new ResponseItem(handle);
    }

    public bool IsError
    {
        get
        {
            // True only when the Status value equals "Error" exactly, compared ordinally and
            // case-sensitively.
            return string.Equals(GetValue("Status", ""), "Error");
        }
    }

    public int ErrorCode
    {
        get
        {
            return GetValue("ErrorCode", 0);
        }
    }

    public string ErrorMessage
    {
        get
        {
            return GetValue("ErrorMessage", "");
        }
    }

    protected virtual void Dispose41(bool disposing)
    {
        this.ReleaseNative();
    }

    public void Dispose()
    {
        Dispose41(true);
        GC.SuppressFinalize(this);
    }
}
