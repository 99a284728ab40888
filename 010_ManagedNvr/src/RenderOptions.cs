/*
 * Wraps 68-byte native render options, either adopting a pointer passed in or allocating and
 * constructing its own block, and forwards getters and setters to native functions. On disposal,
 * Release frees the block using the 68-byte size, whichever constructor produced it, and then
 * clears the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class RenderOptions : IDisposable
{
	public unsafe RenderOptions(RenderOptionsHandle* self)
	{
		this.handle = self;
	}

	public unsafe RenderOptions()
	{
		// If construction throws, the finally block frees the allocation before the exception
		// propagates.
		RenderOptionsHandle* memory = (RenderOptionsHandle*)Module1.NativeNew(68U);
		bool constructed = false;
		RenderOptionsHandle* result;
		try
		{
			if (memory != null)
			{
				result = Module1.RenderOptions_Construct(memory);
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
				Module1.NativeDelete((void*)memory, 68U);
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
		RenderOptionsHandle* options = this.handle;
		// Because of the null guard, a second Release finds no pointer and does nothing.
		if (options != null)
		{
			Module1.NativeDelete((void*)options, 68U);
			this.handle = null;
		}
	}

	public unsafe float GetOpacity()
	{
		return Module1.RenderOptions_GetOpacity(this.handle);
	}

	public unsafe void SetThreshold(double threshold)
	{
		Module1.RenderOptions_SetThreshold(this.handle, threshold);
	}

	public unsafe void SetSampleCount(int count)
	{
		Module1.RenderOptions_SetSampleCount(this.handle, count);
	}

	public unsafe int GetSampleCount()
	{
		return Module1.RenderOptions_GetSampleCount(this.handle);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose21([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose21(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe RenderOptionsHandle* handle;

	/// <summary>
	/// The values are distinct powers of two and can be combined; for example, 1 | 8 gives 9.
	/// </summary>
	public enum _kVLIOption
	{
		kVLIFillSolidColorAtOpaque = 1,
		kVLISetMinimumViewingDistance = 2,
		kVLIForceVPsoftSHIM = 4,
		kVLISmoothMaskEdge = 8,
		kVLIQuasiFineImage = 16,
		kVLIDisableRenderStripes = 32
	}
}
