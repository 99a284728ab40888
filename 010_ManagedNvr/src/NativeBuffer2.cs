/*
 * Reads and writes fields of a native record through Handle at fixed byte offsets: Id is an int at
 * 0, Length an int at 8, Code a short at 12 and Tag a ushort at 14. Every property dereferences
 * Handle, so none may be used after Dispose sets Handle to null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class NativeBuffer2 : IDisposable {
	unsafe internal a9e* Handle;
	
	unsafe private void ReleaseNative() {
		Module1.a(((void*)(this.Handle)), 16u);
		this.Handle = null;
	}
	
	unsafe public uint Id {
		get {
			// Id is stored as a signed int and reinterpreted as uint, so a stored -1 reads as
			// 4294967295.
			return ((uint)((*((int*)(this.Handle)))));
		}
		set {
			*((int*)(this.Handle)) = ((int)(value));
		}
	}
	
	unsafe public int Length {
		get {
			return *((int*)(((byte*)(this.Handle)) + 8));
		}
	}
	
	unsafe public short Code {
		get {
			return *((short*)(((byte*)(this.Handle)) + 12));
		}
	}
	
	unsafe public ushort Tag {
		get {
			return *((ushort*)(((byte*)(this.Handle)) + 14));
		}
		set {
			*((ushort*)(((byte*)(this.Handle)) + 14)) = value;
		}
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
