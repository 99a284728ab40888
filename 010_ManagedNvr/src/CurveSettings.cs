/*
 * Mirrors curve parameters into a 116-byte native block by writing ints and floats at fixed byte
 * offsets, while the unscaled X and Y scales and a scale factor are also kept in managed fields.
 * SetScaleX, SetScaleY and SetScaleFactor each recompute the two native scale slots from the
 * managed copies, so those slots hold scale times factor. Configure sets all the parameters in one
 * call and reuses the same setters. Both dispose paths end in Release, which frees the block and
 * clears the pointer.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public partial class CurveSettings : IDisposable
{
	public unsafe CurveSettings()
	{
		// Both fields start at 1, so until a factor is set, SetScaleX and SetScaleY store their
		// values unchanged.
		this.scaleFactor = 1f;
		this.scaleX = 1f;
		// If CurveSettings_Construct throws, constructed stays false and the finally block frees
		// the raw block before the exception propagates; a null allocation leaves handle null.
		CurveHandle* memory = (CurveHandle*)Module1.NativeNew(116U);
		bool constructed = false;
		CurveHandle* result;
		try
		{
			if (memory != null)
			{
				result = Module1.CurveSettings_Construct(memory);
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
				Module1.NativeDelete((void*)memory, 116U);
			}
		}
		this.handle = result;
	}

	private void Destructor()
	{
		this.Release();
	}

	/// <summary>
	/// After this runs, the native accessors must not be called again, because they all dereference
	/// handle.
	/// </summary>
	private unsafe void Release()
	{
		Module1.NativeDelete((void*)this.handle, 116U);
		this.handle = null;
	}

	public unsafe void Configure([MarshalAs(UnmanagedType.U1)] bool enabled, CurveSettings.eCurveID curve, int sampleCount, int lastIndex, float scaleX, float scaleY, float offsetX, float offsetY, float offsetZ, ValueType startColor, ValueType endColor, ValueType colorA, ValueType colorB, ValueType colorC, ValueType colorD, float alpha, int smoothing)
	{
		if (enabled)
		{
			*(int*)this.handle = 1;
		}
		else
		{
			*(int*)this.handle = 0;
		}
		*(int*)((nint)this.handle + 4) = (int)curve;
		*(int*)((nint)this.handle + 8) = sampleCount;
		*(int*)((nint)this.handle + 12) = lastIndex;
		// The scales go through the setters rather than raw writes so that the managed copies are
		// updated and the factor is applied; for example, scaleX 2 with a factor of 1.5 stores 3
		// at offset 16.
		this.SetScaleX(scaleX);
		this.SetStartColor(startColor);
		this.SetEndColor(endColor);
		this.SetScaleY(scaleY);
		this.SetColorA(colorA);
		this.SetColorB(colorB);
		this.SetColorC(colorC);
		this.SetColorD(colorD);
		*(float*)((nint)this.handle + 96) = offsetX;
		*(float*)((nint)this.handle + 100) = offsetY;
		*(float*)((nint)this.handle + 104) = offsetZ;
		*(float*)((nint)this.handle + 108) = alpha;
		*(int*)((nint)this.handle + 112) = smoothing;
	}

	public unsafe void SetEnabled([MarshalAs(UnmanagedType.U1)] bool enabled)
	{
		if (enabled)
		{
			*(int*)this.handle = 1;
		}
		else
		{
			*(int*)this.handle = 0;
		}
	}

	public unsafe void SetCurve(CurveSettings.eCurveID curve)
	{
		*(int*)((nint)this.handle + 4) = (int)curve;
	}

	public unsafe void SetSampleCount(int sampleCount)
	{
		*(int*)((nint)this.handle + 8) = sampleCount;
	}

	public unsafe void SetLastIndex(int lastIndex)
	{
		*(int*)((nint)this.handle + 12) = lastIndex;
	}

	/// <summary>
	/// Keeps the raw value for GetScaleX and SetScaleFactor, and writes its product with the
	/// current factor at offset 16; the product is computed in double and then narrowed to float.
	/// </summary>
	public unsafe void SetScaleX(float value)
	{
		this.scaleX = value;
		*(float*)((nint)this.handle + 16) = (float)((double)this.scaleFactor * (double)value);
	}

	public unsafe void SetScaleY(float value)
	{
		this.scaleY = value;
		*(float*)((nint)this.handle + 20) = (float)((double)this.scaleFactor * (double)value);
	}

	public unsafe void SetOffsetX(float value)
	{
		*(float*)((nint)this.handle + 96) = value;
	}

	public unsafe void SetOffsetY(float value)
	{
		*(float*)((nint)this.handle + 100) = value;
	}

	public unsafe void SetOffsetZ(float value)
	{
		*(float*)((nint)this.handle + 104) = value;
	}

	public unsafe void SetAlpha(float value)
	{
		*(float*)((nint)this.handle + 108) = value;
	}

	public unsafe void SetSmoothing(int value)
	{
		*(int*)((nint)this.handle + 112) = value;
	}

	/// <summary>
	/// Recomputes both native scale slots from the unscaled copies; with scaleX 2, scaleY 4 and a
	/// factor of 0.5, it writes 1 at offset 16 and 2 at offset 20.
	/// </summary>
	public unsafe void SetScaleFactor(float value)
	{
		this.scaleFactor = value;
		*(float*)((nint)this.handle + 16) = (float)((double)this.scaleX * (double)value);
		*(float*)((nint)this.handle + 20) = (float)((double)this.scaleY * (double)this.scaleFactor);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool IsEnabled()
	{
		return *(int*)this.handle != 0;
	}

	public unsafe CurveSettings.eCurveID GetCurve()
	{
		return (CurveSettings.eCurveID)(*(int*)((nint)this.handle + 4));
	}

	public unsafe int GetSampleCount()
	{
		return *(int*)((nint)this.handle + 8);
	}

	public unsafe int GetLastIndex()
	{
		return *(int*)((nint)this.handle + 12);
	}

	public float GetScaleX()
	{
		return this.scaleX;
	}

	/// <summary>
	/// The float is multiplied by 255 before the cast to int, so a channel stored as 0.5 comes out as
	/// 127.
	/// </summary>
	public unsafe ValueType GetStartColor()
	{
		CurveHandle* curve = this.handle;
		// Reads the floats at offsets 24, 28 and 32 as red, green and blue. Color.FromArgb throws
		// ArgumentException if any product falls outside 0 to 255, so a channel of 1.01 (which
		// gives 257) fails.
		return Color.FromArgb((int)(*(float*)((nint)curve + 24) * 255f), (int)(*(float*)((nint)curve + 28) * 255f), (int)(*(float*)((nint)curve + 32) * 255f));
	}

	public unsafe ValueType GetEndColor()
	{
		CurveHandle* curve = this.handle;
		return Color.FromArgb((int)(*(float*)((nint)curve + 36) * 255f), (int)(*(float*)((nint)curve + 40) * 255f), (int)(*(float*)((nint)curve + 44) * 255f));
	}

	public float GetScaleFactor()
	{
		return this.scaleFactor;
	}

	/// <summary>
	/// Both branches reach Release, either directly or through Destructor, so the flag does not
	/// change what is freed.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose18([MarshalAs(UnmanagedType.U1)] bool disposing)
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
		this.Dispose18(true);
		GC.SuppressFinalize(this);
	}

	internal unsafe CurveHandle* handle;

	internal float scaleFactor;

	internal int typeCode;

	internal int sizeCode;

	internal int countValue;

	internal int flagValue;

	internal float scaleX;

	internal float scaleY;

	internal ValueType startColor;

	internal ValueType endColor;

	internal ValueType colorA;

	internal ValueType colorB;

	internal ValueType colorC;

	internal ValueType colorD;

	internal float lightness;

	internal float saturation;

	internal float hue;

	/// <summary>
	/// Several names share values: kLLinear and kRampUp are 3, kRLinear and kRampDown are 4,
	/// kLeftOneThird and kLTriangle are 1, kRightOneThird and kRTriangle are 0, and kMaxCurves
	/// equals kLCurve at 8. Because of this, GetCurve cannot tell aliases apart.
	/// </summary>
	public enum eCurveID
	{
		kUnknown = -1,
		kRTriangle,
		kLTriangle,
		kIsosceles,
		kRampUp,
		kRampDown,
		kRectangle,
		kFreeCurve,
		kRCurve,
		kLCurve,
		kLLinear = 3,
		kRLinear,
		kLeftOneThird = 1,
		kRightOneThird = 0,
		kMaxCurves = 8
	}
}
