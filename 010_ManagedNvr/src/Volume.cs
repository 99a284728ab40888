/*
 * Owns a 5752-byte native volume, constructed with the arguments 1 and 1, and forwards most
 * queries to native functions through the stored pointer. GetSlices wraps the native slice array
 * without taking ownership, while TryGetSlice allocates a record that the returned Slice owns.
 * Shorter overloads fill in defaults and then delegate to the full ApplyMask. Release destructs
 * and frees the volume only when the pointer is set, and then clears it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.ManagedNvr;

public partial class Volume : IDisposable
{
	public unsafe Volume()
	{
		VolumeHandle* memory = (VolumeHandle*)Module1.NativeNew(5752U);
		bool constructed = false;
		VolumeHandle* result;
		try
		{
			if (memory != null)
			{
				// If Volume_Construct throws, the finally block frees the raw block and the
				// exception propagates; a null allocation leaves handle null.
				result = Module1.Volume_Construct(memory, 1, 1);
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
				Module1.NativeDelete((void*)memory, 5752U);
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
		VolumeHandle* volume = this.handle;
		// Because of the null check, a second call does nothing.
		if (volume != null)
		{
			Module1.Volume_Destruct(volume);
			Module1.NativeDelete((void*)volume, 5752U);
			this.handle = null;
		}
	}

	public unsafe int GetLabel(int index)
	{
		return Module1.Volume_GetLabel(this.handle, index);
	}

	public unsafe int GetCount()
	{
		return Module1.Volume_GetCount(this.handle);
	}

	public unsafe void Refresh()
	{
		Module1.Volume_Refresh(this.handle);
	}

	public unsafe int CountInRange(int low, int high)
	{
		return Module1.Volume_CountInRange(this.handle, low, high);
	}

	public unsafe int GetChannel(int index)
	{
		return Module1.Volume_GetChannel(this.handle, index);
	}

	public unsafe int GetVoxelValue(int x, int y, int z)
	{
		return Module1.Volume_GetVoxelValue(this.handle, x, y, z);
	}

	public unsafe int GetSize()
	{
		return Module1.Volume_GetSize(this.handle);
	}

	public unsafe int GetCapacity()
	{
		return Module1.Volume_GetCapacity(this.handle);
	}

	public unsafe void SetMask(SeriesRecord series)
	{
		Module1.Volume_SetMask(this.handle, series.Handle);
	}

	public unsafe int GetFlags(int index)
	{
		return Module1.Volume_GetFlags(this.handle, index);
	}

	public unsafe int GetWeight(int index)
	{
		return Module1.Volume_GetWeight(this.handle, index);
	}

	public unsafe int GetDimension()
	{
		return Module1.Volume_GetDimension(this.handle);
	}

	public unsafe int FindSlice(Slice slice)
	{
		return Module1.Volume_FindSlice(this.handle, slice.handle);
	}

	public int ApplyMask(int x, int y, int z, VLIMaskOperation operation)
	{
		// Passes a null string as the last argument to the five-parameter overload.
		return this.ApplyMask(x, y, z, operation, (string)null);
	}

	public int ApplyDefaultMask(int x, int y, int z)
	{
		// Works like the overload above, with the operation fixed to kVLIMaskCopy.
		return this.ApplyMask(x, y, z, VLIMaskOperation.kVLIMaskCopy, (string)null);
	}

	public unsafe Slice[] GetSlices()
	{
		int count = this.GetSliceCount();
		SliceRecord* records = Module1.Volume_GetSlices(this.handle);
		Slice[] slices = new Slice[count];
		int index = 0;
		if (0 < count)
		{
			SliceRecord* record = records;
			do
			{
				slices[index] = new Slice(record);
				index++;
				// Records are 84 bytes apart, and these wrappers leave ownsHandle false, so
				// disposing them leaves the native array intact.
				record = (SliceRecord*)((nint)record + 84);
			}
			while (index < count);
		}
		return slices;
	}

	/// <summary>
	/// Allocates a new 84-byte record for the caller to receive the slice. The Slice owns it, so
	/// disposing the Slice frees it.
	/// </summary>
	public unsafe int TryGetSlice(int index, out Slice slice)
	{
		Slice created = new Slice((SliceRecord*)Module1.NativeNew(84U));
		created.ownsHandle = true;
		slice = created;
		// The slice is handed to the caller before the native call runs, so the caller receives it
		// whatever status code comes back.
		return Module1.Volume_TryGetSlice(this.handle, index, created.handle);
	}

	public unsafe void SetPrecision(uint precision)
	{
		// Only the low 8 bits survive the cast to byte, so 300 is passed as 44.
		Module1.Volume_SetPrecision(this.handle, (byte)precision);
	}

	public unsafe byte GetPrecision()
	{
		return Module1.Volume_GetPrecision(this.handle);
	}

	public unsafe Volume.ResampleMode GetResampleMode()
	{
		return (Volume.ResampleMode)Module1.Volume_GetResampleMode(this.handle);
	}

	public unsafe void SetResampleMode(Volume.ResampleMode resampleMode)
	{
		Module1.Volume_SetResampleMode(this.handle, (int)resampleMode);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose17([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose17(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe VolumeHandle* handle;

	/// <summary>
	/// The flag values combine bitwise; for example, 1 | 2 = 3 selects both keeping negative values
	/// and using real-world values.
	/// </summary>
	[Flags]
	public enum DataConvertOption
	{
		kVLIConvNone = 0,
		kVLIConvKeepNegativeValues = 1,
		kVLIConvUseRealWorldValues = 2,
		kVLIConvForceNoConversion = 4
	}

	public enum GroupSliceCountID
	{
		kVLILargestSubSeries = 0xF000
	}

	public enum PreloadAuxId
	{
		kAlreadyLoadedAux = -1000
	}

	/// <summary>
	/// The values 1, 2 and 4 are single bits, and 0 means no resampling.
	/// </summary>
	public enum ResampleMode
	{
		kVLIResampleNone = 0,
		kVLIResampleZ = 1,
		kVLIResampleXY = 2,
		kVLIResampleAuto = 4
	}
}
