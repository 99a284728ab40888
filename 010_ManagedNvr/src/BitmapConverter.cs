/*
 * Converts, copies and combines pixel data between GDI+ bitmaps and raw buffers through pointer
 * loops. BitmapLocker holds one locked bitmap and hands out a pixel pointer, picking a converted
 * buffer first, then its own aligned buffer, then the locked scan line. The public and private
 * entry points open one locker on the source and one on the target in nested using blocks, pass
 * both pointers to a loop, and let disposal release the locks. Most loops come in families that
 * differ only in row order (top-down, or "Reversed" bottom-up) and in whether pixels outside a
 * centred circle are zeroed. ConvertBitmap picks a conversion from the two pixel formats.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.DirectX.Direct3D;

public partial class BitmapConverter
{
	protected partial class BitmapLocker : IDisposable
	{
		/// <summary>
		/// Set to null with the rest of the lock state in ReleaseLock.
		/// </summary>
		protected ValueType resource;

		/// <summary>
		/// Bitmap whose bits are locked. ReleaseLock calls UnlockBits on it, so it must still be
		/// set when a disposing Dispose runs.
		/// </summary>
		protected Bitmap bitmap;

		/// <summary>
		/// Lock record passed back to UnlockBits. FillDescriptor reads its Width and Height, so it
		/// must stay valid until the lock is released.
		/// </summary>
		protected BitmapData bitmapData;

		/// <summary>
		/// Start of the locked pixel rows. The pointer getters fall back to it only when neither of
		/// the other two buffers is set.
		/// </summary>
		protected unsafe byte* scan0;

		/// <summary>
		/// Separately allocated pixel buffer, preferred over scan0 by the getters and by
		/// FillDescriptor. It is released through Module1.c in FreeAlignedBuffer, and
		/// Convert24To16Buffer replaces it.
		/// </summary>
		protected unsafe byte* alignedBuffer;

		/// <summary>
		/// Taken from the descriptor in FillDescriptor and given top precedence by both pointer
		/// getters. No release of it is shown in this class.
		/// </summary>
		protected unsafe byte* convertedBuffer;

		/// <summary>
		/// Pixel count per row reported by GetWidth. FillDescriptor overwrites it with the
		/// descriptor's result.
		/// </summary>
		protected int width;

		/// <summary>
		/// Row count reported by GetHeight. FillDescriptor overwrites it as well.
		/// </summary>
		protected int height;

		/// <summary>
		/// Bytes per row. Convert24To16Buffer rewrites it to match the 16-bit buffer it builds.
		/// </summary>
		protected int stride;

		/// <summary>
		/// UnlockBits must run before bitmapData and bitmap are set to null, because it needs both.
		/// Freeing the aligned buffer last keeps the pointer getters from returning freed memory.
		/// Dispose43(true) is the only caller.
		/// </summary>
		private void ReleaseLock()
		{
			bitmap.UnlockBits(bitmapData);
			bitmapData = null;
			bitmap = null;
			resource = null;
			FreeAlignedBuffer();
		}

		/// <summary>
		/// Sets the field to null after the call, so a second call (for example, the disposing path
		/// followed by another dispose) passes nothing on twice.
		/// </summary>
		private unsafe void FreeAlignedBuffer()
		{
			byte* ptr = alignedBuffer;
			if (ptr != null)
			{
				Module1.c(ptr);
				alignedBuffer = null;
			}
		}

		/// <summary>
		/// Returns the first non-null buffer in the order convertedBuffer, alignedBuffer, scan0.
		/// After FillDescriptor or Convert24To16Buffer, callers therefore read the processed data
		/// rather than the raw lock.
		/// </summary>
		public unsafe byte* GetBytePointer()
		{
			byte* result = convertedBuffer;
			if (result != null)
			{
				return result;
			}
			result = alignedBuffer;
			if (result != null)
			{
				return result;
			}
			return scan0;
		}

		/// <summary>
		/// Uses the same precedence as GetBytePointer, reinterpreted as 16-bit units for the gray
		/// paths. The caller must know that the chosen buffer really holds two bytes per pixel.
		/// </summary>
		public unsafe ushort* GetUShortPointer()
		{
			byte* result = convertedBuffer;
			if (result != null)
			{
				return (ushort*)(void*)result;
			}
			result = alignedBuffer;
			if (result != null)
			{
				return (ushort*)(void*)result;
			}
			return (ushort*)(void*)scan0;
		}

		public int GetWidth()
		{
			return width;
		}

		public int GetHeight()
		{
			return height;
		}

		public int GetStride()
		{
			return stride;
		}

		/// <summary>
		/// Writes fixed values and the lock's Height and Width into the descriptor and points r at
		/// the aligned buffer, or at scan0 when there is none. It then runs DescriptorBuilder.a and
		/// reads back i, j and n as this locker's width, height and convertedBuffer. A non-null n
		/// makes later pointer calls return that buffer instead, so callers must call this before
		/// taking pointers.
		/// </summary>
		public unsafe void FillDescriptor(BitmapDescriptor descriptor)
		{
			descriptor.s = 1f;
			descriptor.p = bitmapData.Height;
			descriptor.q = bitmapData.Height;
			descriptor.o = bitmapData.Width;
			descriptor.t = 2;
			if (alignedBuffer != null)
			{
				descriptor.r = alignedBuffer;
			}
			else
			{
				descriptor.r = scan0;
			}
			DescriptorBuilder.a(descriptor);
			width = descriptor.i;
			height = descriptor.j;
			convertedBuffer = descriptor.n;
		}

		/// <summary>
		/// Builds a 16-bit gray copy of the 24-bit rows and stores it as the aligned buffer. The
		/// new stride is the old stride divided by 3 and doubled. For example, a 1920-byte stride
		/// gives 640 pixels and 1280 bytes, and a padded 1924-byte stride gives 641 pixels and 1282
		/// bytes. The source is always scan0, read as three bytes per pixel, and any earlier
		/// aligned buffer is passed to Module1.a before it is replaced.
		/// </summary>
		public unsafe void Convert24To16Buffer()
		{
			int sourceStride = stride;
			// num is the number of 16-bit slots per new row. Any slots beyond width are the
			// padding that the loop skips.
			int num = stride / 3;
			stride = num << 1;
			byte* rgbData = alignedBuffer;
			if (rgbData != null)
			{
				Module1.a(rgbData, 1u);
			}
			// Allocates height × new-stride bytes. The loop below fills every row, so the buffer
			// covers the whole image.
			void* ptr = Module1.aam((uint)(height * stride));
			alignedBuffer = (byte*)ptr;
			byte* ptr2 = scan0;
			ushort* ptr3 = (ushort*)ptr;
			int num2 = 0;
			if (0 < height)
			{
				do
				{
					int num3 = 0;
					if (0 < width)
					{
						do
						{
							byte r = *(ptr2++);
							byte g = *(ptr2++);
							byte b = *(ptr2++);
							*(ptr3++) = ToGray12(r, g, b);
							num3++;
						}
						while (num3 < width);
					}
					// Skips the padding beyond width in each row, in both buffers, so rows
					// keep their stride.
					int num4 = num - width;
					ptr3 = (ushort*)((byte*)ptr3 + num4 * 2);
					// The source pointer skips sourceStride − width × 3 bytes. With the 1924-byte
					// stride and width 641, that is 1 byte.
					ptr2 += sourceStride - width * 3;
					num2++;
				}
				while (num2 < height);
			}
		}

		/// <summary>
		/// Releases the bitmap lock only when disposing is true. Otherwise it frees only the
		/// aligned buffer and leaves the lock and the bitmap untouched.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose43(bool disposing)
		{
			if (disposing)
			{
				ReleaseLock();
				return;
			}
			FreeAlignedBuffer();
		}

		/// <summary>
		/// Runs the full release, then suppresses finalization, because nothing remains for the
		/// finalizer to free.
		/// </summary>
		public void Dispose()
		{
			Dispose43(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// ApplyRasterOp acts on the last three values only. Unknown opens no lock and changes nothing.
	/// </summary>
	public enum RopCode
	{
		Unknown,
		OpSRCAND,
		OpSRCPAINT,
		OpNOTSRCCOPY
	}

	/// <summary>
	/// Packs a 32-bit source into a 1-bit target, where any non-zero source word sets the bit.
	/// Width, height and stride all come from the target. The source rows are read at width × 4
	/// bytes, so the source must be packed 32-bit pixels.
	/// </summary>
	public static unsafe void CopyBitmap(Bitmap sourceBitmap, Bitmap targetBitmap)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			// PackBitmask1 only ORs bits in, so any bit already set in the target bytes stays set.
			PackBitmask1(source.GetBytePointer(), target.GetBytePointer(), target.GetWidth(), target.GetHeight(), target.GetStride());
		}
	}

	/// <summary>
	/// Same packing from three-byte source pixels, but each bitmap keeps its own stride, so padded
	/// 24-bit rows are stepped correctly.
	/// </summary>
	public static unsafe void CopyBitmapStrided(Bitmap sourceBitmap, Bitmap targetBitmap)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			PackMonochrome(source.GetBytePointer(), target.GetBytePointer(), target.GetWidth(), target.GetHeight(), source.GetStride(), target.GetStride());
		}
	}

	/// <summary>
	/// Packs only the given region of a one-byte-per-pixel source into the target, starting from
	/// the region's top-left byte.
	/// </summary>
	public static unsafe void CopyBitmapRegion(Bitmap sourceBitmap, Bitmap targetBitmap, Rectangle region)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			// Byte offset of the region's first pixel is stride × Y + X. For example, stride 100
			// and region origin (5, 2) give 205. The X term counts one byte per pixel, matching
			// how PackMonochromeReversed reads.
			int num = source.GetStride() * region.Y;
			int num2 = region.X + num;
			PackMonochromeReversed(source.GetBytePointer() + num2, target.GetBytePointer(), region.Width, region.Height, source.GetStride(), target.GetStride());
		}
	}

	/// <summary>
	/// Same one-byte-per-pixel packing as CopyBitmapRegion, over the whole target size and without
	/// an offset.
	/// </summary>
	public static unsafe void CopyBitmapGray(Bitmap sourceBitmap, Bitmap targetBitmap)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			PackMonochromeReversed(source.GetBytePointer(), target.GetBytePointer(), target.GetWidth(), target.GetHeight(), source.GetStride(), target.GetStride());
		}
	}

	/// <summary>
	/// Combines two 1-bit bitmaps row by row, using the target's width, height and stride for both.
	/// AND and OR lock the target ReadWrite because they read its bytes before writing, while the
	/// inverting copy only writes and so locks WriteOnly.
	/// </summary>
	public static unsafe void ApplyRasterOp(Bitmap sourceBitmap, Bitmap targetBitmap, RopCode rop)
	{
		switch (rop)
		{
		case RopCode.OpSRCAND:
			using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
			using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.ReadWrite))
			{
				AndBitmask(source.GetBytePointer(), target.GetBytePointer(), target.GetWidth(), target.GetHeight(), target.GetStride());
			}
			break;
		case RopCode.OpSRCPAINT:
			using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
			using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.ReadWrite))
			{
				OrBitmask(source.GetBytePointer(), target.GetBytePointer(), target.GetWidth(), target.GetHeight(), target.GetStride());
			}
			break;
		case RopCode.OpNOTSRCCOPY:
			using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
			using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
			{
				InvertBitmask(source.GetBytePointer(), target.GetBytePointer(), target.GetWidth(), target.GetHeight(), target.GetStride());
			}
			break;
		}
	}

	/// <summary>
	/// Dispatches on the exact full type name string. A subclass of either type, or any other
	/// object, reaches NotSupportedException.
	/// </summary>
	public static void FillSurface(object surface, Color color)
	{
		Type type = surface.GetType();
		if (type.FullName == "System.Drawing.Bitmap")
		{
			FillBitmap((Bitmap)surface, color);
		}
		else if (type.FullName == "Microsoft.DirectX.Direct3D.Texture")
		{
			FillTexture(surface, color);
		}
		else
		{
			throw new NotSupportedException();
		}
	}

	/// <summary>
	/// Decision table. A 16bpp gray source goes to gray, to 8-bit indexed, or to anything else as
	/// colour. Any other source goes to gray when the target is 16bpp gray, and otherwise to
	/// ConvertColor.
	/// </summary>
	private static ValueType ConvertBitmap(Bitmap sourceBitmap, Bitmap targetBitmap, ConversionOptions options)
	{
		if (sourceBitmap.PixelFormat == PixelFormat.Format16bppGrayScale)
		{
			if (targetBitmap.PixelFormat == PixelFormat.Format16bppGrayScale)
			{
				return ConvertGray16ToGray16(sourceBitmap, targetBitmap, options);
			}
			if (targetBitmap.PixelFormat == PixelFormat.Format8bppIndexed)
			{
				return ConvertGray16ToIndexed8(sourceBitmap, targetBitmap, options);
			}
			return ConvertGray16ToColor(sourceBitmap, targetBitmap, options);
		}
		if (targetBitmap.PixelFormat == PixelFormat.Format16bppGrayScale)
		{
			return ConvertRgb24ToGray16Bitmap(sourceBitmap, targetBitmap, options);
		}
		return ConvertColor(sourceBitmap, targetBitmap, options);
	}

	/// <summary>
	/// The source is read as one unbroken run of 16-bit values with no source stride, while target
	/// rows are stride apart. Each value indexes the lookup directly, so the lookup needs an entry
	/// for every value present, up to 65536. With no lookup, no pixel is written but a result is
	/// still created.
	/// </summary>
	private static unsafe ValueType ConvertGray16ToIndexed8(Bitmap sourceBitmap, Bitmap targetBitmap, ConversionOptions options)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			BitmapDescriptor descriptor = options.a;
			// Runs FillDescriptor before any pointer is taken, so the source pointer may become
			// the descriptor's converted buffer.
			if (descriptor != null)
			{
				source.FillDescriptor(descriptor);
			}
			byte[] lookup = options.b;
			if (lookup != null)
			{
				int stride = target.GetStride();
				int height = target.GetHeight();
				int width = target.GetWidth();
				byte* row = target.GetBytePointer();
				ushort* src = source.GetUShortPointer();
				for (int y = 0; y < height; y++)
				{
					byte* dst = row;
					for (int x = 0; x < width; x++)
					{
						*(dst++) = lookup[*(src++)];
					}
					row += stride;
				}
			}
			return target.CreateResult();
		}
	}

	/// <summary>
	/// Copies two bytes per pixel from a packed source into stride-spaced target rows, over the
	/// target's width and height.
	/// </summary>
	private static unsafe ValueType ConvertGray16ToGray16(Bitmap sourceBitmap, Bitmap targetBitmap, ConversionOptions options)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			BitmapDescriptor descriptor = options.a;
			if (descriptor != null)
			{
				source.FillDescriptor(descriptor);
			}
			int stride = target.GetStride();
			int height = target.GetHeight();
			int width = target.GetWidth();
			byte* row = (byte*)target.GetUShortPointer();
			ushort* src = source.GetUShortPointer();
			for (int y = 0; y < height; y++)
			{
				ushort* dst = (ushort*)row;
				for (int x = 0; x < width; x++)
				{
					*(dst++) = *(src++);
				}
				row += stride;
			}
			return target.CreateResult();
		}
	}

	/// <summary>
	/// Writes pixels only when a lookup is supplied. Any target that is not 24bpp RGB is written as
	/// 32-bit pixels, with the stride passed in 4-byte units because ConvertGray16ToArgb32
	/// multiplies it back by 4. The final true makes source zeros transparent.
	/// </summary>
	private static unsafe ValueType ConvertGray16ToColor(Bitmap sourceBitmap, Bitmap targetBitmap, ConversionOptions options)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			BitmapDescriptor descriptor = options.a;
			if (descriptor != null)
			{
				source.FillDescriptor(descriptor);
			}
			if (options.b != null)
			{
				if (targetBitmap.PixelFormat != PixelFormat.Format24bppRgb)
				{
					ConvertGray16ToArgb32(source.GetUShortPointer(), (uint*)target.GetBytePointer(), target.GetWidth(), target.GetHeight(), target.GetStride() / 4, options.b, true);
				}
				else
				{
					CopyGray16ToRgb24Pointer(source.GetUShortPointer(), target.GetBytePointer(), target.GetWidth(), target.GetHeight(), target.GetStride(), options.b);
				}
			}
			return target.CreateResult();
		}
	}

	/// <summary>
	/// Convert24To16Buffer must come before FillDescriptor. This way the descriptor is built over
	/// the 16-bit buffer and the copy reads two bytes per pixel.
	/// </summary>
	private static unsafe ValueType ConvertRgb24ToGray16Bitmap(Bitmap sourceBitmap, Bitmap targetBitmap, ConversionOptions options)
	{
		using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
		using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
		{
			source.Convert24To16Buffer();
			BitmapDescriptor descriptor = options.a;
			if (descriptor != null)
			{
				source.FillDescriptor(descriptor);
			}
			int stride = target.GetStride();
			int height = target.GetHeight();
			int width = target.GetWidth();
			byte* row = (byte*)target.GetUShortPointer();
			ushort* src = source.GetUShortPointer();
			for (int y = 0; y < height; y++)
			{
				ushort* dst = (ushort*)row;
				for (int x = 0; x < width; x++)
				{
					*(dst++) = *(src++);
				}
				row += stride;
			}
			return target.CreateResult();
		}
	}

	/// <summary>
	/// True only when the volume is non-null, IsEmpty() returns true, and GetChannels() is 1 or 2.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private static bool IsGrayVolume(IVolumeMetrics volume)
	{
		if (volume == null)
		{
			return false;
		}
		if (!volume.IsEmpty())
		{
			return false;
		}
		switch (volume.GetChannels())
		{
		case 1:
		case 2:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same checks as IsGrayVolume, except that 1 or 3 channels pass.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private static bool IsColorVolume(IVolumeMetrics volume)
	{
		if (volume == null)
		{
			return false;
		}
		if (!volume.IsEmpty())
		{
			return false;
		}
		switch (volume.GetChannels())
		{
		case 1:
		case 3:
			return true;
		}
		return false;
	}

	/// <summary>
	/// Accepts only 24bpp RGB, 16bpp gray and 32bpp ARGB bitmaps.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private static bool IsSupportedBitmap(Bitmap bitmap)
	{
		if (bitmap == null)
		{
			return false;
		}
		if (bitmap.PixelFormat != PixelFormat.Format24bppRgb && bitmap.PixelFormat != PixelFormat.Format16bppGrayScale && bitmap.PixelFormat != PixelFormat.Format32bppArgb)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The cast throws InvalidCastException for any object that is not a Texture, while null passes
	/// the cast and returns false. Only top-level surfaces in A8R8G8B8 or X8R8G8B8 format are
	/// accepted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private static bool IsSupportedTexture(object surface)
	{
		Texture texture = (Texture)surface;
		if (texture == null)
		{
			return false;
		}
		Surface surfaceLevel = texture.GetSurfaceLevel(0);
		if (surfaceLevel == null)
		{
			return false;
		}
		SurfaceDescription description = surfaceLevel.Description;
		if (description.Format != Format.A8R8G8B8)
		{
			description = surfaceLevel.Description;
			if (description.Format != Format.X8R8G8B8)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Scales the source uniformly to fit inside the target and centres it on the other axis. For
	/// example, source 200×100 and target 100×100 give aspects 2 ≥ 1, so the scale is 0.5, the size
	/// is 100×50 and Y = (100 − 50) × 0.5 = 25. A taller source is centred horizontally instead.
	/// </summary>
	private static RectangleF FitRectangle(SizeF source, SizeF target)
	{
		float sourceAspect = (float)((double)source.Width / (double)source.Height);
		float targetAspect = (float)((double)target.Width / (double)target.Height);
		if ((double)sourceAspect >= (double)targetAspect)
		{
			float widthScale = (float)((double)target.Width / (double)source.Width);
			SizeF wide = new SizeF((float)((double)source.Width * (double)widthScale), (float)((double)source.Height * (double)widthScale));
			return new RectangleF(0f, (float)(((double)target.Height - (double)wide.Height) * 0.5), wide.Width, wide.Height);
		}
		float heightScale = (float)((double)target.Height / (double)source.Height);
		SizeF tall = new SizeF((float)((double)source.Width * (double)heightScale), (float)((double)source.Height * (double)heightScale));
		return new RectangleF((float)(((double)target.Width - (double)tall.Width) * 0.5), 0f, tall.Width, tall.Height);
	}

	/// <summary>
	/// Grows the rectangle about its centre, then shifts it by the offset times scale. For example,
	/// (10, 10, 100, 50) at scale 2 with no offset becomes 200×100 at X = 10 − 50 = −40 and Y = 10
	/// − 25 = −15.
	/// </summary>
	private static RectangleF ScaleRectangle(RectangleF rectangle, float offsetX, float offsetY, float scale)
	{
		RectangleF result = default(RectangleF);
		result.Width = (float)((double)rectangle.Width * (double)scale);
		result.Height = (float)((double)rectangle.Height * (double)scale);
		result.X = (float)((double)rectangle.X - ((double)result.Width - (double)rectangle.Width) * 0.5 + (double)offsetX * (double)scale);
		result.Y = (float)((double)rectangle.Y - ((double)result.Height - (double)rectangle.Height) * 0.5 + (double)offsetY * (double)scale);
		return result;
	}

	/// <summary>
	/// Widens each 8-bit channel to 12 bits by repeating the high nibble in the low nibble: 255
	/// gives 4080 | 15 = 4095, and 128 gives 2048 | 8 = 2056. It then weights the channels 0.299,
	/// 0.587 and 0.114 and truncates. The weights sum to 1, so the result stays near 4095, and the
	/// clamp holds it there against rounding.
	/// </summary>
	private static ushort ToGray12(byte red, byte green, byte blue)
	{
		int green12 = (ushort)(green << 4) | (ushort)(green >> 4);
		int red12 = (ushort)(red << 4) | (ushort)(red >> 4);
		int blue12 = (ushort)(blue << 4) | (ushort)(blue >> 4);
		ushort gray = (ushort)((uint)(green12 * 0.587 + red12 * 0.299 + blue12 * 0.114) & 0xFFFFu);
		if (gray > 4095)
		{
			gray = 4095;
		}
		return gray;
	}

	/// <summary>
	/// Each source byte goes through the lookup and is written three times, giving a gray 24-bit
	/// pixel. The source is read packed and the target is stepped by stride.
	/// </summary>
	internal static unsafe void CopyGray8ToRgb24Lookup(byte* source, byte* target, int width, int height, int stride, byte[] lookup)
	{
		byte* row = target;
		for (int y = 0; y < height; y++)
		{
			byte* dst = row;
			for (int x = 0; x < width; x++)
			{
				byte value = lookup[*(source++)];
				*(dst++) = value;
				*(dst++) = value;
				*(dst++) = value;
			}
			row += stride;
		}
	}

	/// <summary>
	/// Writes one lookup byte per 16-bit source value, so each target row receives width bytes.
	/// </summary>
	internal static unsafe void CopyGray16ToRgb24(ushort* source, byte* target, int width, int height, int stride, byte[] lookup)
	{
		byte* row = target;
		ushort* src = source;
		for (int y = 0; y < height; y++)
		{
			byte* dst = row;
			for (int x = 0; x < width; x++)
			{
				*(dst++) = lookup[*(src++)];
			}
			row += stride;
		}
	}

	/// <summary>
	/// Like CopyGray16ToRgb24, but each looked-up byte fills all three bytes of a 24-bit pixel.
	/// </summary>
	internal static unsafe void CopyGray16ToRgb24Pointer(ushort* source, byte* target, int width, int height, int stride, byte[] lookup)
	{
		byte* row = target;
		ushort* src = source;
		for (int y = 0; y < height; y++)
		{
			byte* dst = row;
			for (int x = 0; x < width; x++)
			{
				byte value = lookup[*(src++)];
				*(dst++) = value;
				*(dst++) = value;
				*(dst++) = value;
			}
			row += stride;
		}
	}

	/// <summary>
	/// Source row 0 lands in target row height − 1, so the output is stored bottom-up while the
	/// source is read top-down.
	/// </summary>
	internal static unsafe void CopyGray16ToRgb24Reversed(ushort* source, byte* target, int width, int height, int stride, byte[] lookup)
	{
		ushort* src = source;
		for (int y = height - 1; y >= 0; y--)
		{
			byte* dst = target + y * stride;
			for (int x = 0; x < width; x++)
			{
				byte value = lookup[*(src++)];
				dst[0] = value;
				dst[1] = value;
				dst[2] = value;
				dst += 3;
			}
		}
	}

	/// <summary>
	/// The centre is half of mask.a and half of mask.b, and the radius is the smaller half. mask.c
	/// divided by stride gives a row count added to y. For example, 640 and 480 give centre (320,
	/// 240) and radius² 57600. At pixel (0, 0), 102400 + 57600 ≥ 57600, so it is black. Points
	/// exactly on the radius count as outside.
	/// </summary>
	internal static unsafe void CopyGray16ToRgb24Circle(ushort* source, byte* target, int width, int height, int stride, byte[] lookup, CircleMask mask)
	{
		byte* row = target;
		ushort* src = source;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / stride;
		for (int y = 0; y < height; y++)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			byte* dst = row;
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					*(dst++) = 0;
					*(dst++) = 0;
					*(dst++) = 0;
					// The source pointer advances even for masked pixels, so later pixels stay
					// aligned with their positions.
					src++;
				}
				else
				{
					byte value = lookup[*(src++)];
					*(dst++) = value;
					*(dst++) = value;
					*(dst++) = value;
				}
			}
			row += stride;
		}
	}

	/// <summary>
	/// Same circle test as CopyGray16ToRgb24Circle, but rows are written bottom-up. y is the target
	/// row, so the test is made against the row being written.
	/// </summary>
	internal static unsafe void CopyGray16ToRgb24CircleReversed(ushort* source, byte* target, int width, int height, int stride, byte[] lookup, CircleMask mask)
	{
		ushort* src = source;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / stride;
		for (int y = height - 1; y >= 0; y--)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			byte* dst = target + y * stride;
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					dst[0] = 0;
					dst[1] = 0;
					dst[2] = 0;
					dst += 3;
					src++;
				}
				else
				{
					byte value = lookup[*(src++)];
					dst[0] = value;
					dst[1] = value;
					dst[2] = value;
					dst += 3;
				}
			}
		}
	}

	/// <summary>
	/// Repeats each source byte into the three bytes of a 24-bit pixel without a lookup.
	/// </summary>
	internal static unsafe void CopyGray8ToRgb24(byte* source, byte* target, int width, int height, int stride)
	{
		byte* row = target;
		byte* src = source;
		for (int y = 0; y < height; y++)
		{
			byte* dst = row;
			for (int x = 0; x < width; x++)
			{
				*(dst++) = *src;
				*(dst++) = *src;
				*(dst++) = *src;
				src++;
			}
			row += stride;
		}
	}

	/// <summary>
	/// Applies a palette table built by Module1.a over the rows, on one thread or split across
	/// several. Module1.d or Module1.c is the row worker, chosen by the alternate flag. Every
	/// thread is joined before the finally block frees the table, so no worker can read the table
	/// after release.
	/// </summary>
	internal static unsafe void ApplyPaletteParallel(byte* source, byte* target, int width, int height, int stride, int[] palette, byte bitDepth, [MarshalAs(UnmanagedType.U1)] bool alternate, uint threadCount)
	{
		if (width < 0 || height < 0)
		{
			return;
		}
		PaletteEntry* table = Module1.a(palette, bitDepth);
		if (table == null)
		{
			return;
		}
		try
		{
			uint workers;
			// The worker count is capped at the row count, and a requested count of 0 becomes 1.
			if (threadCount > (uint)height)
			{
				workers = (uint)height;
			}
			else
			{
				workers = (threadCount != 0) ? threadCount : 1u;
			}
			// Tests the requested threadCount, not the capped count, to decide on the in-line path
			// covering rows 0 to height − 1.
			if (threadCount == 1)
			{
				BufferDescriptor descriptor = new BufferDescriptor(source, target, width, height, stride, (uint*)table, 0, height - 1);
				if (!alternate)
				{
					Module1.d((object)descriptor);
				}
				else
				{
					Module1.c((object)descriptor);
				}
			}
			else
			{
				// Example: height 10 and 3 threads give 3 rows each with remainder 1. Two full
				// workers take rows 0–2 and 3–5.
				int rowsPerWorker = height / (int)workers;
				int remainder = height % (int)workers;
				int fullWorkers = (remainder == 0) ? ((int)workers) : ((int)workers - 1);
				List<Thread> threads = new List<Thread>();
				int firstRow = 0;
				int lastRow = 0;
				for (int i = 0; i < fullWorkers; i++)
				{
					lastRow = rowsPerWorker + firstRow - 1;
					BufferDescriptor part = new BufferDescriptor(source, target, width, height, stride, (uint*)table, firstRow, lastRow);
					Thread thread;
					if (!alternate)
					{
						thread = new Thread(new ParameterizedThreadStart(Module1.d));
					}
					else
					{
						thread = new Thread(new ParameterizedThreadStart(Module1.c));
					}
					thread.Priority = ThreadPriority.Highest;
					thread.Start(part);
					threads.Add(thread);
					firstRow = lastRow + 1;
				}
				if (remainder != 0)
				{
					// The last worker takes its share plus the remainder. Continuing the example,
					// firstRow 6 gives lastRow 3 + 6 + 1 − 1 = 9, so it covers rows 6–9.
					lastRow = rowsPerWorker + (firstRow + remainder) - 1;
					BufferDescriptor lastPart = new BufferDescriptor(source, target, width, height, stride, (uint*)table, firstRow, lastRow);
					Thread lastThread;
					if (!alternate)
					{
						lastThread = new Thread(new ParameterizedThreadStart(Module1.d));
					}
					else
					{
						lastThread = new Thread(new ParameterizedThreadStart(Module1.c));
					}
					lastThread.Priority = ThreadPriority.Highest;
					lastThread.Start(lastPart);
					threads.Add(lastThread);
				}
				for (int j = 0; j < threads.Count; j++)
				{
					threads[j].Join();
				}
			}
		}
		finally
		{
			Module1.c(table);
		}
	}

	/// <summary>
	/// Each 16-bit source value selects a 4-byte table entry by byte offset value × 4. Module1.a
	/// writes that entry into a 3-byte target pixel. The table is freed in finally, even if a write
	/// throws.
	/// </summary>
	internal static unsafe void CopyPalette16ToRgb24(ushort* source, byte* target, int width, int height, int stride, int[] palette, byte bitDepth)
	{
		PaletteEntry* table = Module1.a(palette, bitDepth);
		if (table == null)
		{
			return;
		}
		try
		{
			byte* row = target;
			ushort* src = source;
			for (int y = 0; y < height; y++)
			{
				Pixel24* dst = (Pixel24*)row;
				for (int x = 0; x < width; x++)
				{
					// There is no range check, so the table built by Module1.a must cover every
					// value that occurs in the source.
					PaletteEntry* entry = (PaletteEntry*)((byte*)table + *(src++) * 4);
					Module1.a(dst, entry);
					dst = (Pixel24*)((byte*)dst + 3);
				}
				row += stride;
			}
		}
		finally
		{
			Module1.c(table);
		}
	}

	/// <summary>
	/// Same palette mapping as CopyPalette16ToRgb24, but source row 0 is written to the bottom
	/// target row.
	/// </summary>
	internal static unsafe void CopyPalette16ToRgb24Reversed(ushort* source, byte* target, int width, int height, int stride, int[] palette, byte bitDepth)
	{
		PaletteEntry* table = Module1.a(palette, bitDepth);
		if (table == null)
		{
			return;
		}
		try
		{
			ushort* src = source;
			for (int y = height - 1; y >= 0; y--)
			{
				Pixel24* dst = (Pixel24*)(target + y * stride);
				for (int x = 0; x < width; x++)
				{
					PaletteEntry* entry = (PaletteEntry*)((byte*)table + *(src++) * 4);
					Module1.a(dst, entry);
					dst = (Pixel24*)((byte*)dst + 3);
				}
			}
		}
		finally
		{
			Module1.c(table);
		}
	}

	/// <summary>
	/// Copies three bytes per pixel in their original order and row order, from a packed source
	/// into stride-spaced target rows.
	/// </summary>
	internal static unsafe void CopyRgb24Reversed(byte* source, byte* target, int width, int height, int stride)
	{
		byte* row = target;
		byte* src = source;
		for (int y = 0; y < height; y++)
		{
			byte* dst = row;
			for (int x = 0; x < width; x++)
			{
				*(dst++) = *(src++);
				*(dst++) = *(src++);
				*(dst++) = *(src++);
			}
			row += stride;
		}
	}

	/// <summary>
	/// Passes each pixel pair to Module1.a with alpha and 255 − alpha. For example, alpha 64 gives
	/// 191. Target rows are filled bottom-up and source pixels are read packed.
	/// </summary>
	internal static unsafe void BlendRgb24WithAlpha(byte* source, byte* target, int width, int height, int stride, byte alpha)
	{
		byte inverseAlpha = (byte)(255u - alpha);
		Pixel24* src = (Pixel24*)source;
		for (int y = height - 1; y >= 0; y--)
		{
			byte* dst = target + y * stride;
			for (int x = 0; x < width; x++)
			{
				Module1.a((Pixel24*)dst, src, alpha, inverseAlpha);
				src = (Pixel24*)((byte*)src + 3);
				dst += 3;
			}
		}
	}

	/// <summary>
	/// Passes the bytes to ToGray12 in reverse order, so the third byte is treated as red, which
	/// fits GDI+ 24-bit memory order of blue, green, red. Output is 16-bit gray, written bottom-up.
	/// </summary>
	internal static unsafe void ConvertRgb24ToGray16(byte* source, byte* target, int width, int height, int stride)
	{
		byte* src = source;
		for (int y = height - 1; y >= 0; y--)
		{
			ushort* dst = (ushort*)(target + y * stride);
			for (int x = 0; x < width; x++)
			{
				byte first = *(src++);
				byte second = *(src++);
				byte third = *(src++);
				*(dst++) = ToGray12(third, second, first);
			}
		}
	}

	/// <summary>
	/// Computes an 8-bit-scale weighted gray per pixel, optionally as 255 − gray, and stores it in
	/// a 16-bit slot. For example, B = 0, G = 255, R = 0 gives 149.685 truncated to 149, or 106
	/// when inverted.
	/// </summary>
	internal static unsafe void ConvertRgb24ToGrayInverted(byte* source, byte* target, int width, int height, int stride, [MarshalAs(UnmanagedType.U1)] bool invert)
	{
		byte* src = source;
		for (int y = height - 1; y >= 0; y--)
		{
			ushort* dst = (ushort*)(target + y * stride);
			for (int x = 0; x < width; x++)
			{
				byte blue = *(src++);
				byte green = *(src++);
				byte red = *(src++);
				ushort gray = (ushort)((uint)((uint)green * 0.587 + (uint)red * 0.299 + (uint)blue * 0.114) & 0xFFFFu);
				if (gray > 256)
				{
					gray = 256;
				}
				int value = invert ? (255 - gray) : gray;
				*(short*)dst = (short)value;
				dst++;
			}
		}
	}

	/// <summary>
	/// Swaps the first and third byte of every pixel (RGB ↔ BGR), keeping row order.
	/// </summary>
	internal static unsafe void ReverseRgb24(byte* source, byte* target, int width, int height, int stride)
	{
		byte* row = target;
		byte* src = source;
		for (int y = 0; y < height; y++)
		{
			byte* dst = row;
			for (int x = 0; x < width; x++)
			{
				byte first = *(src++);
				byte second = *(src++);
				byte third = *(src++);
				*(dst++) = third;
				*(dst++) = second;
				*(dst++) = first;
			}
			row += stride;
		}
	}

	/// <summary>
	/// Same byte swap as ReverseRgb24, but source row 0 is written to the bottom target row.
	/// </summary>
	internal static unsafe void FlipRgb24Rows(byte* source, byte* target, int width, int height, int stride)
	{
		byte* src = source;
		for (int y = height - 1; y >= 0; y--)
		{
			byte* dst = target + y * stride;
			for (int x = 0; x < width; x++)
			{
				byte first = *(src++);
				byte second = *(src++);
				byte third = *(src++);
				*(dst++) = third;
				*(dst++) = second;
				*(dst++) = first;
			}
		}
	}

	/// <summary>
	/// Drops the fourth byte of each 4-byte pixel. Both strides are computed here and the stride
	/// argument is not read: the source is width × 4 and the target is width × 3 rounded up to a
	/// multiple of 4. For example, width 5 gives 15, padded to 16.
	/// </summary>
	internal static unsafe void ConvertArgb32ToRgb24(uint* source, byte* target, int width, int height, int stride)
	{
		byte* targetRow = target;
		byte* sourceRow = (byte*)source;
		int sourceStride = width << 2;
		int targetStride = width * 3;
		int padding = targetStride % 4;
		if (padding != 0)
		{
			targetStride = 4 - padding + targetStride;
		}
		for (int y = 0; y < height; y++)
		{
			byte* dst = targetRow;
			byte* src = sourceRow;
			for (int x = 0; x < width; x++)
			{
				*(dst++) = *(src++);
				*(dst++) = *(src++);
				*(dst++) = *src;
				src += 2;
			}
			sourceRow += sourceStride;
			targetRow += targetStride;
		}
	}

	/// <summary>
	/// The stride is in 32-bit units and becomes bytes by × 4.
	/// </summary>
	internal static unsafe void ConvertGray8ToArgb32Lookup(byte* source, uint* target, int width, int height, int stride, byte[] lookup)
	{
		byte* row = (byte*)target;
		int rowBytes = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				// Multiplying by 65793 (0x010101) copies the byte into three channels. Subtracting
				// 0x01000000 wraps the top byte to 0xFF. For example, 0x80 → 0x808080 →
				// 0xFF808080, an opaque gray.
				uint value = lookup[*(source++)];
				*(int*)dst = (int)value * 65793 - 16777216;
				dst++;
			}
			row += rowBytes;
		}
	}

	/// <summary>
	/// Maps each 16-bit value through the lookup to an opaque gray 32-bit pixel. The stride is in
	/// 32-bit units.
	/// </summary>
	internal static unsafe void ConvertGray16ToArgb32(ushort* source, uint* target, int width, int height, int stride, byte[] lookup, [MarshalAs(UnmanagedType.U1)] bool transparentZero)
	{
		byte* row = (byte*)target;
		ushort* src = source;
		int rowBytes = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				ushort value = *src;
				uint level = lookup[value];
				// The transparency test uses the raw source value, not the looked-up level. A zero
				// sample then keeps alpha 0 while a looked-up level may still colour it.
				if (value == 0 && transparentZero)
				{
					*(int*)dst = (int)level * 65793;
				}
				else
				{
					*(int*)dst = (int)level * 65793 - 16777216;
				}
				dst++;
				src++;
			}
			row += rowBytes;
		}
	}

	/// <summary>
	/// Same mapping as ConvertGray16ToArgb32, but target rows are written bottom-up.
	/// </summary>
	internal static unsafe void ConvertGray16ToArgb32Reversed(ushort* source, uint* target, int width, int height, int stride, byte[] lookup, [MarshalAs(UnmanagedType.U1)] bool transparentZero)
	{
		ushort* src = source;
		for (int y = height - 1; y >= 0; y--)
		{
			uint* dst = (uint*)((byte*)target + y * stride * 4);
			for (int x = 0; x < width; x++)
			{
				ushort value = *src;
				uint level = lookup[value];
				if (value == 0 && transparentZero)
				{
					*(int*)dst = (int)level * 65793;
				}
				else
				{
					*(int*)dst = (int)level * 65793 - 16777216;
				}
				dst++;
				src++;
			}
		}
	}

	/// <summary>
	/// The same circle test as the 24-bit variant, except that mask.c is divided by stride × 4
	/// because the stride here counts 32-bit pixels. Masked pixels become 0, which is fully
	/// transparent black.
	/// </summary>
	internal static unsafe void ConvertGray16ToArgb32Circle(ushort* source, uint* target, int width, int height, int stride, byte[] lookup, [MarshalAs(UnmanagedType.U1)] bool transparentZero, CircleMask mask)
	{
		byte* row = (byte*)target;
		ushort* src = source;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / (stride * 4);
		for (int y = 0; y < height; y++)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					*(int*)dst = 0;
				}
				else
				{
					ushort value = *src;
					uint level = lookup[value];
					if (value == 0 && transparentZero)
					{
						*(int*)dst = (int)level * 65793;
					}
					else
					{
						*(int*)dst = (int)level * 65793 - 16777216;
					}
				}
				dst++;
				src++;
			}
			row += stride * 4;
		}
	}

	/// <summary>
	/// Bottom-up version of ConvertGray16ToArgb32Circle. stride &lt;&lt; 2 is the same byte stride
	/// as stride × 4.
	/// </summary>
	internal static unsafe void ConvertGray16ToArgb32CircleReversed(ushort* source, uint* target, int width, int height, int stride, byte[] lookup, [MarshalAs(UnmanagedType.U1)] bool transparentZero, CircleMask mask)
	{
		ushort* src = source;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / (stride << 2);
		for (int y = height - 1; y >= 0; y--)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			uint* dst = (uint*)((byte*)target + y * stride * 4);
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					*(int*)dst = 0;
				}
				else
				{
					ushort value = *src;
					uint level = lookup[value];
					if (value == 0 && transparentZero)
					{
						*(int*)dst = (int)level * 65793;
					}
					else
					{
						*(int*)dst = (int)level * 65793 - 16777216;
					}
				}
				dst++;
				src++;
			}
		}
	}

	/// <summary>
	/// Copies palette entries verbatim as 32-bit pixels. A source value at or past the palette
	/// length writes 0 instead of indexing.
	/// </summary>
	internal static unsafe void ConvertPalette16ToArgb32(ushort* source, uint* target, int width, int height, int stride, int[] palette, [MarshalAs(UnmanagedType.U1)] bool transparentZero)
	{
		byte* row = (byte*)target;
		ushort* src = source;
		int count = palette.Length;
		int rowBytes = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				ushort value = *src;
				if (value < count)
				{
					*(int*)dst = palette[value];
				}
				else
				{
					*(int*)dst = 0;
				}
				dst++;
				src++;
			}
			row += rowBytes;
		}
	}

	/// <summary>
	/// Same palette copy as ConvertPalette16ToArgb32, but target rows are written bottom-up.
	/// </summary>
	internal static unsafe void ConvertPalette16ToArgb32Reversed(ushort* source, uint* target, int width, int height, int stride, int[] palette, [MarshalAs(UnmanagedType.U1)] bool transparentZero)
	{
		ushort* src = source;
		int count = palette.Length;
		for (int y = height - 1; y >= 0; y--)
		{
			uint* dst = (uint*)((byte*)target + y * stride * 4);
			for (int x = 0; x < width; x++)
			{
				ushort value = *src;
				if (value < count)
				{
					*(int*)dst = palette[value];
				}
				else
				{
					*(int*)dst = 0;
				}
				dst++;
				src++;
			}
		}
	}

	/// <summary>
	/// Combines the circle mask with the palette copy. Outside the circle, and for out-of-range
	/// values inside it, the pixel is 0.
	/// </summary>
	internal static unsafe void ConvertPalette16ToArgb32Circle(ushort* source, uint* target, int width, int height, int stride, int[] palette, [MarshalAs(UnmanagedType.U1)] bool transparentZero, CircleMask mask)
	{
		byte* row = (byte*)target;
		ushort* src = source;
		int count = palette.Length;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / (stride * 4);
		for (int y = 0; y < height; y++)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					*(int*)dst = 0;
				}
				else
				{
					ushort value = *src;
					if (value < count)
					{
						*(int*)dst = palette[value];
					}
					else
					{
						*(int*)dst = 0;
					}
				}
				dst++;
				src++;
			}
			row += stride * 4;
		}
	}

	/// <summary>
	/// Bottom-up version of ConvertPalette16ToArgb32Circle.
	/// </summary>
	internal static unsafe void ConvertPalette16ToArgb32CircleReversed(ushort* source, uint* target, int width, int height, int stride, int[] palette, [MarshalAs(UnmanagedType.U1)] bool transparentZero, CircleMask mask)
	{
		ushort* src = source;
		int count = palette.Length;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / (stride << 2);
		for (int y = height - 1; y >= 0; y--)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			uint* dst = (uint*)((byte*)target + y * stride * 4);
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					*(int*)dst = 0;
				}
				else
				{
					ushort value = *src;
					if (value < count)
					{
						*(int*)dst = palette[value];
					}
					else
					{
						*(int*)dst = 0;
					}
				}
				dst++;
				src++;
			}
		}
	}

	/// <summary>
	/// Has no range check, so every byte value in the source must index inside the palette. A
	/// shorter palette raises IndexOutOfRangeException.
	/// </summary>
	internal static unsafe void ConvertPalette8ToArgb32(byte* source, uint* target, int width, int height, int stride, int[] palette)
	{
		byte* row = (byte*)target;
		byte* src = source;
		int rowBytes = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				uint value = *(src++);
				*(int*)dst = palette[value];
				dst++;
			}
			row += rowBytes;
		}
	}

	/// <summary>
	/// Same gray-to-opaque expansion as ConvertGray8ToArgb32Lookup, using the byte itself as the
	/// level.
	/// </summary>
	internal static unsafe void ConvertGray8ToArgb32(byte* source, uint* target, int width, int height, int stride)
	{
		byte* row = (byte*)target;
		byte* src = source;
		int rowBytes = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				uint value = *(src++);
				*(int*)dst = (int)value * 65793 - 16777216;
				dst++;
			}
			row += rowBytes;
		}
	}

	/// <summary>
	/// Source rows are width × 3 bytes rounded up to a multiple of 4, which matches the padding of
	/// GDI+ 24-bit rows. The target stride is in 32-bit units.
	/// </summary>
	internal static unsafe void ConvertRgb24ToArgb32(byte* source, uint* target, int width, int height, int stride)
	{
		byte* targetRow = (byte*)target;
		byte* sourceRow = source;
		int sourceStride = width * 3;
		int padding = sourceStride % 4;
		if (padding != 0)
		{
			sourceStride = 4 - padding + sourceStride;
		}
		int targetStride = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)targetRow;
			byte* src = sourceRow;
			// The multiply-add builds 0xFF000000 | src[2] << 16 | src[1] << 8 | src[0]. For
			// example, bytes (0x10, 0x20, 0x30) become 0xFF302010.
			for (int x = 0; x < width; x++)
			{
				*(int*)dst = ((src[2] + 65280) * 256 + src[1]) * 256 + src[0];
				dst++;
				src += 3;
			}
			targetRow += targetStride;
			sourceRow += sourceStride;
		}
	}

	/// <summary>
	/// Writes rows bottom-up. When width is a multiple of 4, every 4 pixels occupy exactly 12
	/// bytes, so three 32-bit reads cover them. Otherwise it falls back to reading byte by byte.
	/// </summary>
	internal static unsafe void ConvertRgb24ToArgb32Aligned(byte* source, uint* target, int width, int height, int stride)
	{
		if (width % 4 == 0)
		{
			uint* src = (uint*)source;
			for (int y = height - 1; y >= 0; y--)
			{
				uint* dst = (uint*)((byte*)target + y * stride * 4);
				if (0 < width)
				{
					// groups is width / 4. For example, width 8 gives ((7 >> 2) + 1) = 2 groups
					// per row.
					uint groups = (uint)(((width - 1) >> 2) + 1);
					do
					{
						// On a little-endian word layout, pixel 0 is word0's low 3 bytes and pixel
						// 1 is word0's top byte plus word1's low 2 bytes. Pixel 2 is word1's top 2
						// bytes plus word2's low byte, and pixel 3 is word2's top 3 bytes. OR-ing
						// 0xFF000000 replaces the stray high byte with opaque alpha.
						uint word0 = src[0];
						uint word1 = src[1];
						uint word2 = src[2];
						*(dst++) = word0 | 0xFF000000u;
						*(dst++) = (word0 >> 24) | (word1 << 8) | 0xFF000000u;
						*(dst++) = (word1 >> 16) | (word2 << 16) | 0xFF000000u;
						*(dst++) = (word2 >> 8) | 0xFF000000u;
						src += 3;
						groups--;
					}
					while (groups > 0);
				}
			}
			return;
		}
		byte* pixel = source;
		for (int y = height - 1; y >= 0; y--)
		{
			uint* dst = (uint*)((byte*)target + y * stride * 4);
			for (int x = 0; x < width; x++)
			{
				// Reads only the 3 bytes of the pixel, and alpha is set to 0xFF.
				uint value = (uint)(pixel[0] | (pixel[1] << 8) | (pixel[2] << 16));
				pixel += 3;
				*dst = value | 0xFF000000u;
				dst++;
			}
		}
	}

	/// <summary>
	/// Reads the source packed. The first byte goes to bits 16–23 and the third to bits 0–7, the
	/// opposite placement to ConvertRgb24ToArgb32.
	/// </summary>
	internal static unsafe void ConvertRgb24ToArgb32Packed(byte* source, uint* target, int width, int height, int stride)
	{
		byte* row = (byte*)target;
		int rowBytes = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				uint first = *(source++);
				uint second = *(source++);
				uint third = *(source++);
				*(int*)dst = (((int)first + 65280) * 256 + (int)second) * 256 + (int)third;
				dst++;
			}
			row += rowBytes;
		}
	}

	/// <summary>
	/// Reads four bytes per pixel and places byte0 lowest and byte3 highest. This yields the same
	/// 32-bit value a little-endian copy of the 4 bytes would give.
	/// </summary>
	internal static unsafe void ConvertBgr24ToArgb32(byte* source, uint* target, int width, int height, int stride)
	{
		byte* row = (byte*)target;
		byte* src = source;
		int rowBytes = stride * 4;
		for (int y = 0; y < height; y++)
		{
			uint* dst = (uint*)row;
			for (int x = 0; x < width; x++)
			{
				uint byte0 = *(src++);
				uint byte1 = *(src++);
				uint byte2 = *(src++);
				uint byte3 = *(src++);
				*(int*)dst = (((int)byte3 * 256 + (int)byte2) * 256 + (int)byte1) * 256 + (int)byte0;
				dst++;
			}
			row += rowBytes;
		}
	}

	/// <summary>
	/// Reads three bytes per pixel and writes bottom-up. Alpha is 255 when any colour byte is
	/// non-zero and 0 for pure black, so black pixels become transparent.
	/// </summary>
	internal static unsafe void ConvertBgr24ToArgb32Masked(byte* source, uint* target, int width, int height, int stride)
	{
		byte* src = source;
		for (int y = height - 1; y >= 0; y--)
		{
			uint* dst = (uint*)((byte*)target + y * stride * 4);
			for (int x = 0; x < width; x++)
			{
				uint blue = *(src++);
				uint green = *(src++);
				uint red = *(src++);
				int alpha = (((red * 256u + green) * 256u + blue & 0xFFFFFFu) != 0u) ? 255 : 0;
				*(int*)dst = ((alpha * 256 + (int)red) * 256 + (int)green) * 256 + (int)blue;
				dst++;
			}
		}
	}

	/// <summary>
	/// Copies 16-bit values from a packed source into target rows spaced stride bytes apart.
	/// </summary>
	internal static unsafe void CopyUInt16Rows(ushort* source, ushort* target, int width, int height, int stride)
	{
		byte* row = (byte*)target;
		ushort* src = source;
		for (int y = 0; y < height; y++)
		{
			ushort* dst = (ushort*)row;
			for (int x = 0; x < width; x++)
			{
				*(dst++) = *(src++);
			}
			row += stride;
		}
	}

	/// <summary>
	/// Same copy as CopyUInt16Rows, but source row 0 is written to the bottom target row.
	/// </summary>
	internal static unsafe void CopyUInt16RowsReversed(ushort* source, ushort* target, int width, int height, int stride)
	{
		ushort* src = source;
		for (int y = height - 1; y >= 0; y--)
		{
			ushort* dst = (ushort*)((byte*)target + y * stride);
			for (int x = 0; x < width; x++)
			{
				*(dst++) = *(src++);
			}
		}
	}

	/// <summary>
	/// Zeroes 16-bit values outside the centred circle, using the same test as the other circle
	/// loops. The stride here is in bytes, so mask.c is divided by it directly.
	/// </summary>
	internal static unsafe void CopyUInt16Circle(ushort* source, ushort* target, int width, int height, int stride, CircleMask mask)
	{
		byte* row = (byte*)target;
		ushort* src = source;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / stride;
		for (int y = 0; y < height; y++)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			ushort* dst = (ushort*)row;
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					*dst = 0;
				}
				else
				{
					*dst = *src;
				}
				dst++;
				src++;
			}
			row += stride;
		}
	}

	/// <summary>
	/// Bottom-up version of CopyUInt16Circle.
	/// </summary>
	internal static unsafe void CopyUInt16CircleReversed(ushort* source, ushort* target, int width, int height, int stride, CircleMask mask)
	{
		ushort* src = source;
		float centerX = mask.a * 0.5f;
		float centerY = mask.b * 0.5f;
		float radius = ((double)centerX < (double)centerY) ? centerX : centerY;
		double radiusValue = radius;
		float radiusSquared = (float)(radiusValue * radiusValue);
		int rowOffset = mask.c / stride;
		for (int y = height - 1; y >= 0; y--)
		{
			double dy = (float)((double)(float)(y + rowOffset) - (double)centerY);
			float dySquared = (float)(dy * dy);
			ushort* dst = (ushort*)((byte*)target + y * stride);
			for (int x = 0; x < width; x++)
			{
				double dx = (double)(float)x - (double)centerX;
				if (dx * dx + (double)dySquared >= (double)radiusSquared)
				{
					*dst = 0;
				}
				else
				{
					*dst = *src;
				}
				dst++;
				src++;
			}
		}
	}

	/// <summary>
	/// Pixel x maps to bit 7 − (x &amp; 7) of its byte, most significant bit first. For example, x
	/// = 9 sets bit 6 of the second byte, and the byte pointer moves on after every eighth pixel.
	/// Bits are OR-ed in, so they are never cleared. Source rows are width × 4 bytes.
	/// </summary>
	internal static unsafe void PackBitmask1(byte* source, byte* target, int width, int height, int stride)
	{
		byte* sourceRow = source;
		byte* targetRow = target;
		int sourceStride = width * 4;
		for (int y = 0; y < height; y++)
		{
			uint* src = (uint*)sourceRow;
			byte* dst = targetRow;
			for (int x = 0; x < width; x++)
			{
				int shift = 7 - (x & 7);
				int bit = (*(int*)src == 0) ? 0 : 1;
				*dst = (byte)(bit << shift | *dst);
				src++;
				if (shift == 0)
				{
					dst++;
				}
			}
			sourceRow += sourceStride;
			targetRow += stride;
		}
	}

	/// <summary>
	/// A pixel counts as set when any of its three bytes is non-zero. The source is stepped three
	/// bytes per pixel, and each buffer has its own stride.
	/// </summary>
	internal static unsafe void PackMonochrome(byte* source, byte* target, int width, int height, int sourceStride, int targetStride)
	{
		byte* sourceRow = source;
		byte* targetRow = target;
		for (int y = 0; y < height; y++)
		{
			byte* src = sourceRow;
			byte* dst = targetRow;
			for (int x = 0; x < width; x++)
			{
				int shift = 7 - (x & 7);
				int bit = (src[0] == 0 && src[1] == 0 && src[2] == 0) ? 0 : 1;
				*dst = (byte)(bit << shift | *dst);
				src += 3;
				if (shift == 0)
				{
					dst++;
				}
			}
			sourceRow += sourceStride;
			targetRow += targetStride;
		}
	}

	/// <summary>
	/// One source byte per pixel, where any non-zero byte sets the bit. The bit order and OR
	/// behaviour are the same as PackBitmask1.
	/// </summary>
	internal static unsafe void PackMonochromeReversed(byte* source, byte* target, int width, int height, int sourceStride, int targetStride)
	{
		byte* sourceRow = source;
		byte* targetRow = target;
		for (int y = 0; y < height; y++)
		{
			byte* src = sourceRow;
			byte* dst = targetRow;
			for (int x = 0; x < width; x++)
			{
				int shift = 7 - (x & 7);
				int bit = (*src == 0) ? 0 : 1;
				*dst = (byte)(bit << shift | *dst);
				src++;
				if (shift == 0)
				{
					dst++;
				}
			}
			sourceRow += sourceStride;
			targetRow += targetStride;
		}
	}

	/// <summary>
	/// Processes whole bytes, ceil(width / 8) per row. For example, width 10 gives ((9 &gt;&gt; 3)
	/// + 1) = 2 and width 0 gives none. Bits beyond width in the last byte are combined too. Both
	/// buffers step by the same stride.
	/// </summary>
	internal static unsafe void AndBitmask(byte* source, byte* target, int width, int height, int stride)
	{
		byte* sourceRow = source;
		byte* targetRow = target;
		int byteCount = (0 < width) ? (((width - 1) >> 3) + 1) : 0;
		for (int y = 0; y < height; y++)
		{
			for (int i = 0; i < byteCount; i++)
			{
				targetRow[i] = (byte)(sourceRow[i] & targetRow[i]);
			}
			sourceRow += stride;
			targetRow += stride;
		}
	}

	/// <summary>
	/// Writes the complement of each source byte over the same byte range. The target's previous
	/// contents are not read.
	/// </summary>
	internal static unsafe void InvertBitmask(byte* source, byte* target, int width, int height, int stride)
	{
		byte* sourceRow = source;
		byte* targetRow = target;
		int byteCount = (0 < width) ? (((width - 1) >> 3) + 1) : 0;
		for (int y = 0; y < height; y++)
		{
			for (int i = 0; i < byteCount; i++)
			{
				targetRow[i] = (byte)~sourceRow[i];
			}
			sourceRow += stride;
			targetRow += stride;
		}
	}

	/// <summary>
	/// Same byte range and stride rule as AndBitmask, combining with OR.
	/// </summary>
	internal static unsafe void OrBitmask(byte* source, byte* target, int width, int height, int stride)
	{
		byte* sourceRow = source;
		byte* targetRow = target;
		int byteCount = (0 < width) ? (((width - 1) >> 3) + 1) : 0;
		for (int y = 0; y < height; y++)
		{
			for (int i = 0; i < byteCount; i++)
			{
				targetRow[i] = (byte)(sourceRow[i] | targetRow[i]);
			}
			sourceRow += stride;
			targetRow += stride;
		}
	}

	/// <summary>
	/// Treats source and target as one unbroken run of width × height three-byte pixels, with no
	/// row padding. It swaps the first and third byte of each pixel.
	/// </summary>
	internal static unsafe void ReverseRgb24Rows(byte* source, byte* target, int width, int height)
	{
		byte* src = source;
		byte* dst = target;
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				byte first = *(src++);
				byte second = *(src++);
				byte third = *(src++);
				*(dst++) = third;
				*(dst++) = second;
				*(dst++) = first;
			}
		}
	}

	/// <summary>
	/// Four bytes per pixel, no padding. It swaps the first and third byte and keeps the fourth in
	/// place.
	/// </summary>
	internal static unsafe void SwapRgbNoStride(byte* source, byte* target, int width, int height)
	{
		byte* src = source;
		byte* dst = target;
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				byte first = *(src++);
				byte second = *(src++);
				byte third = *(src++);
				byte fourth = *(src++);
				*(dst++) = third;
				*(dst++) = second;
				*(dst++) = first;
				*(dst++) = fourth;
			}
		}
	}

	/// <summary>
	/// Integer weights 76, 150 and 29 sum to 255, so dividing by 255 keeps the result within 0–255.
	/// For example, (255, 255, 255) gives 65025 / 255 = 255. The first byte carries the 76 weight
	/// and the third the 29 weight.
	/// </summary>
	internal static unsafe void Rgb24ToGrayNoStride(byte* source, byte* target, int width, int height)
	{
		byte* src = source;
		byte* dst = target;
		for (int y = 0; y < height; y++)
		{
			for (int x = 0; x < width; x++)
			{
				uint first = *(src++);
				byte second = *(src++);
				uint third = *(src++);
				uint gray = (uint)(second * 150 + (int)(first * 76u) + (int)(third * 29u)) / 255u;
				if (gray > 255u)
				{
					gray = 255u;
				}
				*(dst++) = (byte)gray;
			}
		}
	}

	/// <summary>
	/// Maps every source byte through the table and writes opaque 32-bit pixels in rows stride × 4
	/// bytes apart. flip writes row 0 at the bottom. The source is read as one packed run.
	/// </summary>
	internal static unsafe void ApplyColorTable(byte* source, uint* target, int width, int height, int sourceStride, int sourceOffset, int channels, int stride, int[] table, [MarshalAs(UnmanagedType.U1)] bool flip)
	{
		byte* src = source;
		if (channels == 3)
		{
			if (!flip)
			{
				for (int y = 0; y < height; y++)
				{
					uint* dst = (uint*)((byte*)target + y * stride * 4);
					for (int x = 0; x < width; x++)
					{
						uint first = (uint)table[*(src++)];
						uint second = (uint)table[*(src++)];
						// With three channels, each byte is looked up separately. The first value
						// lands in bits 0–7 and the third in bits 16–23, with alpha 0xFF. Table
						// entries are combined by multiply-add, so an entry above 255 would carry
						// into the neighbouring channel.
						uint third = (uint)table[*(src++)];
						*(int*)dst = (((int)third + 65280) * 256 + (int)second) * 256 + (int)first;
						dst++;
					}
				}
			}
			else
			{
				for (int y = height - 1; y >= 0; y--)
				{
					uint* dst = (uint*)((byte*)target + y * stride * 4);
					for (int x = 0; x < width; x++)
					{
						uint first = (uint)table[*(src++)];
						uint second = (uint)table[*(src++)];
						uint third = (uint)table[*(src++)];
						*(int*)dst = (((int)third + 65280) * 256 + (int)second) * 256 + (int)first;
						dst++;
					}
				}
			}
		}
		else if (!flip)
		{
			for (int y = 0; y < height; y++)
			{
				uint* dst = (uint*)((byte*)target + y * stride * 4);
				for (int x = 0; x < width; x++)
				{
					// With any channel count other than 3, each source byte is one pixel, and its
					// table value is repeated into all three colour channels of an opaque pixel.
					int value = table[*(src++)];
					*(int*)dst = ((value + 65280) * 256 + value) * 256 + value;
					dst++;
				}
			}
		}
		else
		{
			for (int y = height - 1; y >= 0; y--)
			{
				uint* dst = (uint*)((byte*)target + y * stride * 4);
				for (int x = 0; x < width; x++)
				{
					int value = table[*(src++)];
					*(int*)dst = ((value + 65280) * 256 + value) * 256 + value;
					dst++;
				}
			}
		}
	}
}
