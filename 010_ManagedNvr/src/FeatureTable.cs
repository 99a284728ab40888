/*
 * Managed owner of one 33300-byte native table that is filled column by column. The Set and Fill
 * methods copy managed arrays into temporary native buffers of the element width the native call
 * takes. They pass those buffers on with a start position and a count, then free them before
 * returning the native result. The mixed variants chain a byte step and a float step and treat 0
 * as success. Dispose releases the table; every other method needs it still present.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

public class FeatureTable : IDisposable
{
	/// <summary>
	/// The values are the powers of two from 256 to 4096, declared out of numeric order.
	/// </summary>
	public enum Size
	{
		kSize4096 = 0x1000,
		kSize256 = 0x100,
		kSize1024 = 0x400,
		kSize512 = 0x200,
		kSize2048 = 0x800
	}

	internal unsafe FeatureTableHandle* nativeHandle;

	public unsafe FeatureTable()
	{
		FeatureTableHandle* value = (FeatureTableHandle*)Module1.aao((uint)33300);
		bool flag = false;
		FeatureTableHandle* ptr;
		try
		{
			if (value != null)
			{
				ptr = Module1.a(value);
			}
			else
			{
				ptr = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.a((void*)value, 33300u);
			}
		}
		nativeHandle = ptr;
	}

	private void Destroy()
	{
		FreeNative();
	}

	private unsafe void FreeNative()
	{
		Module1.a((void*)nativeHandle, 33300u);
		nativeHandle = null;
	}

	/// <summary>
	/// The native call receives the target's handle first and this table's handle second; neither
	/// table may be disposed yet.
	/// </summary>
	public unsafe void CopyTo(FeatureTable target)
	{
		Module1.a(target.nativeHandle, nativeHandle);
	}

	public unsafe int SetByteColumns(int start, int count, byte[] red, byte[] green, byte[] blue)
	{
		int size;
		ushort* ptr;
		ushort* ptr2;
		ushort* ptr3;
		ushort* ptr4;
		ushort* ptr5;
		// A count that is negative as an int fails this unsigned test and gives size -1, which
		// becomes uint.MaxValue at the allocation call. Otherwise each buffer holds two bytes per
		// entry, so count 3 gives 6 bytes.
		if ((uint)count <= int.MaxValue)
		{
			size = count << 1;
		}
		else
		{
			size = -1;
		}
		ushort* ptr6 = (ushort*)Module1.aam((uint)size);
		int size2;
		if ((uint)count <= int.MaxValue)
		{
			size2 = count << 1;
		}
		else
		{
			size2 = -1;
		}
		ptr5 = (ushort*)Module1.aam((uint)size2);
		int size3;
		if ((uint)count <= int.MaxValue)
		{
			size3 = count << 1;
		}
		else
		{
			size3 = -1;
		}
		ptr4 = (ushort*)Module1.aam((uint)size3);
		ptr3 = ptr6;
		ptr2 = ptr5;
		ptr = ptr4;
		int num = 0;
		if (0 < count)
		{
			// Each byte is widened to 16 bits, so 200 in red becomes 0x00C8 in the first buffer.
			// All three arrays must hold at least count entries.
			do
			{
				*(short*)ptr3 = red[num];
				ptr3 = (ushort*)((nint)ptr3 + 2);
				*(short*)ptr2 = green[num];
				ptr2 = (ushort*)((nint)ptr2 + 2);
				*(short*)ptr = blue[num];
				ptr = (ushort*)((nint)ptr + 2);
				num++;
			}
			while (num < count);
		}
		// The buffers are freed only after the native call returns, in the order they were
		// obtained.
		int result = Module1.a(nativeHandle, start, count, ptr6, ptr5, ptr4);
		Module1.c(ptr6);
		Module1.c(ptr5);
		Module1.c(ptr4);
		return result;
	}

	public unsafe int SetByteColumn(int start, int count, byte[] values)
	{
		int size;
		ushort* ptr2;
		if ((uint)count <= int.MaxValue)
		{
			size = count << 1;
		}
		else
		{
			size = -1;
		}
		ushort* ptr3 = (ushort*)Module1.aam((uint)size);
		ptr2 = ptr3;
		int num = 0;
		if (0 < count)
		{
			do
			{
				*(short*)ptr2 = values[num];
				ptr2 = (ushort*)((nint)ptr2 + 2);
				num++;
			}
			while (num < count);
		}
		// One buffer is passed in all three channel positions, so each entry gets the same red,
		// green and blue value.
		int result = Module1.a(nativeHandle, start, count, ptr3, ptr3, ptr3);
		Module1.c(ptr3);
		return result;
	}

	public unsafe int SetFloatColumn(int start, int count, float[] values)
	{
		int size;
		float* ptr2;
		// The limit 1073741823 keeps four bytes per float within uint range; count 5 gives a
		// 20-byte buffer.
		if ((uint)count <= 1073741823u)
		{
			size = count << 2;
		}
		else
		{
			size = -1;
		}
		float* ptr3 = (float*)Module1.aam((uint)size);
		ptr2 = ptr3;
		int num = 0;
		if (0 < count)
		{
			do
			{
				*ptr2 = values[num];
				ptr2 = (float*)((nint)ptr2 + 4);
				num++;
			}
			while (num < count);
		}
		int result = Module1.a(nativeHandle, start, count, ptr3);
		Module1.c(ptr3);
		return result;
	}

	public unsafe int FillFloatColumn(int start, int count, float value)
	{
		int size;
		if ((uint)count <= 1073741823u)
		{
			size = count << 2;
		}
		else
		{
			size = -1;
		}
		float* ptr = (float*)Module1.aam((uint)size);
		int num = 0;
		if (0 < count)
		{
			// Writes value into every slot, so the native call, the same one SetFloatColumn uses,
			// sees count identical floats.
			do
			{
				*(float*)(num * 4 + (nint)ptr) = value;
				num++;
			}
			while (num < count);
		}
		int result = Module1.a(nativeHandle, start, count, ptr);
		Module1.c(ptr);
		return result;
	}

	/// <summary>
	/// A nonzero result from the byte step is returned as is and skips the float step, so the float
	/// column stays as it was.
	/// </summary>
	public int SetMixedColumns(int start, int count, byte[] red, byte[] green, byte[] blue, float[] floatValues)
	{
		int result = SetByteColumns(start, count, red, green, blue);
		if (result == 0)
		{
			result = SetFloatColumn(start, count, floatValues);
		}
		return result;
	}

	public int SetMixedColumn(int start, int count, byte[] values, float[] floatValues)
	{
		int result = SetByteColumn(start, count, values);
		if (result == 0)
		{
			result = SetFloatColumn(start, count, floatValues);
		}
		return result;
	}

	public unsafe int SetIntRange(int value1, int value2, int value3, int value4)
	{
		return Module1.a(nativeHandle, value1, value2, value3, value4);
	}

	public unsafe int SetFloatValue(int index, float value)
	{
		return Module1.a(nativeHandle, index, value);
	}

	public unsafe int GetCount()
	{
		return Module1.aew(nativeHandle);
	}

	public unsafe void SetFlag([MarshalAs(UnmanagedType.U1)] bool enabled)
	{
		Module1.a(nativeHandle, enabled);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsReady()
	{
		return Module1.b(nativeHandle);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose4([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Destroy();
		}
		else
		{
			FreeNative();
		}
	}

	public void Dispose()
	{
		Dispose4(true);
		GC.SuppressFinalize(this);
	}
}
