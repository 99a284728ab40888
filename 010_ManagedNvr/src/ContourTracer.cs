/*
 * Wraps a native object in Handle and forwards range, threshold, index and mode calls to Module1
 * overloads chosen by argument count and type. ReleaseNative goes through the public Dispose, so
 * the finalizer runs ReleaseNative, then Dispose, then DisposeCore(true), then FreeHandle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

public partial class ContourTracer : IDisposable
{
	public enum eContourType
	{
		kUnknownContour = -1,
		kInnerContour = 990,
		kOuterContour = 991,
		kMultiContour = 901,
		kMultiRawValue = 902,
		kMultiContourWithValue = 903,
		kLVOTContour = 906
	}
	internal unsafe NativeCenterPoint* Handle;
	internal bool IsOwned;
	~ContourTracer()
	{
		this.ReleaseNative();
	}
	private void ReleaseNative()
	{
		((IDisposable)this).Dispose();
	}
	public unsafe void SetRange(int first, int last)
	{
		Module1.a(this.Handle, first, last);
	}
	public unsafe void SetThreshold(double threshold)
	{
		Module1.a(this.Handle, threshold);
	}
	public unsafe void SetIndex(int index)
	{
		Module1.a(this.Handle, index);
	}
	public unsafe void SetMode(int mode)
	{
		Module1.b(this.Handle, mode);
	}
	/// <summary>
	/// Module1.b with Handle alone returns a double here, while the two-argument Module1.b in
	/// SetMode takes the mode.
	/// </summary>
	public unsafe double GetThreshold()
	{
		return Module1.b(this.Handle);
	}
	public unsafe int GetCount()
	{
		return Module1.adb(this.Handle);
	}
	public unsafe int GetLevel()
	{
		return Module1.c(this.Handle);
	}
	[HandleProcessCorruptedStateExceptions]
	protected virtual void DisposeCore(bool disposing)
	{
		if (disposing)
		{
			this.FreeHandle();
		}
		else
		{
			this.ReleaseNative();
		}
	}
	public void Dispose()
	{
		this.DisposeCore(true);
		GC.SuppressFinalize(this);
	}
}
