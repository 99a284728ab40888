/*
 * Owns a native table pointer in Handle. Disposing passes it to Module1.b, then to Module1.a with
 * size 15132, and then clears it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class NativeTableHandle : IDisposable {
	unsafe internal a9v* Handle;
	
	unsafe private void ReleaseNative() {
		a9v* handle = this.Handle;
		// A null Handle skips both calls, so a second Dispose has no further effect.
		if (handle != null) {
			Module1.b(handle);
			Module1.a(((void*)(handle)), 15132u);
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
