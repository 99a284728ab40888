/*
 * Colours a 24- or 32-bit bitmap as concentric rings of segments, one value per segment, using the
 * centre, radius, value range and legend settings inherited from PolarMapRenderer.
 * RenderSegmentModel checks the inputs and the value count, then locks the bitmap. It passes the
 * layout's index function to FillSegments, which maps each pixel's polar position to a 1-based
 * segment. The legend bar is painted last, before unlocking.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;


public class AhaSegmentRenderer : PolarMapRenderer
{
	public enum SegmentModel
	{
		AHATemplate,
		Segment4,
		Segment6
	}

	/// <summary>
	/// Maps a value count, a relative radius in (0, 1] and an angle in [0, 2π) to a 1-based segment
	/// number; a result outside 1..valueCount leaves the pixel unpainted.
	/// </summary>
	private delegate int SegmentIndexFunc(int valueCount, float radius, float angle);

	public AhaSegmentRenderer()
		: base()
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe bool RenderSegmentModel(System.Collections.Generic.List<Color> colors, Bitmap bitmap, SegmentModel model, System.Collections.Generic.List<float> values, Color frameColor)
	{
		if (colors != null && bitmap != null && values != null && colors.Count != 0 && values.Count != 0)
		{
			if (!IsSupportedFormat(bitmap))
			{
				return false;
			}
			if (!IsValidValueCount(model, values.Count))
			{
				return false;
			}
			byte* scan0 = LockBitmap(bitmap);
			SegmentIndexFunc segmentIndex = null;
			switch (model)
			{
			case SegmentModel.AHATemplate:
				segmentIndex = GetAhaSegmentIndex;
				break;
			case SegmentModel.Segment4:
				segmentIndex = GetSegment4Index;
				break;
			case SegmentModel.Segment6:
				segmentIndex = GetSegment6Index;
				break;
			}
			bool result = FillSegments(scan0, colors, values, segmentIndex);
			if (Region.Width > 1 && Region.Height > 1 && 0 <= Region.Left && Region.Right < ImageWidth)
			{
				PaintSectors(colors, scan0, frameColor);
			}
			bitmap.UnlockBits(LockedData);
			return result;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private bool IsValidValueCount(SegmentModel model, int count)
	{
		switch (model)
		{
		case SegmentModel.AHATemplate:
			// Valid counts are 17, 23, 29 and so on: five inner values (four quadrants and the
			// centre) plus at least two six-sector rings.
			return count >= 17 && (count - 5) % 6 == 0;
		case SegmentModel.Segment4:
			return count >= 13 && (count - 1) % 4 == 0;
		case SegmentModel.Segment6:
			return count >= 19 && (count - 1) % 6 == 0;
		default:
			return false;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private unsafe bool FillSegments(byte* scan0, System.Collections.Generic.List<Color> colors, System.Collections.Generic.List<float> values, SegmentIndexFunc segmentIndex)
	{
		// Maps MinValue..MaxValue onto colour indices 0..colors.Count-1; e.g. 11 colours over
		// 0..100 gives 0.1, so a value of 47 becomes index (int)(4.7 + 0.5) = 5.
		float colorScale = (float)((double)(float)(colors.Count - 1) / ((double)MaxValue - (double)MinValue));
		float radiusSquared = (float)Radius * (float)Radius;
		for (int y = -Radius; y <= Radius; y++)
		{
			for (int x = -Radius; x <= Radius; x++)
			{
				int pixelX = Center.X + x;
				int pixelY = Center.Y + y;
				if (pixelX < 0 || ImageWidth <= pixelX || pixelY < 0 || ImageHeight <= pixelY)
				{
					continue;
				}
				int distanceSquared = x * x + y * y;
				if (distanceSquared == 0 || radiusSquared < (float)distanceSquared)
				{
					continue;
				}
				float distance = (float)Math.Sqrt(distanceSquared);
				float angle = (float)Math.Acos((double)x / (double)distance);
				if (0 < y)
				{
					// Image rows grow downward, so pixels below the centre get 2π minus the angle;
					// the angle then runs counterclockwise on screen from the rightward direction.
					angle = (float)(6.28318530717958 - angle);
				}
				float relativeRadius = (float)((double)distance / (double)Radius);
				int index = segmentIndex(values.Count, relativeRadius, angle);
				// Segment indices are 1-based: segment i takes values[i - 1], the centre the last value.
				if (index < 1 || values.Count < index)
				{
					continue;
				}
				byte* pixel = scan0 + BytesPerPixel * (x + Center.X) + LockedData.Stride * (y + Center.Y);
				float value = values[index - 1];
				int colorIndex = (int)(((double)value - (double)MinValue) * colorScale + 0.5);
				if (colorIndex < 0)
				{
					colorIndex = 0;
				}
				else if (colors.Count <= colorIndex)
				{
					colorIndex = colors.Count - 1;
				}
				WritePixel(pixel, colors[colorIndex]);
			}
		}
		return true;
	}

	private int GetAhaSegmentIndex(int valueCount, float radius, float angle)
	{
		// With 17 values there are 4 rings: ring 0 is the centre (17), ring 1 the quadrants 13–16,
		// ring 2 sectors 7–12 and ring 3 sectors 1–6; each further six values adds another
		// six-sector ring and shifts the inner numbers up.
		int ringCount = (valueCount - 5) / 6 + 2;
		// At relative radius exactly 1, ring equals ringCount and the result is 0 or less, so
		// FillSegments leaves such rim pixels unpainted.
		int ring = (int)((double)(float)ringCount * (double)radius);
		if (ring == 0)
		{
			return ringCount * 6 - 7;
		}
		if (ring == 1)
		{
			int ringBase = (ringCount - 2) * 6;
			// Quadrants are centred on the axes by rounding, so quadrant 4 (just below the
			// rightward axis) and quadrant 0 map to the same segment.
			int quadrant = (int)(angle / 1.5707963705062866 + 0.5);
			if (quadrant == 0)
			{
				return ringBase + 4;
			}
			return quadrant + ringBase;
		}
		int sectorBase = (ringCount - ring - 1) * 6;
		int sector = (int)(angle / 1.0471975803375244);
		if (sector == 0)
		{
			return sectorBase + 6;
		}
		return sector + sectorBase;
	}

	private int GetSegment4Index(int valueCount, float radius, float angle)
	{
		int ringCount = (valueCount - 1) / 4 + 1;
		int ring = (int)((double)(float)ringCount * (double)radius);
		if (ring == 0)
		{
			return ringCount * 4 - 3;
		}
		int ringBase = (ringCount - ring) * 4 - 4;
		int quadrant = (int)(angle / 1.5707963705062866 + 0.5);
		if (quadrant == 0)
		{
			return ringBase + 4;
		}
		return quadrant + ringBase;
	}

	private int GetSegment6Index(int valueCount, float radius, float angle)
	{
		int ringCount = (valueCount - 1) / 6 + 1;
		// With 19 values: centre 19, then 13–18, 7–12 and 1–6 outward; a rim pixel at radius 1
		// gets an index below 1.
		int ring = (int)((double)(float)ringCount * (double)radius);
		if (ring == 0)
		{
			return ringCount * 6 - 5;
		}
		int ringBase = (ringCount - ring - 1) * 6;
		int sector = (int)(angle / 1.0471975803375244);
		if (sector == 0)
		{
			return ringBase + 6;
		}
		return sector + ringBase;
	}
}
