/*
 * Allocates and constructs a 976-byte native render block, exposes viewport and near-plane setters
 * over it, and frees the block on disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class RenderContext : IDisposable
{
	public unsafe RenderContext()
	{
		// A throwing constructor leaves constructed false, so the finally block frees the block
		// before the exception propagates.
		RenderHandle* memory = (RenderHandle*)Module1.NativeNew(976U);
		bool constructed = false;
		RenderHandle* result;
		try
		{
			if (memory != null)
			{
				result = Module1.RenderContext_Construct(memory);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.NativeDelete((void*)memory, 976U);
			}
		}
		this.handle = result;
	}

	private void Destructor()
	{
		this.Release();
	}

	private unsafe void Release()
	{
		Module1.NativeDelete((void*)this.handle, 976U);
		this.handle = null;
	}

	public unsafe void SetViewport(float x, float y, float width, float height)
	{
		// The render pointer is reinterpreted as a RenderTarget for the native viewport call.
		Module1.RenderTarget_SetViewport((RenderTarget*)this.handle, x, y, width, height);
	}

	/// <summary>
	/// The float is widened to a double and written at byte offset 32.
	/// </summary>
	public unsafe void SetNearPlane(float distance)
	{
		*(double*)((nint)this.handle + 32) = distance;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose20([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose20(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe RenderHandle* handle;
}
