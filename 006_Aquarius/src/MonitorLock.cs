/*
 * Enters the object's monitor on construction and exits it on Dispose, so a using block brackets a
 * critical section. Dispose must run on the acquiring thread, because Monitor.Exit throws on any
 * other thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Holds a monitor lock on an object until disposed.
/// </summary>
public class MonitorLock : IDisposable
{
    private object lockObject;

    public MonitorLock(object lockTarget)
    {
        lockObject = lockTarget;
        Monitor.Enter(lockObject);
    }

    protected virtual void Dispose2([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Monitor.Exit(lockObject);
        }
    }

    public void Dispose()
    {
        Dispose2(true);
        GC.SuppressFinalize(this);
    }
}
