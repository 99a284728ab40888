/*
 * Owns a 5896-byte native analyzer and hands out Region wrappers over native region arrays
 * obtained from it. Every array pointer that GetRegions receives is recorded. Release first
 * destructs and frees the analyzer, then frees each recorded array and empties the list. The
 * Region objects do not own their records, so they must not be used after the analyzer is
 * released. Three query methods cast the analyzer pointer to a volume pointer and pass it to the
 * Volume native calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class RegionAnalyzer : IDisposable
{
	public unsafe RegionAnalyzer()
	{
		AnalyzerHandle* memory = (AnalyzerHandle*)Module1.NativeNew(5896U);
		bool constructed = false;
		AnalyzerHandle* result;
		try
		{
			if (memory != null)
			{
				result = Module1.RegionAnalyzer_Construct(memory);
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
				Module1.NativeDelete((void*)memory, 5896U);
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
		AnalyzerHandle* analyzer = this.handle;
		if (analyzer != null)
		{
			Module1.RegionAnalyzer_Destruct(analyzer);
			Module1.NativeDelete((void*)analyzer, 5896U);
		}
		this.handle = null;
		foreach (IntPtr array in this.regionArrays)
		{
			Module1.NativeDeleteArray((void*)array);
		}
		this.regionArrays.Clear();
	}

	/// <summary>
	/// Region wrappers point into the native array, which is kept until the analyzer is released.
	/// </summary>
	public unsafe Region[] GetRegions()
	{
		RegionHandle* regions = Module1.RegionAnalyzer_GetRegions(this.handle);
		// The count comes from a separate native call and sets both the array length and how many
		// 16-byte records are wrapped; a count of zero gives an empty array.
		int count = Module1.RegionAnalyzer_GetRegionCount(this.handle);
		Region[] result = new Region[count];
		int index = 0;
		if (0 < count)
		{
			RegionHandle* region = regions;
			do
			{
				result[index] = new Region(region);
				index++;
				region = (RegionHandle*)((nint)region + 16);
			}
			while (index < count);
		}
		// The pointer is recorded even when the count is zero, so Release frees that array as
		// well.
		this.regionArrays.Add((IntPtr)regions);
		return result;
	}

	public unsafe int GetRegionCount()
	{
		return Module1.RegionAnalyzer_GetRegionCount(this.handle);
	}

	public unsafe int GetVolume(int index)
	{
		return Module1.Volume_GetChannel((VolumeHandle*)this.handle, index);
	}

	public unsafe int GetVolumeBetween(int low, int high)
	{
		return Module1.Volume_CountInRange((VolumeHandle*)this.handle, low, high);
	}

	public unsafe int GetVoxelCount(int x, int y, int z)
	{
		return Module1.Volume_GetVoxelValue((VolumeHandle*)this.handle, x, y, z);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose23([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose23(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe AnalyzerHandle* handle;

	private readonly List<IntPtr> regionArrays = new List<IntPtr>();
}
