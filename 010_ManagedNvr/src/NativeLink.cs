/*
 * Owns a native link object. The constructor passes the pointer from Module1.aao(456) to Module1.a
 * and keeps the result in Handle. The setters act on that object, and ReleaseNative hands Handle
 * back to Module1.a with the same size of 456 before clearing it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class NativeLink : IDisposable {
	unsafe internal a9n* Handle;
	unsafe public NativeLink() {
		a9n* memory = ((a9n*)(Module1.aao(456u)));
		bool constructed = false;
		a9n* handle;
		try {
			// If Module1.aao returned null, Handle stays null and no initializing call is made.
			if (memory != null) {
				handle = Module1.a(memory);
			}
			else {
				handle = null;
			}
			constructed = true;
		}
		finally {
			// constructed turns true only after the initializing call returns. If that call
			// throws, memory goes to Module1.a with size 456 before the exception propagates, and
			// Handle is never set.
			if (!constructed) {
				Module1.a(((void*)(memory)), 456u);
			}
		}
		this.Handle = handle;
	}
	
	unsafe private void ReleaseNative() {
		Module1.a(((void*)(this.Handle)), 456u);
		this.Handle = null;
	}
	
	unsafe public int SetLinkType(LinkType linkType) {
		*((int*)(this.Handle)) = ((int)(linkType));
		return ((int)(linkType));
	}
	
	unsafe public int ApplyLinkLife(LinkLife life) {
		// The cast to the native enum keeps the numeric value, so LinkLife's numbers must match
		// the native ones.
		return Module1.a(this.Handle, ((a9n.Life)(life)));
	}
	
	unsafe public void SetEnabled([MarshalAs(UnmanagedType.U1)] bool enabled) {
		Module1.a(this.Handle, enabled ? 1 : 0);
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
	public enum LinkType : int {
		
		kThinclientLink = 1,
		
		kWebLink = 2,
		
		kAQiLink = 3,
		
		kiEMVLink = 4,
		
		kiReviewLink = 5,
	}
	
	public enum AuthenticationType : int {
		
		kPerLinkAuthentication = 2,
		
		kAQNetAuthentication = 1,
	}
	
	public enum LinkLife : int {
		
		kDefault = 0,
		
		k1Month = 1,
		
		k2Months = 2,
		
		k6Months = 3,
		
		k1Year = 4,
		
		kForever = 5,
	}
}
