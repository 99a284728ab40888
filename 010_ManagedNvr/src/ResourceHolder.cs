/*
 * Holds a private native resource pointer; Dispose releases it through ReleaseNative and
 * suppresses finalization.
 */
using System;

public partial class ResourceHolder : IDisposable
{
    private unsafe ResourceHandle* handle;

    protected virtual void Dispose38(bool disposing)
    {
        ReleaseNative();
    }

    public void Dispose()
    {
        Dispose38(true);
        GC.SuppressFinalize(this);
    }
}
