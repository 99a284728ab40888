/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the AppDomain unloads
 * or the process exits. The static constructor creates the single Instance, whose constructor
 * subscribes OnDomainUnload to both events. RegisterHandler pushes handlers and OnDomainUnload
 * invokes them, both under the shared syncRoot lock.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

using System;

internal class DomainUnloadHandlerStack : Stack
{
	private static object syncRoot;

	internal static DomainUnloadHandlerStack Instance;

	[SecuritySafeCritical]
	internal void RegisterHandler(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(DomainUnloadHandlerStack.syncRoot, ref lockTaken);
			// Prepares the delegate's code for constrained execution before storing it, so it is
			// ready when OnDomainUnload calls it.
			RuntimeHelpers.PrepareDelegate(handler);
			base.Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(DomainUnloadHandlerStack.syncRoot);
			}
		}
	}

	[SecurityCritical]
	static DomainUnloadHandlerStack()
	{
		DomainUnloadHandlerStack.syncRoot = new object();
		DomainUnloadHandlerStack.Instance = new DomainUnloadHandlerStack();
	}

	[SecuritySafeCritical]
	private DomainUnloadHandlerStack()
	{
		EventHandler handler = OnDomainUnload;
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}

	[SecurityCritical]
	[PrePrepareMethod]
	private void OnDomainUnload(Object sender, EventArgs args)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(DomainUnloadHandlerStack.syncRoot, ref lockTaken);
			IEnumerator enumerator = GetEnumerator();
			try
			{
				// Stack enumeration yields the most recently registered handler first; a throwing
				// handler stops the rest, and the stack is never cleared, so each event runs every
				// handler again.
				while (enumerator.MoveNext())
				{
					((EventHandler)enumerator.Current)(sender, args);
				}
			}
			finally
			{
				IDisposable disposable;
				if ((disposable = enumerator as IDisposable) != null)
				{
					disposable.Dispose();
				}
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(DomainUnloadHandlerStack.syncRoot);
			}
		}
	}
}
