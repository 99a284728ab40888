/*
 * Wraps a native view pointer supplied by the caller; both disposal paths only set the pointer to
 * null and release no native memory.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class ImageView : IDisposable
{
	/// <summary>
	/// The pointer is stored exactly as given, with no null check.
	/// </summary>
	public unsafe ImageView(ImageViewHandle* self)
	{
		this.handle = self;
	}

	private unsafe void Destructor()
	{
		this.handle = null;
	}

	private unsafe void Release()
	{
		this.handle = null;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose24([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.Destructor();
			return;
		}
		this.Release();
	}

	public void Dispose()
	{
		this.Dispose24(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe ImageViewHandle* handle;
}
