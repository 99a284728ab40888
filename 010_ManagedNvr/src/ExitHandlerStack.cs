/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the AppDomain unloads
 * or the process exits. Register pushes each handler under syncRoot. The private constructor hooks
 * OnExit to both events, and OnExit walks the stack under the same lock.
 */
using System;
using System.Collections;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

internal class ExitHandlerStack : System.Collections.Stack {
	private static object syncRoot;
	
	internal static ExitHandlerStack Instance;
	[SecuritySafeCritical()]
	internal void Register(System.EventHandler handler) {
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			RuntimeHelpers.PrepareConstrainedRegions();
			// Monitor.Enter sets lockTaken only once the lock is held, so the finally releases
			// only a lock that was actually acquired.
			System.Threading.Monitor.Enter(syncRoot, ref lockTaken);
			// Prepares the handler ahead of time so it can run inside OnExit's constrained region.
			RuntimeHelpers.PrepareDelegate(handler);
			this.Push(handler);
		}
		finally {
			if (lockTaken) {
				System.Threading.Monitor.Exit(syncRoot);
			}
		}
	}
	[SecurityCritical()]
	static ExitHandlerStack() {
		ExitHandlerStack.syncRoot = new object();
		ExitHandlerStack.Instance = new ExitHandlerStack();
	}
	
	[SecuritySafeCritical()]
	private ExitHandlerStack() {
		System.EventHandler handler = new System.EventHandler(this.OnExit);
		System.AppDomain.CurrentDomain.DomainUnload += handler;
		System.AppDomain.CurrentDomain.ProcessExit += handler;
	}
	[PrePrepareMethod()]
	[SecurityCritical()]
	private void OnExit(object sender, System.EventArgs args) {
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			RuntimeHelpers.PrepareConstrainedRegions();
			System.Threading.Monitor.Enter(syncRoot, ref lockTaken);
			System.Collections.IEnumerator enumerator = this.GetEnumerator();
			try {
				// A Stack enumerates newest first, so the last handler registered runs first.
				// Handlers are never popped, so each one runs again if both events fire. A handler
				// that calls Register here would change the stack mid-enumeration, and MoveNext
				// would then throw.
				while (enumerator.MoveNext()) {
					((System.EventHandler)(enumerator.Current)).Invoke(sender, args);
				}
			}
			finally {
				System.IDisposable disposable = enumerator as System.IDisposable;
				if (disposable != null) {
					disposable.Dispose();
				}
			}
		}
		finally {
			if (lockTaken) {
				System.Threading.Monitor.Exit(syncRoot);
			}
		}
	}
}
