/*
 * Drives a native viewer through Handle. Configure sends a width and height with Handle to
 * Module1.a, Commit passes Handle to Module1.b, and Snapshot fills a NativeMatrix.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public partial class NativeViewer : IDisposable {
	unsafe internal a9z* Handle;
	
	unsafe public void Configure(int width, int height) {
		Module1.a(this.Handle, width, height);
	}
	
	unsafe public void Commit() {
		Module1.b(this.Handle);
	}
	
	/// <summary>
	/// Creates a new NativeMatrix on every call and lets Module1.a fill it through its Handle, so
	/// the caller gets a separate object each time.
	/// </summary>
	unsafe public NativeMatrix Snapshot() {
		NativeMatrix matrix = new NativeMatrix();
		Module1.a(this.Handle, matrix.Handle);
		return matrix;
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
