/*
 * Wraps a native image entry pointer and forwards size, label, spacing, slice and transform
 * queries to native functions. Per-axis spacing and a transform matrix can be cached in managed
 * fields; a negative cached spacing means none has been set, and the spacing getters then query
 * the native side. Some methods adjust the native result, such as inverting normalized spacing for
 * one modality and version condition, or recentering a base transform. GetSliceBounds builds a
 * temporary native bounds array, fills two points from it, and frees it before returning.
 */
using System;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.ManagedNvr;

public partial class VolumeImage
{
	public unsafe long GetByteSize()
	{
		return (long)Module1.VolumeImage_GetByteSize(this.handle);
	}

	public virtual unsafe string GetLabel()
	{
		return Module1.StringFromNullTerminatedCharPtr(Module1.VolumeImage_GetLabel(this.handle));
	}

	public virtual unsafe string GetDetails()
	{
		return Module1.StringFromNullTerminatedCharPtr(Module1.VolumeImage_GetDetails(this.handle));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual unsafe bool IsSecondaryCapture()
	{
		// Tests bit 6 (value 64, kVLISecondaryCapture), so a modality of 72 yields true and 8
		// yields false.
		byte b = (byte)(Module1.VolumeImage_GetModality(this.handle) >> 6 & 1);
		return b != 0;
	}

	public virtual unsafe int GetWidth()
	{
		return Module1.VolumeImage_GetWidth(this.handle);
	}

	public virtual unsafe int GetHeight()
	{
		return Module1.VolumeImage_GetHeight(this.handle);
	}

	public virtual unsafe int GetDepth()
	{
		return Module1.VolumeImage_GetDepth(this.handle);
	}

	public virtual unsafe int GetVoxelIndex(float x, float y, float z)
	{
		return Module1.VolumeImage_GetVoxelIndex(this.handle, x, y, z);
	}

	public virtual int GetVoxelIndex(float x, float y)
	{
		// Delegates to the three-argument overload with z set to 0.
		return this.GetVoxelIndex(x, y, 0f);
	}

	public unsafe int GetVoxelIndexExact(float x, float y, float z)
	{
		// Widening the arguments to double selects the native overload that takes doubles rather
		// than floats.
		return Module1.VolumeImage_GetVoxelIndex(this.handle, (double)x, (double)y, (double)z);
	}

	public virtual unsafe float GetSpacingX()
	{
		float cached = this.cachedSpacingX;
		// The constructors set -1, so the native spacing is returned until SetSpacing stores a
		// value of zero or more; a cached 0 is returned as it is.
		if (cached >= 0f)
		{
			return cached;
		}
		return Module1.VolumeImage_GetSpacingX(this.handle);
	}

	public virtual unsafe float GetSpacingY()
	{
		float cached = this.cachedSpacingY;
		if (cached >= 0f)
		{
			return cached;
		}
		return Module1.VolumeImage_GetSpacingY(this.handle);
	}

	public virtual unsafe float GetSpacingZ()
	{
		float cached = this.cachedSpacingZ;
		if (cached >= 0f)
		{
			return cached;
		}
		return Module1.VolumeImage_GetSpacingZ(this.handle);
	}

	/// <summary>
	/// Copies the cached fields with no native fallback, so an axis reads -1 if SetSpacing was
	/// never called.
	/// </summary>
	public virtual void GetSpacing(out float x, out float y, out float z)
	{
		x = this.cachedSpacingX;
		y = this.cachedSpacingY;
		z = this.cachedSpacingZ;
	}

	/// <summary>
	/// Passing a negative value for an axis makes that axis's getter go back to the native lookup.
	/// </summary>
	public virtual void SetSpacing(float x, float y, float z)
	{
		this.cachedSpacingX = x;
		this.cachedSpacingY = y;
		this.cachedSpacingZ = z;
	}

	public virtual unsafe float GetNormalizedSpacing()
	{
		// The native spacing is inverted only when the raw modality is 13 (the kVLIModalityNM
		// value) and the context version falls outside both tested ranges and above the last bound
		// checked. A combined value such as 77 does not match, and in every other case the native
		// value is returned unchanged.
		if (Module1.VolumeImage_GetModality(this.handle) == 13)
		{
			KeyTuple version = VLIContext.GetVersion();
			if (!version.IsInRange(4, 4, 11, 103, 200) && !version.IsInRange(4, 4, 11, 251, 400) && !version.IsLessThanOrEqual(4, 4, 12, 0))
			{
				float spacing = Module1.VolumeImage_GetNormalizedSpacing(this.handle);
				// A native spacing of zero returns 1 instead of dividing by it; otherwise, for
				// example, 0.5 becomes 2.0.
				if (spacing == 0f)
				{
					return 1f;
				}
				return (float)(1.0 / (double)spacing);
			}
		}
		return Module1.VolumeImage_GetNormalizedSpacing(this.handle);
	}

	public virtual unsafe float GetScaleFactor()
	{
		return Module1.VolumeImage_GetScaleFactor(this.handle);
	}

	public virtual unsafe int FindSliceAt(float position)
	{
		return Module1.VolumeImage_FindSliceAt(this.handle, position);
	}

	public virtual unsafe int FindSliceBelow(float position)
	{
		return Module1.VolumeImage_FindSliceBelow(this.handle, position);
	}

	public virtual unsafe int GetFrameCount()
	{
		return Module1.VolumeImage_GetFrameCount(this.handle);
	}

	public virtual unsafe int GetChannelCount()
	{
		return Module1.VolumeImage_GetChannelCount(this.handle);
	}

	public virtual unsafe int GetIndexAt(int index)
	{
		return Module1.VolumeImage_GetIndexAt(this.handle, index);
	}

	public virtual unsafe int GetBitsStored()
	{
		return Module1.VolumeImage_GetBitsStored(this.handle);
	}

	public virtual unsafe float GetRescaleIntercept()
	{
		return Module1.VolumeImage_GetRescaleIntercept(this.handle);
	}

	public VolumeImage()
	{
		// A value of -1 marks each spacing axis as not cached; with this constructor, handle stays
		// null.
		this.cachedSpacingZ = -1f;
		this.cachedSpacingY = -1f;
		this.cachedSpacingX = -1f;
		this.cachedTransform = null;
	}

	public unsafe VolumeImage(EntryPointer* self)
	{
		this.handle = self;
		this.cachedSpacingZ = -1f;
		this.cachedSpacingY = -1f;
		this.cachedSpacingX = -1f;
		this.cachedTransform = null;
	}

	public virtual int GetPosition(out Image image)
	{
		return this.GetPosition(out image, 0);
	}

	public virtual unsafe int GetComponentCount()
	{
		EntryPointer* entry = this.handle;
		if (entry != null)
		{
			return Module1.VolumeImage_GetComponentCount(entry);
		}
		// A null handle reports one component instead of calling the native function.
		return 1;
	}

	public virtual unsafe int GetPixelRepresentation()
	{
		return Module1.VolumeImage_GetPixelRepresentation(this.handle);
	}

	public virtual unsafe void SetTransform(NativeMatrix transform)
	{
		// Null clears the cache. Otherwise a new matrix is created, stored, and filled from the
		// argument through NativeMatrix_Assign, so the cache holds its own object rather than the
		// caller's.
		if (transform == null)
		{
			this.cachedTransform = null;
			return;
		}
		NativeMatrix copy = new NativeMatrix();
		this.cachedTransform = copy;
		Module1.NativeMatrix_Assign(copy.Handle, transform.Handle);
	}

	public virtual NativeMatrix GetTransform()
	{
		// Returns the stored object itself, so changing it changes the cache.
		return this.cachedTransform;
	}

	public virtual unsafe int ApplyTransform(NativeMatrix transform)
	{
		return Module1.VolumeImage_ApplyTransform(this.handle, transform.Handle);
	}

	public virtual unsafe NativeMatrix GetCenteredTransform()
	{
		NativeMatrix transform = this.GetBaseTransform();
		int width = Module1.VolumeImage_GetWidth(this.handle);
		int height = Module1.VolumeImage_GetHeight(this.handle);
		int depth = Module1.VolumeImage_GetDepth(this.handle);
		// Half extents are computed in double; a 512 by 512 by 100 image gives a translation of
		// -256, -256, -50.
		NativeMatrix translation = NativeMatrix.CreateTranslation(-(width * 0.5), -(height * 0.5), -(depth * 0.5));
		// Rewrites the matrix with the fourth element of rows 0 to 2 set to 0 and row 3 left as it
		// was, before the translation is post-multiplied.
		transform.SetElements(transform.GetElement(0, 0), transform.GetElement(0, 1), transform.GetElement(0, 2), 0.0, transform.GetElement(1, 0), transform.GetElement(1, 1), transform.GetElement(1, 2), 0.0, transform.GetElement(2, 0), transform.GetElement(2, 1), transform.GetElement(2, 2), 0.0, transform.GetElement(3, 0), transform.GetElement(3, 1), transform.GetElement(3, 2), transform.GetElement(3, 3));
		transform.PostMultiply(translation);
		return transform;
	}

	public virtual unsafe NativeMatrix GetNativeTransform()
	{
		NativeMatrix transform = new NativeMatrix();
		Module1.VolumeImage_GetNativeTransform(this.handle, transform.Handle);
		return transform;
	}

	public virtual unsafe Image GetVoxelAt(VolumeLayer layer)
	{
		return new Image(Module1.VolumeImage_GetVoxelAt(this.handle, layer.Handle, 0));
	}

	public unsafe int GetOrientation()
	{
		return Module1.VolumeImage_GetOrientation(this.handle);
	}

	public virtual unsafe int GetValueInterpolated(int index, VolumeImage.VLIInterpolationMode mode)
	{
		return Module1.VolumeImage_GetValueInterpolated(this.handle, index, (int)mode);
	}

	public static unsafe VolumeImage Blend(VolumeImage first, VolumeImage second, int weight)
	{
		VolumeImage blended = new VolumeImage(Module1.VolumeImage_Blend(first.handle, second.handle, weight));
		if (blended == null)
		{
			return null;
		}
		// A null native result is returned as null rather than as a wrapper around a null pointer.
		if (blended.handle == null)
		{
			blended.GetComponentCount();
			return null;
		}
		return blended;
	}

	public unsafe VLIContext GetContext()
	{
		return VLIContext.Create(Module1.VolumeImage_GetContext(this.handle));
	}

	public int ProcessSlices(Slice[] slices)
	{
		// Passes -1 as the second argument; ProcessAllSlices does the same and also passes null
		// for the slices.
		return this.ProcessSlices(slices, -1);
	}

	public int ProcessAllSlices()
	{
		return this.ProcessSlices((Slice[])null, -1);
	}

	public unsafe VolumeImage.VLIStatus GetStatus()
	{
		return (VolumeImage.VLIStatus)Module1.VolumeImage_GetStatus(this.handle);
	}

	public unsafe Cursor GetSliceCursor(int slice)
	{
		return new Cursor(Module1.VolumeImage_GetSliceCursor(this.handle, 0, slice, false, null));
	}

	public unsafe Cursor GetFullCursor()
	{
		// Makes the same native call as GetSliceCursor, with -1 in the slice position.
		return new Cursor(Module1.VolumeImage_GetSliceCursor(this.handle, 0, -1, false, null));
	}

	public unsafe Cursor GetSliceBounds(int slice, out Point3D first, out Point3D second)
	{
		first = null;
		second = null;
		BoundsBuffer* bounds;
		// The 48 bytes hold two 24-byte bounds entries, and the loop below initialises each one in
		// turn.
		BoundsBuffer* buffer = (BoundsBuffer*)Module1.NativeNewArray(48U);
		bool constructed = false;
		try
		{
			if (buffer != null)
			{
				uint remaining = 2U;
				BoundsBuffer* item = buffer;
				do
				{
					remaining -= 1U;
					Module1.BoundsBuffer_Init(item);
					item = (BoundsBuffer*)((nint)item + 24);
				}
				while (remaining > 0U);
				bounds = buffer;
				constructed = true;
			}
			else
			{
				bounds = null;
				constructed = true;
			}
		}
		finally
		{
			// If an init call throws, constructed stays false and the array is freed before the
			// exception propagates.
			if (!constructed)
			{
				Module1.NativeDeleteArray((void*)buffer, 48U);
			}
		}
		// Unlike GetSliceCursor, this call passes true together with the bounds array.
		CursorHandle* cursor = Module1.VolumeImage_GetSliceCursor(this.handle, 0, slice, true, bounds);
		if (cursor != null)
		{
			double firstValue = *Module1.BoundsBuffer_First(bounds);
			double secondValue = *Module1.BoundsBuffer_Second(bounds);
			double* thirdValue = Module1.BoundsBuffer_Third(bounds);
			// Point3D receives the values in reverse order: the third accessor's value goes first
			// and the first accessor's value goes last.
			first = new Point3D(*thirdValue, secondValue, firstValue);
			BoundsBuffer* upper = (BoundsBuffer*)((nint)bounds + 24);
			firstValue = *Module1.BoundsBuffer_First(upper);
			secondValue = *Module1.BoundsBuffer_Second(upper);
			thirdValue = Module1.BoundsBuffer_Third(upper);
			second = new Point3D(*thirdValue, secondValue, firstValue);
		}
		// The bounds array is freed on both paths; when the cursor is null, both out points stay
		// null and the returned Cursor wraps null.
		Module1.NativeDeleteArray((void*)bounds);
		return new Cursor(cursor);
	}

	public unsafe VolumeImage.VLIModality GetModality()
	{
		return (VolumeImage.VLIModality)Module1.VolumeImage_GetModality(this.handle);
	}

	public virtual unsafe string GetSourceName()
	{
		return Module1.StringFromNullTerminatedCharPtr(Module1.VolumeImage_GetSourceName(this.handle));
	}

	public virtual unsafe string GetSourceId()
	{
		return Module1.StringFromNullTerminatedCharPtr(Module1.VolumeImage_GetSourceId(this.handle));
	}

	public virtual unsafe int GetSliceTotal()
	{
		return Module1.VolumeImage_GetSliceTotal(this.handle);
	}

	internal unsafe EntryPointer* handle;

	internal float cachedSpacingX;

	internal float cachedSpacingY;

	internal float cachedSpacingZ;

	internal NativeMatrix cachedTransform;

	/// <summary>
	/// The later names alias the first six: kVLIXAxis through kVLINegZAxis equal 0 to 5 in the same
	/// order.
	/// </summary>
	public enum VLIAxis
	{
		kVLIPositiveXAxis,
		kVLIPositiveYAxis,
		kVLIPositiveZAxis,
		kVLINegativeXAxis,
		kVLINegativeYAxis,
		kVLINegativeZAxis,
		kVLIXAxis = 0,
		kVLIYAxis = 1,
		kVLIZAxis = 2,
		kVLINegXAxis = 3,
		kVLINegYAxis = 4,
		kVLINegZAxis = 5
	}

	public enum VLIInterpolationMode
	{
		kVLINearestNeighbor,
		kVLITrilinear
	}

	/// <summary>
	/// kVLISecondaryCapture (64) is a bit that IsSecondaryCapture tests, and it can be combined
	/// with a base modality, for example 64 | 8 = 72. The other members are plain numbers, and
	/// kVLIModalityIO (17) is listed out of order.
	/// </summary>
	[Flags]
	public enum VLIModality
	{
		kVLIModalityUnknown = 0,
		kVLIModalityCT = 1,
		kVLIModalityMR = 2,
		kVLIModalityXA = 3,
		kVLIModalityXF = 4,
		kVLIModalityUS = 5,
		kVLIModalityCR = 6,
		kVLIModalityDR = 7,
		kVLIModalitySC = 8,
		kVLIModalityOT = 9,
		kVLIModalityRF = 10,
		kVLIModalityDX = 11,
		kVLIModalityPT = 12,
		kVLIModalityNM = 13,
		kVLIModalityMG = 14,
		kVLIModalityIO = 17,
		kVLIModalityPX = 15,
		kVLIModalityLast = 18,
		kVLISecondaryCapture = 64
	}

	/// <summary>
	/// Each status is a separate bit except kNoScale, which equals kUnknownScale (8). kAPSFloatMap
	/// is the sign bit, so any status that includes it is a negative int.
	/// </summary>
	[Flags]
	public enum VLIStatus
	{
		kOK = 0,
		kNonUniform = 1,
		kPartial = 2,
		k2D = 4,
		kUnknownScale = 8,
		kConsolidated = 16,
		kUnknownOrientation = 32,
		kDerived = 64,
		kHasShear = 128,
		kClamped = 256,
		kSubtracted = 512,
		kRegistered = 1024,
		kEmpty = 2048,
		kResampled = 4096,
		kFused = 8192,
		kUniform2D = 16384,
		kAscendingOrderForced = 65536,
		kAPSFloatMap = int.MinValue,
		kNoScale = 8
	}
}
