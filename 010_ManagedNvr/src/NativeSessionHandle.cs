/*
 * Owns a native session object, built by passing Module1.aao's result to Module1.a. Its Handle is
 * what NativeQueryService.QueryString sends on.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class NativeSessionHandle : IDisposable {
	unsafe internal a9m* Handle;
	unsafe public NativeSessionHandle() {
		a9m* memory = ((a9m*)(Module1.aao(4u)));
		bool constructed = false;
		a9m* handle;
		try {
			// A null result from Module1.aao leaves Handle null without calling Module1.a.
			if (memory != null) {
				handle = Module1.a(memory);
			}
			else {
				handle = null;
			}
			constructed = true;
		}
		finally {
			// If initialization throws, memory goes to Module1.a with size 4 and the exception
			// continues.
			if (!constructed) {
				Module1.a(((void*)(memory)), 4u);
			}
		}
		this.Handle = handle;
	}
	
	unsafe private void ReleaseNative() {
		a9m* handle = this.Handle;
		// Release first passes the handle to Module1.b and then to Module1.a with size 4. A null
		// Handle skips both calls, so a second Dispose does nothing further.
		if (handle != null) {
			Module1.b(handle);
			Module1.a(((void*)(handle)), 4u);
		}
		this.Handle = null;
	}
	[HandleProcessCorruptedStateExceptions()]
	protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing) {
		this.ReleaseNative();
	}
	/// This method is part of the Managed C++/CLI Disposable pattern.
	public void Dispose() {
		this.DisposeCore(true);
		GC.SuppressFinalize(this);
	}
}
