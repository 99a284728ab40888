/*
 * Wraps a 440-byte native record, either owning it or borrowing one held elsewhere. The
 * parameterless constructor allocates and initializes an owned record. The pointer constructor and
 * the indexer create borrowed views that never free anything, because FreeNative acts only when
 * ownsHandle is true. Most getters and setters forward straight to the native record, and every
 * string getter passes its value through Module1.e. GetNote and SetKey touch fixed offsets
 * directly. ToBitmap and SendImage move image data between the record and System.Drawing bitmaps.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Drawing;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Drawing.Imaging;
using DrasaBex.Aquarius.ManagedNvr;

public partial class VliAuxRecord : IDisposable
{
	public enum ExtendedType
	{
		kExtendedTypeUndefined = 0,
		kExtendedTypeAPSResult = 1
	}

	/// <summary>
	/// Lower values are single bits that combine as flags, and kVLIAuxAll covers every bit below
	/// kVLIIsAux. From kVLIAuxNonMaskedStart on, values are sequential numbers, not flags. Some
	/// names share a value, such as kVLIAuxNetScene and kVLIAuxClientScene at 0x100.
	/// </summary>
	public enum VliAuxType
	{
		kVLIAuxStartBit = 0,
		kVLIAuxInteractiveReport = 1,
		kVLIAuxCaScore = 2,
		kVLIAuxMask = 4,
		kVLIAuxScene = 8,
		kVLIAuxTemplate = 0x10,
		kVLIAuxCustom = 0x20,
		kVLIAuxCaReport = 0x40,
		kVLIAuxSC = 0x80,
		kVLIAuxNetScene = 0x100,
		kVLIAuxClientScene = 0x100,
		kVLIAuxDICOM = 0x200,
		kVLIAuxFindings = 0x400,
		kVLIAuxSimpleReport = 0x800,
		kVLIAuxParametricMapEnhancingRatio = 0x1000,
		kVLIAuxRigidTransform = 0x2000,
		kVLIAuxCenterline = 0x4000,
		kVLIAuxCandidates = 0x8000,
		kVLIAuxParametricMapUptake = 0x10000,
		kVLIAuxCustom3rdParty1 = 0x20000,
		kVLIAuxResampled = 0x40000,
		kVLIAuxMatching = 0x80000,
		kVLIAuxLabeling = 0x100000,
		kVLIAuxSuperTemplate = 0x200000,
		kVLIAuxAQiScene = 0x400000,
		kVLIAuxAQWSiScene = 0x400000,
		kVLIAuxWorkflow = 0x800000,
		kVLIAuxSortFile = 0x4000000,
		kVLIAuxTDAInfo = 0x2000000,
		kVLIAuxAttenuationCurve = 0x8000000,
		kVLIAuxAll = 0x1FFFFFFF,
		kVLIAuxTDAPreCalculations = 0x1000000,
		kVLIIsAux = 0x20000000,
		kVLIAuxCOF = 0xA1DF004,
		kVLIAuxNonMaskedStart = 0x40000001,
		kVLIAux2DBatchProtocol = 0x40000001,
		kVLIAux3DBatchProtocol = 0x40000002,
		kWSReport = 0x40000003,
		kWSSim0Report = 0x40000004,
		kWSVes01Report = 0x40000005,
		kWSCol01Report = 0x40000006,
		kWSPer01Report = 0x40000007,
		kWSCar01Report = 0x40000008,
		kWSSat01Report = 0x40000009,
		kWSAVI = 0x4000000A,
		kWSWord = 0x4000000B,
		kWSWordDB = 0x4000000C,
		kWSCAR01Scene = 0x4000000D,
		kWSCAR02Scene = 0x4000000E,
		kWSFly01Scene = 0x4000000F,
		kWSVes01Scene = 0x40000010,
		kWSSAT01SCene = 0x40000011,
		kWS3DBatch3DAVI = 0x40000012,
		kVLIAuxNonMaskedEnd = 0x40000013
	}

	public enum AuxDataStatus
	{
		kAuxDataStatusUndefined = 0,
		kAuxDataStatusAutomated = 1,
		kAuxDataStatusValidated = 2,
		kAuxDataStatusRead = 3
	}

	internal unsafe VliContextHandle* nativeHandle;

	internal bool ownsHandle;

	/// <summary>
	/// Both constructors set this false; CopyTo copies it to the target.
	/// </summary>
	internal bool isTruncated;

	internal string sourceName;

	/// <summary>
	/// If initialization throws, the finally clause frees the 440-byte block before the exception
	/// propagates. A null allocation leaves nativeHandle null.
	/// </summary>
	public unsafe VliAuxRecord()
	{
		ownsHandle = true;
		VliContextHandle* value = (VliContextHandle*)Module1.aao(440u);
		bool flag = false;
		VliContextHandle* ptr;
		try
		{
			if (value != null)
			{
				ptr = Module1.acv(value);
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
				Module1.a((void*)value, 440u);
			}
		}
		nativeHandle = ptr;
		isTruncated = false;
	}

	/// <summary>
	/// A borrowed view: ownsHandle is false, so disposing it leaves the record with its owner, and
	/// the view must not outlive that record.
	/// </summary>
	public unsafe VliAuxRecord(VliContextHandle* handle, string name)
	{
		nativeHandle = handle;
		ownsHandle = false;
		sourceName = name;
		isTruncated = false;
	}

	private void Destroy()
	{
		FreeNative();
	}

	private unsafe void FreeNative()
	{
		bool flag = true;
		if (ownsHandle == flag)
		{
			VliContextHandle* ptr = nativeHandle;
			if (ptr != null)
			{
				Module1.acu(ptr);
				Module1.a((void*)ptr, 440u);
			}
			nativeHandle = null;
		}
	}

	/// <summary>
	/// The target must already hold a handle, since the native copy writes into
	/// target.nativeHandle. The managed name and truncation flag are copied alongside.
	/// </summary>
	public unsafe void CopyTo(ref VliAuxRecord target)
	{
		Module1.a(target.nativeHandle, nativeHandle);
		target.sourceName = sourceName;
		target.isTruncated = isTruncated;
	}

	/// <summary>
	/// Steps from the handle in 440-byte records, so index 2 gives a view 880 bytes past the start.
	/// The caller must keep index within the records actually present. The view shares this
	/// record's source name and does not own its memory.
	/// </summary>
	[IndexerName("_Deleted")]
	public unsafe VliAuxRecord this[int index] => new VliAuxRecord((VliContextHandle*)(index * 440 + (long)nativeHandle), sourceName);

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool HasData()
	{
		return Module1.a(nativeHandle);
	}

	public unsafe int GetRecordCount()
	{
		return Module1.b(nativeHandle);
	}

	public unsafe string GetTitle()
	{
		return Module1.e(Module1.c(nativeHandle));
	}

	public unsafe int GetFlags()
	{
		// The mask -536870913 is ~0x20000000, which clears the kVLIIsAux bit: a native 0x20000004
		// comes back as 4, kVLIAuxMask.
		return Module1.d(nativeHandle) & -536870913;
	}

	public unsafe string GetDescription()
	{
		return Module1.e(Module1.i(nativeHandle));
	}

	public unsafe string GetComment()
	{
		return Module1.e(Module1.e(nativeHandle));
	}

	public string GetSourceName()
	{
		return sourceName;
	}

	public unsafe string GetPath()
	{
		return Module1.e(Module1.g(nativeHandle));
	}

	public unsafe string GetOwner()
	{
		return Module1.e(Module1.f(nativeHandle));
	}

	public unsafe string GetCategory()
	{
		return Module1.e(Module1.i(nativeHandle));
	}

	public unsafe string GetLabel()
	{
		return Module1.e(Module1.h(nativeHandle));
	}

	public unsafe string GetNote()
	{
		// Reads the int at byte offset 28 of the native record directly instead of through an
		// accessor.
		return Module1.e(*(int*)((nint)nativeHandle + 28));
	}

	public unsafe string GetReference()
	{
		return Module1.e(Module1.l(nativeHandle));
	}

	public unsafe string GetIdentifier()
	{
		return Module1.e(Module1.m(nativeHandle));
	}

	public unsafe string GetSeries()
	{
		return Module1.e(Module1.n(nativeHandle));
	}

	public unsafe string GetStudy()
	{
		return Module1.e(Module1.o(nativeHandle));
	}

	public unsafe string GetPatient()
	{
		return Module1.e(Module1.p(nativeHandle));
	}

	public unsafe int GetIndex()
	{
		return Module1.q(nativeHandle);
	}

	public unsafe string GetDetail()
	{
		return Module1.e(Module1.j(nativeHandle));
	}

	public unsafe int GetVersion()
	{
		return Module1.k(nativeHandle);
	}

	public unsafe Bitmap ToBitmap()
	{
		global::Image image;
		Bitmap bitmap;
		// Returns null when the record holds no native image. Otherwise the caller gets a new
		// 24-bit RGB bitmap sized to that image.
		NativeImage* value = Module1.r(nativeHandle);
		if (value == null)
		{
			return null;
		}
		image = new global::Image(value);
		if (image == null)
		{
			return null;
		}
		bitmap = new Bitmap(image.GetWidth(), image.GetHeight(), PixelFormat.Format24bppRgb);
		BitmapConverter.b(image, bitmap, new ConversionOptions());
		return bitmap;
	}

	public unsafe int SendImage(Bitmap bitmap)
	{
		// A null bitmap, or a null buffer from the conversion, skips the send. The method returns
		// 0 in every case.
		if (bitmap != null)
		{
			byte* ptr;
			int num = 0;
			ptr = VLIContext.ConvertBitmapToSendToServer(bitmap, ref num);
			if (ptr != null)
			{
				// num is filled by the conversion and passed along with the bitmap's width and
				// height. The converted buffer is released right after the native call.
				Module1.a(nativeHandle, bitmap.Width, bitmap.Height, num, (sbyte*)ptr);
				Module1.c(ptr);
			}
		}
		return 0;
	}

	public unsafe int GetIntValue(int key)
	{
		return Module1.a(nativeHandle, key);
	}

	public unsafe int SetKey(int key)
	{
		*(int*)nativeHandle = key;
		return 0;
	}

	public int SetName(string name)
	{
		return WriteName(name);
	}

	public unsafe void SetLength(int length)
	{
		Module1.b(nativeHandle, length);
	}

	public unsafe void SetOffset(int offset)
	{
		Module1.c(nativeHandle, offset);
	}

	public unsafe void SetCount(int count)
	{
		Module1.e(nativeHandle, count);
	}

	public unsafe int GetSize()
	{
		return Module1.v(nativeHandle);
	}

	public unsafe void SetFlag(uint flag)
	{
		byte value;
		// Any nonzero flag, such as 0x80, becomes true.
		if (flag == 0)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		byte b = value;
		Module1.a(nativeHandle, b != 0);
	}

	public unsafe byte IsReady()
	{
		// Returns 1 or 0 as a byte, not a bool.
		return (byte)(Module1.u(nativeHandle) ? 1 : 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsTruncated()
	{
		return isTruncated;
	}

	public unsafe int GetRawSize()
	{
		return Module1.s(nativeHandle);
	}

	public unsafe int SetAuxStatus(AuxDataStatus status)
	{
		return Module1.d(nativeHandle, (int)status);
	}

	public unsafe int GetAuxCount()
	{
		return Module1.t(nativeHandle);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose2([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both paths call FreeNative, which does nothing for borrowed records.
		if (disposing)
		{
			FreeNative();
		}
		else
		{
			FreeNative();
		}
	}

	public void Dispose()
	{
		Dispose2(true);
		GC.SuppressFinalize(this);
	}
}
