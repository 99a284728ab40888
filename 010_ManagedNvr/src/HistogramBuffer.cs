/*
 * Allocates a 249856-byte native block and constructs it with the argument 256; on disposal it
 * destructs and frees the block, then clears the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class HistogramBuffer : IDisposable
{
	public unsafe HistogramBuffer()
	{
		HistogramHandle2* memory = (HistogramHandle2*)Module1.NativeNew(249856U);
		bool constructed = false;
		HistogramHandle2* result;
		try
		{
			if (memory != null)
			{
				// If construction throws, the finally block frees the raw block and the exception
				// propagates; a null allocation leaves handle null.
				result = Module1.HistogramBuffer_Construct(memory, 256);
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
				Module1.NativeDelete((void*)memory, 249856U);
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
		HistogramHandle2* histogram = this.handle;
		// Because of the null check, a second Release does nothing beyond clearing the pointer
		// again.
		if (histogram != null)
		{
			Module1.HistogramBuffer_Destruct(histogram);
			Module1.NativeDelete((void*)histogram, 249856U);
		}
		this.handle = null;
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose19([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose19(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe HistogramHandle2* handle;
}
