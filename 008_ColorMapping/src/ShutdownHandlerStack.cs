/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the application domain
 * unloads or the process exits. Register pushes and OnShutdown invokes, both under the same static
 * lock. Stack enumeration starts at the top, so the last handler registered runs first.
 * AnalysisException is a separate exception with parameterless and serialization constructors.
 */
using System.Collections;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

internal class ShutdownHandlerStack : Stack
{
    private static object lockObject;

    internal static ShutdownHandlerStack Instance;

    [SecuritySafeCritical]
    internal void Register(EventHandler e)
    {
        bool flag = false;
        // Makes the try/finally a constrained region, so the finally that releases the lock is
        // prepared in advance.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // flag becomes true only once the lock is held, so the finally exits the monitor only
            // if it was entered.
            Monitor.Enter(ShutdownHandlerStack.lockObject, ref flag);
            RuntimeHelpers.PrepareDelegate(e);
            base.Push(e);
        }
        finally
        {
            if (flag)
            {
                Monitor.Exit(ShutdownHandlerStack.lockObject);
            }
        }
    }

    [SecurityCritical]
    static ShutdownHandlerStack()
    {
        // The lock is created before Instance, so it exists before anyone can reach Register.
        ShutdownHandlerStack.lockObject = new object();
        ShutdownHandlerStack.Instance = new ShutdownHandlerStack();
    }

    [SecuritySafeCritical]
    private ShutdownHandlerStack()
    {
        EventHandler eventHandler = new EventHandler(this.OnShutdown);
        // One handler is hooked to both events and nothing pops the stack, so if both events are
        // raised every handler runs again.
        AppDomain.CurrentDomain.DomainUnload += eventHandler;
        AppDomain.CurrentDomain.ProcessExit += eventHandler;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    private void OnShutdown(object s, EventArgs e)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            Monitor.Enter(ShutdownHandlerStack.lockObject, ref flag);
            IEnumerator enumerator = this.GetEnumerator();
            try
            {
                // A handler that throws ends the loop and skips the rest; the finally blocks still
                // dispose the enumerator and release the lock.
                while (enumerator.MoveNext())
                {
                    ((EventHandler)enumerator.Current)(s, e);
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
        finally
        {
            if (flag)
            {
                Monitor.Exit(ShutdownHandlerStack.lockObject);
            }
        }
    }
}

[Serializable]
internal class AnalysisException : Exception
{
    protected AnalysisException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }

    public AnalysisException()
    {
    }
}
