/*
 * Wraps a native query object built from a VLIContext. The constructor passes the block from
 * Module1.aao(4) and the context's context field to Module1.a. QueryString sends the session's and
 * the link's Handle pointers with three zero arguments and returns the text from Module1.e.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class NativeQueryService : IDisposable {
	unsafe internal a9o* Handle;
	unsafe public NativeQueryService(DrasaBex.Aquarius.ManagedNvr.VLIContext context) {
		a9o* memory = ((a9o*)(Module1.aao(4u)));
		bool constructed = false;
		a9o* handle;
		try {
			// A null result from Module1.aao leaves Handle null, and context is never read.
			if (memory != null) {
				handle = Module1.a(memory, context.context);
			}
			else {
				handle = null;
			}
			constructed = true;
		}
		finally {
			// If initialization throws, memory goes to Module1.a with size 4 before the exception
			// propagates.
			if (!constructed) {
				Module1.a(((void*)(memory)), 4u);
			}
		}
		this.Handle = handle;
	}
	
	unsafe private void ReleaseNative() {
		Module1.a(((void*)(this.Handle)), 4u);
		this.Handle = null;
	}
	
	unsafe public string QueryString(NativeSessionHandle session, NativeLink link) {
		return Module1.e(Module1.a(this.Handle, session.Handle, link.Handle, 0, 0, 0));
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
