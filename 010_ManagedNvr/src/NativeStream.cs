/*
 * A stream over unmanaged memory that also holds a response handle; Dispose releases the handle
 * first and, in a finally block, always disposes the base stream even if that release throws.
 */
using System.IO;

public partial class NativeStream : UnmanagedMemoryStream
{
    private unsafe ResponseHandle* handle;

    void DoneUnmanaged()
    {
        ReleaseNative();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.DoneUnmanaged();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            try
            {
                this.ReleaseNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
