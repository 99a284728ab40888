/*
 * Wraps a 16-byte native region record: getters go through native calls, setters write fixed
 * offsets directly, and the indexer steps through an array of such records. Release frees the
 * record only when ownsHandle is true, and it separately frees a name buffer if one is set.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class Region : IDisposable
{
	public unsafe string GetName()
	{
		return Module1.StringFromNullTerminatedCharPtr(Module1.Region_GetName(this.handle));
	}

	public unsafe float GetWeight()
	{
		return Module1.Region_GetWeight(this.handle);
	}

	public unsafe int GetIndex()
	{
		return Module1.Region_GetIndex(this.handle);
	}

	public unsafe int GetFlags()
	{
		return Module1.Region_GetFlags(this.handle);
	}

	public unsafe void SetWeight(float weight)
	{
		*(float*)((nint)this.handle + 4) = weight;
	}

	public unsafe void SetIndex(int index)
	{
		*(int*)((nint)this.handle + 8) = index;
	}

	/// <summary>
	/// The value is narrowed to a 16-bit short at offset 14, so 70000 is stored as 4464.
	/// </summary>
	public unsafe void SetPriority(int priority)
	{
		*(short*)((nint)this.handle + 14) = (short)priority;
	}

	public unsafe Region this[int index]
	{
		get
		{
			// Each record is 16 bytes, so index 3 addresses handle plus 48. The new wrapper does
			// not own its record, and the index is not checked against any length.
			return new Region((RegionHandle*)(index * 16 + (nint)this.handle));
		}
	}

	public unsafe Region(RegionHandle* self)
	{
		this.handle = self;
		this.ownsHandle = false;
		this.nameBuffer = null;
	}

	private void Destructor()
	{
		this.Release();
	}

	private unsafe void Release()
	{
		bool owned = true;
		if (this.ownsHandle == owned)
		{
			Module1.NativeDelete((void*)this.handle, 16U);
			this.handle = null;
		}
		sbyte* buffer = this.nameBuffer;
		if (buffer != null)
		{
			Module1.NativeDelete((void*)buffer, 1U);
			this.nameBuffer = null;
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose22([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose22(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe RegionHandle* handle;

	internal bool ownsHandle;

	private unsafe sbyte* nameBuffer;
}
