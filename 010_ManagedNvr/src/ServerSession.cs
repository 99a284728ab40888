/*
 * Holds a session's context, response handle, notifier, wait event and pending pointers; the
 * static methods forward debug and initialization calls to Module1.
 */
using System;
using System.Collections.Generic;
using System.Threading;

public partial class ServerSession : IDisposable
{
    private DrasaBex.Aquarius.ManagedNvr.VLIContext mContext;
    private unsafe ResponseHandle* mNative;
    private NvrNotifier mNotifier;
    private ManualResetEvent mWaitEvent;
    private string mGUID;
    private string mSessionId;
    private List<IntPtr> mPending;

    protected virtual void OnResponse(ResponseEventArgs e)
    {
    }

    public void WaitForResponse()
    {
        // Returns at once when there is no notifier; otherwise blocks until mWaitEvent is set, and
        // since a ManualResetEvent stays set until reset, later calls return immediately.
        if (mNotifier != null) mWaitEvent.WaitOne();
    }

    public static void SetDebug(bool enabled)
    {
        Module1.SessionSetDebug(enabled);
    }

    public static void Initialize()
    {
        Module1.SessionInitialize();
    }

    protected virtual void Dispose36(bool disposing)
    {
        this.ReleaseNative();
    }

    public void Dispose()
    {
        this.Dispose36(true);
        GC.SuppressFinalize(this);
    }
}
