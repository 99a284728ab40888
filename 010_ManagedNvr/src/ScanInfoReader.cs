/*
 * Owns a 200-byte native object that the constructor gets from Module1.aao and builds with
 * Module1.a(memory, 0). Getters read it either through Module1 calls or directly at fixed byte
 * offsets: four ushorts from 42 to 48, signed bytes at 53 and 195, and strings at 58, 90 and 122.
 * Dispose and the finalizer both reach ReleaseNative, which clears Handle after passing it and its
 * size to Module1.a.
 */
using System;
using System.Runtime.ExceptionServices;

public class ScanInfoReader : IDisposable
{
	/// <summary>
	/// Implicit values run 0 to 3 in declaration order, matching the int cast in
	/// GetUpgradePreference.
	/// </summary>
	public enum _AutoUpgradePref
	{
		kAutoUpgrade,
		kStrictVersionCheck,
		kNoStrictVersionCheck,
		kNoAutoUpgrade
	}

	internal unsafe NativeServerConfiguration* Handle;
	public unsafe ScanInfoReader()
	{
		var memory = (NativeServerConfiguration*)Module1.aao(200u);
		var constructed = false;
		try
		{
			if (memory != null)
			{
				this.Handle = Module1.a(memory, 0);
				constructed = true;
			}
			else
			{
				this.Handle = null;
				constructed = true;
			}
		}
		finally
		{
			// Runs only when the constructor call threw, because both branches set constructed.
			if (!constructed)
			{
				Module1.a(memory, 200u);
			}
		}
	}
	~ScanInfoReader()
	{
		this.ReleaseNative();
	}
	private void DisposeManaged()
	{
		this.ReleaseNative();
	}
	private unsafe void ReleaseNative()
	{
		Module1.a(this.Handle, 200u);
		this.Handle = null;
	}
	public unsafe void GetRange(ref int start, ref int end)
	{
		start = Module1.a(this.Handle);
		// start is written before Module1.b runs, so an exception here leaves start updated and
		// end unchanged.
		end = Module1.b(this.Handle);
	}
	public unsafe void GetLimits(ref int minimum, ref int maximum)
	{
		// Both values are read before either ref is written, so if the second call throws, neither
		// output changes.
		var lower = Module1.c(this.Handle);
		var upper = Module1.d(this.Handle);
		minimum = lower;
		maximum = upper;
	}
	public unsafe void GetMode(ref int mode)
	{
		mode = Module1.e(this.Handle);
	}
	public unsafe void GetChannels(ref int first, ref int second, ref int third, ref int fourth)
	{
		var channels = (NativeServerConfiguration*)((nint)this.Handle + 42);
		if (channels != null)
		{
			first = (int)(*(ushort*)channels);
			second = (int)(*(ushort*)((nint)this.Handle + 44));
			third = (int)(*(ushort*)((nint)this.Handle + 46));
			fourth = (int)(*(ushort*)((nint)this.Handle + 48));
		}
	}
	public unsafe string GetName()
	{
		sbyte* obj = Module1.f(this.Handle);
		return Module1.e(obj);
	}
	public unsafe string GetDescription()
	{
		return Module1.e((sbyte*)((nint)this.Handle + 58));
	}
	public unsafe string GetAuthor()
	{
		return Module1.e((sbyte*)((nint)this.Handle + 90));
	}
	public unsafe string GetNotes()
	{
		return Module1.e((sbyte*)((nint)this.Handle + 122));
	}
	public unsafe int GetStatus()
	{
		// The byte is read as sbyte, so stored values 128 to 255 come back negative; 255 gives -1.
		return (int)(*(sbyte*)((nint)this.Handle + 53));
	}
	public unsafe int GetPrecision()
	{
		return Module1.g(this.Handle);
	}
	public unsafe ScanInfoReader._AutoUpgradePref GetUpgradePreference()
	{
		// An int outside 0 to 3 still casts, giving an unnamed enum value, so callers switching on
		// the result need a default case.
		return (ScanInfoReader._AutoUpgradePref)Module1.h(this.Handle);
	}
	public unsafe int GetWidth()
	{
		return Module1.i(this.Handle);
	}
	public unsafe int GetHeight()
	{
		return Module1.j(this.Handle);
	}
	public unsafe int GetDepth()
	{
		return (int)(*(sbyte*)((nint)this.Handle + 195));
	}
	public unsafe int GetOffsetX()
	{
		return Module1.k(this.Handle);
	}
	public unsafe int GetOffsetY()
	{
		return Module1.l(this.Handle);
	}
	public unsafe int GetOffsetZ()
	{
		return Module1.m(this.Handle);
	}
	public unsafe int GetStartIndex()
	{
		return Module1.n(this.Handle);
	}
	public unsafe int GetEndIndex()
	{
		return Module1.o(this.Handle);
	}
	public unsafe int GetStepCount()
	{
		return Module1.p(this.Handle);
	}
	public unsafe int GetCapacity()
	{
		return Module1.q(this.Handle);
	}
	public unsafe int GetRowCount()
	{
		return Module1.r(this.Handle);
	}
	public unsafe int GetColumnCount()
	{
		return Module1.s(this.Handle);
	}
	public unsafe int GetLayer()
	{
		return Module1.t(this.Handle);
	}
	public unsafe int GetSlot()
	{
		return Module1.u(this.Handle);
	}
	[HandleProcessCorruptedStateExceptions]
	protected virtual void DisposeCore(bool disposing)
	{
		if (disposing)
		{
			this.DisposeManaged();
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
