/*
 * Reads 1-bit or 8-bit indexed bitmaps through raw scanline pointers to produce polygon points,
 * and frees the native polygon lists those steps build. Each public entry checks the format and
 * locks the whole bitmap, which caches width, height, format and stride in fields. It then runs
 * TraceContour or CollectEdgePoints on the pointer and unlocks. Pixels are addressed by a linear
 * index y*width+x that GetPixel and GetDistance split back into column and row, so both rely on
 * the latest lock. The native lists are read as 32-bit ints, which assumes a 32-bit process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

public partial class PolygonExtractor
{
	public class PolygonInfo
	{
		public int Id;

		public int PointCount;

		public Point[] Points;
	}

	public class PolygonGroup
	{
		public PolygonExtractor.PolygonInfo Contour;

		public List<PolygonExtractor.PolygonInfo> Holes;
	}

	/// <summary>
	/// The values are distinct bits (1, 4 and 16), so they can be combined with OR into one int.
	/// </summary>
	public enum PolygonListOption
	{
		None = 0,
		HorizontalLoop = 1,
		Smoothing = 4,
		IgnoreNumOfPoints = 16
	}

	private int width;

	private int height;

	private PixelFormat format;

	private int stride;

	public PolygonExtractor()
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool ExtractPolygons(Bitmap bitmap, ref Point[] points, int options)
	{
		if (!IsSupportedFormat(bitmap))
		{
			return false;
		}
		BitmapData bitmapData = LockBitmap(bitmap);
		bool result;
		byte* ptr;
		IntPtr scan = bitmapData.Scan0;
		ptr = (byte*)scan.ToPointer();
		// The bitmap stays locked while TraceContour runs, so the pointer remains valid for the
		// whole pass.
		result = TraceContour(ptr, ref points, options);
		UnlockBitmap(bitmap, bitmapData);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool ProcessPolygons(Bitmap bitmap, ref Point[] points, int options)
	{
		if (!IsSupportedFormat(bitmap))
		{
			return false;
		}
		ScanPolygonPoints(ref points, bitmap);
		ExtractPolygons(bitmap, ref points, options);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool ScanPolygonPoints(ref Point[] points, Bitmap bitmap)
	{
		if (!IsSupportedFormat(bitmap))
		{
			return false;
		}
		BitmapData bitmapData = LockBitmap(bitmap);
		bool result;
		byte* ptr;
		IntPtr scan = bitmapData.Scan0;
		ptr = (byte*)scan.ToPointer();
		result = CollectEdgePoints(ref points, ptr);
		UnlockBitmap(bitmap, bitmapData);
		return result;
	}

	/// <summary>
	/// With width 10, index 23 is column 3, row 2, and index 0 is the origin, giving sqrt(3*3 +
	/// 2*2) ≈ 3.61.
	/// </summary>
	private float GetDistance(int first, int second)
	{
		int num = width;
		int num2 = first % num - second % num;
		int num3 = first / num - second / num;
		return (float)Math.Sqrt((double)(num3 * num3 + num2 * num2));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool IsSupportedFormat(Bitmap bitmap)
	{
		int value;
		if (bitmap.PixelFormat != PixelFormat.Format1bppIndexed && bitmap.PixelFormat != PixelFormat.Format8bppIndexed)
		{
			value = 0;
		}
		else
		{
			value = 1;
		}
		return (byte)value != 0;
	}

	/// <summary>
	/// Caches format, size and stride used by GetPixel and GetDistance; it must run before either
	/// is called.
	/// </summary>
	private BitmapData LockBitmap(Bitmap bitmap)
	{
		format = bitmap.PixelFormat;
		width = bitmap.Width;
		int num = bitmap.Height;
		height = num;
		Rectangle rect = new Rectangle(0, 0, width, num);
		BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
		stride = bitmapData.Stride;
		return bitmapData;
	}

	private void UnlockBitmap(Bitmap bitmap, BitmapData bitmapData)
	{
		bitmap.UnlockBits(bitmapData);
	}

	private unsafe sbyte GetPixel(byte* data, int index)
	{
		int num = width;
		int num2 = index % num;
		int num3 = index / num;
		PixelFormat pixelFormat = format;
		// Any format other than the two indexed ones reads as 0.
		if (pixelFormat != PixelFormat.Format1bppIndexed)
		{
			if (pixelFormat != PixelFormat.Format8bppIndexed)
			{
				return 0;
			}
			// Rows start a stride apart, so any row padding is skipped.
			return (sbyte)(*(byte*)(num2 + ((nint)data + stride * num3)));
		}
		// In 1-bit rows, pixel x is bit 7 - x%8 of byte x/8, most significant bit first; x=10
		// tests mask 0x20 in byte 1. The result is the masked bit, not 0 or 1, and at x%8 = 0 the
		// sbyte cast turns 0x80 into -128, so callers should test for nonzero.
		return (sbyte)(1 << 7 - num2 % 8 & *(byte*)(num2 / 8 + ((nint)data + stride * num3)));
	}

	/// <summary>
	/// list holds a 32-bit pointer to a vector with begin at offset 0, end at offset 4, and 8-byte
	/// elements. Begin 0x1000 and end 0x1018 mean three nodes, at 0x1000, 0x1008 and 0x1010.
	/// </summary>
	private unsafe void FreeNodeList(NativeVectorHeader** list)
	{
		NativeVectorHeader* ptr;
		NativeVectorHeader* ptr2;
		uint num2 = (uint)(*(int*)list);
		if (num2 != 0)
		{
			int num3 = 0;
			ptr2 = (NativeVectorHeader*)num2;
			if (num3 < (*(int*)((nint)ptr2 + 4) - *(int*)ptr2 & -8))
			{
				do
				{
					NativeVectorHeader* ptr3 = (NativeVectorHeader*)(*(int*)list);
					int num4 = *(int*)ptr3;
					if ((uint)(*(int*)((nint)ptr3 + 4) - num4 >> 3) <= (uint)num3)
					{
						Module1.aw();
						break;
					}
					NativePolygonNode* ptr4 = (NativePolygonNode*)(num3 * 8 + num4);
					if (ptr4 != null)
					{
						DestroyPolygonNode(ptr4);
					}
					num3++;
					ptr2 = (NativeVectorHeader*)(*(int*)list);
				}
				while (num3 < *(int*)((nint)ptr2 + 4) - *(int*)ptr2 >> 3);
			}
			ptr = (NativeVectorHeader*)(*(int*)list);
			// Once the nodes are destroyed, the range goes to the native call and end is reset to
			// begin. That empties the vector before its 12-byte header is released and the
			// caller's pointer is zeroed.
			Module1.a(*(int*)ptr, *(int*)((nint)ptr + 4), (NativeNodeHeader*)ptr);
			*(int*)((nint)ptr + 4) = *(int*)ptr;
			ptr = (NativeVectorHeader*)(*(int*)list);
			if (ptr != null)
			{
				Module1.a(ptr);
				Module1.a((void*)ptr, 12u);
			}
			*(int*)list = 0;
		}
	}

	/// <summary>
	/// Zeroes the set's first 16 bytes, then destroys each 8-byte node in the vector at offset 16
	/// and empties it, keeping the vector's storage. A null set is ignored.
	/// </summary>
	private unsafe void ClearPolygonSet(NativePolygonSet* set)
	{
		if (set != null)
		{
			*(int*)set = 0;
			*(int*)((nint)set + 4) = 0;
			*(int*)((nint)set + 8) = 0;
			*(int*)((nint)set + 12) = 0;
			int num = 0;
			NativePolygonSet* ptr = (NativePolygonSet*)((nint)set + 16);
			NativeVectorHeader* ptr2 = (NativeVectorHeader*)ptr;
			if (0 < (*(int*)((nint)ptr2 + 4) - *(int*)ptr2 & -8))
			{
				do
				{
					NativeVectorHeader* ptr3 = (NativeVectorHeader*)ptr;
					int num2 = *(int*)ptr3;
					if ((uint)(*(int*)((nint)ptr3 + 4) - num2 >> 3) <= (uint)num)
					{
						Module1.aw();
						break;
					}
					NativePolygonNode* ptr4 = (NativePolygonNode*)(num * 8 + num2);
					if (ptr4 != null)
					{
						DestroyPolygonNode(ptr4);
					}
					num++;
					ptr2 = (NativeVectorHeader*)ptr;
				}
				while (num < *(int*)((nint)ptr2 + 4) - *(int*)ptr2 >> 3);
			}
			NativeVectorHeader* ptr5 = (NativeVectorHeader*)ptr;
			Module1.a(*(int*)ptr5, *(int*)((nint)ptr5 + 4), (NativeNodeHeader*)ptr5);
			*(int*)((nint)ptr5 + 4) = *(int*)ptr5;
		}
	}

	/// <summary>
	/// Clears the set, releases the vector at offset 16 and the 28-byte set itself, then zeroes the
	/// caller's pointer. A zero pointer just passes ClearPolygonSet's null check and stops here.
	/// </summary>
	private unsafe void FreePolygonSet(NativePolygonSet** set)
	{
		NativePolygonSet* ptr;
		int num = *(int*)set;
		ClearPolygonSet((NativePolygonSet*)num);
		int num2 = *(int*)set;
		if (num2 != 0)
		{
			ptr = (NativePolygonSet*)num2;
			Module1.a((NativeVectorHeader*)((nint)ptr + 16));
			Module1.a((void*)ptr, 28u);
			*(int*)set = 0;
		}
	}
}
