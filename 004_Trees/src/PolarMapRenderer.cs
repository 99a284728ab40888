/*
 * Holds shared settings for drawing colour-mapped polar charts and a vertical legend bar into
 * 24-bit RGB or 32-bit ARGB bitmaps. LockBitmap records the image size, bytes per pixel and
 * LockedData. WritePixel and PaintSectors rely on these, so LockBitmap must run before any pixel
 * write and be paired with UnlockBits(LockedData). FillPolarMap fills a disc of rings sampled by
 * angle, PaintSectors paints the legend with a frame and ticks, and RenderToBitmap paints only the
 * legend.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;


public class PolarMapRenderer
{
	protected int ImageWidth;

	protected int ImageHeight;

	protected Point Center;

	protected int Radius;

	/// <summary>
	/// With the default zero size the legend is skipped, since drawing it requires a width and
	/// height above 1.
	/// </summary>
	protected Rectangle Region;

	protected float MinValue;

	protected float MaxValue;

	protected float Step;

	/// <summary>
	/// Set by LockBitmap from the locked format; WritePixel and ReadPixel only handle 3 and 4.
	/// </summary>
	protected int BytesPerPixel;

	protected BitmapData LockedData;

	protected bool EnableOverlay;

	/// <summary>
	/// When set, SampleInterpolated returns 0 for the inner quarter of the radius and stretches the
	/// rest over all rings.
	/// </summary>
	protected bool UseTrimmedRange;

	protected bool UseSectorColors;

	protected Color SectorColorA;

	protected Color SectorColorB;

	public PolarMapRenderer()
	{
		MinValue = 0f;
		MaxValue = 100f;
		Step = 10f;
		Region.Width = 0;
		Region.Height = 0;
		BytesPerPixel = 3;
		UseSectorColors = false;
		SectorColorA = Color.LightGray;
		SectorColorB = Color.WhiteSmoke;
		EnableOverlay = false;
		UseTrimmedRange = false;
	}

	public void SetCenterAndRadius(Point center, int radius)
	{
		Center = center;
		Radius = radius;
	}

	public void SetRange(float minValue, float maxValue)
	{
		MinValue = minValue;
		MaxValue = maxValue;
	}

	public void SetStep(float step)
	{
		Step = step;
	}

	public void SetRegion(Rectangle region)
	{
		Region = region;
	}

	public void SetSectorColors([MarshalAs(UnmanagedType.U1)] bool useSectorColors, Color colorA, Color colorB)
	{
		UseSectorColors = useSectorColors;
		SectorColorA = colorA;
		SectorColorB = colorB;
	}

	public void SetUseSectorColors([MarshalAs(UnmanagedType.U1)] bool useSectorColors)
	{
		UseSectorColors = useSectorColors;
	}

	public void SetOverlayEnabled([MarshalAs(UnmanagedType.U1)] bool enabled)
	{
		EnableOverlay = enabled;
	}

	public void SetTrimmedRange([MarshalAs(UnmanagedType.U1)] bool useTrimmedRange)
	{
		UseTrimmedRange = useTrimmedRange;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool FillPolarMap(System.Collections.Generic.List<Color> colors, Bitmap bitmap, System.Collections.Generic.List<System.Collections.Generic.List<float>> rings, Color emptyColor, Color frameColor)
	{
		if (bitmap.PixelFormat != PixelFormat.Format24bppRgb && bitmap.PixelFormat != PixelFormat.Format32bppArgb)
		{
			return false;
		}
		// No rings: nothing is drawn and the bitmap is never locked.
		if (rings.Count < 1)
		{
			return true;
		}
		byte* scan0 = LockBitmap(bitmap);
		int colorCount = colors.Count;
		float colorScale = (float)((float)(colorCount - 1) / ((double)MaxValue - (double)MinValue));
		float radiusSquared = (float)Radius * (float)Radius;
		for (int y = -Radius; y <= Radius; y++)
		{
			int ySquared = y * y;
			for (int x = -Radius; x <= Radius; x++)
			{
				int distanceSquared = x * x + ySquared;
				if (distanceSquared == 0 || (float)distanceSquared > radiusSquared)
				{
					continue;
				}
				float distance = (float)Math.Sqrt(distanceSquared);
				float angle = (float)Math.Acos((double)x / (double)distance);
				distance = (float)((double)distance / (double)Radius);
				// Rows grow downward, so pixels below the centre take 2π minus the arccosine,
				// making the angle run counterclockwise on screen from the right.
				if (0 < y)
				{
					angle = (float)(6.28318530717958 - angle);
				}
				// The innermost 1/(n+1) of the radius is black and each ring gets an equal band;
				// with 3 rings, d < 0.25 is black, 0.25–0.5 ring 0, 0.5–0.75 ring 1, and d = 1
				// gives 3, clamped to ring 2 below.
				float ringPosition = (float)((double)(rings.Count + 1) * (double)distance - 1.0);
				byte* pixel = scan0 + BytesPerPixel * (x + Center.X) + LockedData.Stride * (y + Center.Y);
				if (ringPosition < 0f)
				{
					WritePixel(pixel, Color.Black);
				}
				else
				{
					int ringIndex = (int)ringPosition;
					if (ringIndex >= rings.Count)
					{
						ringIndex = rings.Count - 1;
					}
					// A ring with no values is painted emptyColor, since SampleAngular needs at
					// least one value.
					if (rings[ringIndex].Count == 0)
					{
						WritePixel(pixel, emptyColor);
					}
					else
					{
						float value = SampleAngular(angle, rings[ringIndex]);
						int colorIndex = (int)(((double)value - (double)MinValue) * colorScale + 0.5);
						if (colorIndex < 0)
						{
							colorIndex = 0;
						}
						else if (colorIndex > colorCount - 1)
						{
							colorIndex = colorCount - 1;
						}
						WritePixel(pixel, colors[colorIndex]);
					}
				}
			}
		}
		if (Region.Width > 1 && Region.Height > 1 && 0 <= Region.Left && Region.Right < ImageWidth)
		{
			PaintSectors(colors, scan0, frameColor);
		}
		bitmap.UnlockBits(LockedData);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool RenderToBitmap(System.Collections.Generic.List<Color> colors, Bitmap bitmap, Color frameColor)
	{
		if (bitmap.PixelFormat != PixelFormat.Format24bppRgb && bitmap.PixelFormat != PixelFormat.Format32bppArgb)
		{
			return false;
		}
		byte* scan0 = LockBitmap(bitmap);
		PaintSectors(colors, scan0, frameColor);
		bitmap.UnlockBits(LockedData);
		return true;
	}

	protected unsafe void PaintSectors(System.Collections.Generic.List<Color> colors, byte* scan0, Color frameColor)
	{
		if (scan0 == null)
		{
			return;
		}
		int colorCount = colors.Count;
		// Whole ticks across the range, truncated: 0..100 with Step 10 gives 10, so the loop draws
		// 11 marks including both ends.
		int tickCount = (int)(((double)MaxValue - (double)MinValue) / Step);
		if (Region.Width <= 1 || Region.Height <= 1)
		{
			return;
		}
		int left = Math.Max(Region.Left, 0);
		int right = Math.Min(Region.Right - 1, ImageWidth - 1);
		int top = Math.Max(Region.Top, 0);
		int bottom = Math.Min(Region.Bottom - 1, ImageHeight - 1);
		float height = bottom - top;
		float colorScale = (float)((double)(float)(colorCount - 1) / (double)height);
		int rowStep = 0;
		for (int row = top; row <= bottom; row++, rowStep++)
		{
			// Colours run from the last entry at the top row down to index 0 at the bottom; with
			// 11 colours and height 100, row step 35 gives 11 − 3 − 1 = 7.
			int colorIndex = colorCount - (int)((double)rowStep * (double)colorScale) - 1;
			byte* rowStart = scan0 + LockedData.Stride * row;
			for (int column = left; column <= right; column++)
			{
				Color color = colors[colorIndex];
				if (UseSectorColors && color.A != byte.MaxValue)
				{
					Color background;
					// Checkerboard of 4×4-pixel cells keyed to absolute image coordinates, so the
					// pattern stays aligned wherever the region is placed.
					int rowPhase = row % 8;
					if ((rowPhase < 4 && column % 8 < 4) || (4 <= rowPhase && 4 <= column % 8))
					{
						background = SectorColorA;
					}
					else
					{
						background = SectorColorB;
					}
					float alpha = (float)(color.A / 255d);
					double inverseAlpha = 1d - alpha;
					color = Color.FromArgb((int)(color.R * (double)alpha + background.R * inverseAlpha), (int)(color.G * (double)alpha + background.G * inverseAlpha), (int)(color.B * (double)alpha + background.B * inverseAlpha));
				}
				WritePixel(rowStart + BytesPerPixel * column, color);
			}
		}
		byte* topRow = scan0 + LockedData.Stride * top;
		for (int column = left; column <= right; column++)
		{
			WritePixel(topRow + BytesPerPixel * column, frameColor);
		}
		byte* bottomRow = scan0 + LockedData.Stride * bottom;
		for (int column = left; column <= right; column++)
		{
			WritePixel(bottomRow + BytesPerPixel * column, frameColor);
		}
		for (int row = top; row <= bottom; row++)
		{
			WritePixel(scan0 + LockedData.Stride * row + left * BytesPerPixel, frameColor);
			WritePixel(scan0 + LockedData.Stride * row + right * BytesPerPixel, frameColor);
		}
		// Rows between ticks, with Step converted from value units to pixels: Step 10 over 0..100
		// with height 200 gives 20, measured up from the bottom row.
		float tickSpacing = (float)((double)Step * (double)height / ((double)MaxValue - (double)MinValue));
		for (int tick = 0; tick <= tickCount; tick++)
		{
			byte* tickRow = scan0 + LockedData.Stride * (bottom - (int)((double)tick * (double)tickSpacing));
			// Ticks extend three pixels to the left of the frame, clipped at the image's left
			// edge.
			for (int column = Math.Max(left - 3, 0); column <= left; column++)
			{
				WritePixel(tickRow + BytesPerPixel * column, frameColor);
			}
		}
	}

	/// <summary>
	/// Bytes go in blue, green, red, alpha order, the in-memory layout of the GDI+ 24- and 32-bit
	/// formats.
	/// </summary>
	protected unsafe void WriteArgbComponents(byte* pixel, int alpha, int red, int green, int blue)
	{
		pixel[0] = (byte)blue;
		pixel[1] = (byte)green;
		pixel[2] = (byte)red;
		pixel[3] = (byte)alpha;
	}

	protected unsafe void WriteRgbComponents(byte* pixel, int red, int green, int blue)
	{
		pixel[0] = (byte)blue;
		pixel[1] = (byte)green;
		pixel[2] = (byte)red;
	}

	/// <summary>
	/// For 32-bit output alpha is forced to 255, so every written pixel is opaque; other
	/// BytesPerPixel values write nothing.
	/// </summary>
	protected unsafe void WritePixel(byte* pixel, Color color)
	{
		switch (BytesPerPixel)
		{
		case 3:
			pixel[0] = color.B;
			pixel[1] = color.G;
			pixel[2] = color.R;
			break;
		case 4:
			pixel[0] = color.B;
			pixel[1] = color.G;
			pixel[2] = color.R;
			pixel[3] = byte.MaxValue;
			break;
		}
	}

	protected unsafe Color ReadPixel(byte* pixel)
	{
		switch (BytesPerPixel)
		{
		case 3:
			return Color.FromArgb(pixel[2], pixel[1], pixel[0]);
		case 4:
			return Color.FromArgb(pixel[3], pixel[2], pixel[1], pixel[0]);
		default:
			return Color.Transparent;
		}
	}

	/// <summary>
	/// Interpolates between adjacent rings by relative radius in [0, 1], each ring sampled by
	/// angle; with 3 rings and position 0.6, scaled is 1.2 and the result is 0.8 × ring 1 + 0.2 ×
	/// ring 2.
	/// </summary>
	protected float SampleInterpolated(float position, float angle, System.Collections.Generic.List<System.Collections.Generic.List<float>> rings)
	{
		int ringCount = rings.Count;
		if (UseTrimmedRange)
		{
			if (position < 0.25f)
			{
				return 0f;
			}
			// Maps 0.25..1 onto 0..1, e.g. 0.625 becomes 0.5.
			position = (float)((position - 0.25) * 4d / 3d);
		}
		float scaledPosition = (float)((double)(float)(ringCount - 1) * (double)position);
		int lower = (int)scaledPosition;
		int upper = lower + 1;
		float weight = (float)((double)(float)upper - (double)scaledPosition);
		float lowerValue = SampleAngular(angle, rings[lower]);
		// At position 1 upper passes the last ring, so the last ring's value is returned alone.
		if (upper >= ringCount)
		{
			return lowerValue;
		}
		float upperValue = SampleAngular(angle, rings[upper]);
		return (float)((1d - weight) * upperValue + (double)lowerValue * (double)weight);
	}

	/// <summary>
	/// Value k sits at angle k·2π/n and neighbours are interpolated linearly, wrapping from the
	/// last back to values[0]; with 4 values at angle 1.0, position ≈ 0.64 gives about 0.36 × v0 +
	/// 0.64 × v1.
	/// </summary>
	protected float SampleAngular(float angle, System.Collections.Generic.List<float> values)
	{
		float position = (float)((double)angle / (double)(float)(6.28318530717958 / values.Count));
		int lower = (int)position;
		int upper = lower + 1;
		float weight = (float)((double)(float)upper - (double)position);
		float lowerValue = values[lower];
		float upperValue = (upper >= values.Count) ? values[0] : values[upper];
		return (float)((1d - weight) * upperValue + (double)lowerValue * (double)weight);
	}

	/// <summary>
	/// Fixed 17-segment layout numbered like GetAhaSegmentIndex with 17 values; unlike it, a radius
	/// of 1 gives ring 4 and falls into the outer sectors 1–6.
	/// </summary>
	protected int GetSegmentNumber(float radius, float angle)
	{
		int ring = (int)(radius * 4d);
		if (ring == 0)
		{
			return 17;
		}
		if (ring == 1)
		{
			switch ((int)(angle / 1.5707963705062866 + 0.5))
			{
			case 1:
				return 13;
			case 2:
				return 14;
			case 3:
				return 15;
			default:
				return 16;
			}
		}
		int sector = (int)(angle / 1.0471975803375244);
		if (ring == 2)
		{
			switch (sector)
			{
			case 0:
				return 12;
			case 1:
				return 7;
			case 2:
				return 8;
			case 3:
				return 9;
			case 4:
				return 10;
			default:
				return 11;
			}
		}
		switch (sector)
		{
		case 0:
			return 6;
		case 1:
			return 1;
		case 2:
			return 2;
		case 3:
			return 3;
		case 4:
			return 4;
		default:
			return 5;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	protected bool IsSupportedFormat(Bitmap bitmap)
	{
		if (bitmap.PixelFormat != PixelFormat.Format24bppRgb)
		{
			return bitmap.PixelFormat == PixelFormat.Format32bppArgb;
		}
		return true;
	}

	/// <summary>
	/// The format is not checked here, and an unsupported one keeps 3 bytes per pixel; LockedData
	/// is overwritten, so only one lock per instance can be open at a time.
	/// </summary>
	protected unsafe byte* LockBitmap(Bitmap bitmap)
	{
		ImageWidth = bitmap.Width;
		ImageHeight = bitmap.Height;
		BytesPerPixel = 3;
		PixelFormat pixelFormat = bitmap.PixelFormat;
		if (pixelFormat != PixelFormat.Format24bppRgb)
		{
			if (pixelFormat == PixelFormat.Format32bppArgb)
			{
				BytesPerPixel = 4;
			}
		}
		else
		{
			BytesPerPixel = 3;
		}
		Rectangle rect = new Rectangle(0, 0, ImageWidth, ImageHeight);
		LockedData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
		return (byte*)(void*)LockedData.Scan0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	protected bool IsEmpty(System.Collections.Generic.List<System.Collections.Generic.List<float>> rings)
	{
		return rings.Count < 1;
	}
}
