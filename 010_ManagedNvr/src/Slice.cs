/*
 * Wraps an 84-byte native slice record and reads and writes its fields at fixed offsets. Wrappers
 * do not own their record unless ownsHandle is set, and only then does Release free it; the
 * pointer is cleared in every case.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.ManagedNvr;

public class Slice : IDisposable
{
	public unsafe Slice(SliceRecord* self)
	{
		this.handle = self;
		this.ownsHandle = false;
	}

	private void Destructor()
	{
		this.Release();
	}

	private unsafe void Release()
	{
		bool owned = true;
		SliceRecord* record = this.handle;
		// Both conditions must hold, so records borrowed from a native array are never freed here.
		if (record != null && this.ownsHandle == owned)
		{
			Module1.NativeDelete((void*)record, 84U);
		}
		this.handle = null;
	}

	public unsafe int SliceIndex
	{
		get
		{
			return *(int*)this.handle;
		}
		set
		{
			*(int*)this.handle = value;
		}
	}

	public unsafe VLIMaskOperation MaskOperation
	{
		get
		{
			return (VLIMaskOperation)(*(int*)((nint)this.handle + 12));
		}
		set
		{
			*(int*)((nint)this.handle + 12) = (int)value;
		}
	}

	public unsafe string Name
	{
		get
		{
			// The name is an inline character buffer that starts at offset 16 and is read up to
			// its null terminator.
			return Module1.StringFromNullTerminatedCharPtr((sbyte*)((nint)this.handle + 16));
		}
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose16([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose16(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe SliceRecord* handle;

	internal bool ownsHandle;

	public enum AuxID
	{
		kAlreadyLoadedAux = -1000
	}
}
