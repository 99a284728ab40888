/*
 * Runs the polar-map and segment-model renderers on real GDI+ bitmaps and checks single pixels
 * against a 17-colour palette, so that with range 0..16 a value v shows as Palette[v]. Each test
 * sets up the renderer through its setters (range, step, centre and radius, legend region) before
 * its one render call. It then reads pixels at chosen distances from the centre to hit a given
 * ring or segment, and pixels inside the legend region. The bad-input test expects the render call
 * to return false for wrong value counts and an unsupported pixel format.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Xunit;

public class RendererTests
{
	// 17 distinct colours; with the range 0..16 the value v is painted in colour v.
	static readonly List<Color> Palette = Enumerable.Range(0, 17).Select(i => Color.FromArgb(10 * i, 255 - 10 * i, (37 * i) % 256)).ToList();

	static void AssertColor(Color expected, Color actual)
	{
		// The expected colour is forced to alpha 255, so the check compares red, green and blue
		// against an opaque pixel; a 24-bit bitmap has no alpha and reports every pixel as opaque.
		Assert.Equal(expected.ToArgb() | unchecked((int)0xFF000000), actual.ToArgb());
	}

	// Width 301: a 24-bit row (903 bytes) is padded to 904, so rows must be addressed by stride.
	[Theory]
	[InlineData(PixelFormat.Format24bppRgb)]
	[InlineData(PixelFormat.Format32bppArgb)]
	public void FillPolarMap_PaintsRingsCentreBandAndLegend(PixelFormat format)
	{
		var renderer = new PolarMapRenderer();
		renderer.SetRange(0, 16);
		renderer.SetStep(4);
		renderer.SetCenterAndRadius(new Point(120, 120), 90);
		renderer.SetRegion(new Rectangle(250, 20, 20, 200));
		// Two rings of eight values each, the inner all 5 and the outer all 11, so a pixel
		// anywhere in a ring is expected in that value's colour whatever its angle.
		var rings = new List<List<float>> { Enumerable.Repeat(5f, 8).ToList(), Enumerable.Repeat(11f, 8).ToList() };
		using (var bitmap = new Bitmap(301, 241, format))
		{
			Assert.True(renderer.FillPolarMap(Palette, bitmap, rings, Color.Gray, Color.White));
			// With radius 90, (120, 75) lies 45 above the centre in the inner ring and (120, 200)
			// lies 80 below it in the outer ring; (125, 120), 5 right of the centre, is expected
			// black, the centre band.
			AssertColor(Color.Black, bitmap.GetPixel(125, 120));
			AssertColor(Palette[5], bitmap.GetPixel(120, 75));
			AssertColor(Palette[11], bitmap.GetPixel(120, 200));
			// y 25 is near the top of the legend region, which runs from y 20 to 220, and shows
			// the range maximum, 16.
			AssertColor(Palette[16], bitmap.GetPixel(260, 25));
			// x 250 is the legend region's left edge, expected in the last colour passed, White.
			AssertColor(Color.White, bitmap.GetPixel(250, 200));
		}
	}

	[Theory]
	[InlineData(PixelFormat.Format24bppRgb)]
	[InlineData(PixelFormat.Format32bppArgb)]
	public void RenderSegmentModel_Aha17_PaintsEachSegmentInItsValueColour(PixelFormat format)
	{
		var renderer = new AhaSegmentRenderer();
		renderer.SetRange(0, 16);
		// With radius 80, the probes below sit 30, 50 and 70 pixels from the centre, one in each
		// ring, and the apex is probed 3 pixels right of the centre.
		renderer.SetCenterAndRadius(new Point(120, 120), 80);
		renderer.SetRegion(new Rectangle(250, 20, 20, 200));
		// Segment i takes value i - 1; the apex (segment 17) takes 16.
		var values = Enumerable.Range(0, 17).Select(i => (float)i).ToList();
		using (var bitmap = new Bitmap(301, 241, format))
		{
			Assert.True(renderer.RenderSegmentModel(Palette, bitmap, AhaSegmentRenderer.SegmentModel.AHATemplate, values, Color.White));
			AssertColor(Palette[16], bitmap.GetPixel(123, 120));   // apex
			AssertColor(Palette[12], bitmap.GetPixel(120, 90));    // segment 13, inner ring, top
			AssertColor(Palette[6], bitmap.GetPixel(120, 70));     // segment 7, mid ring, top
			AssertColor(Palette[0], bitmap.GetPixel(120, 50));     // segment 1, outer ring, top
			AssertColor(Palette[3], bitmap.GetPixel(120, 190));    // segment 4, outer ring, bottom
			AssertColor(Palette[16], bitmap.GetPixel(260, 25));    // legend top
		}
	}

	[Theory]
	[InlineData(AhaSegmentRenderer.SegmentModel.Segment4, 13)]
	[InlineData(AhaSegmentRenderer.SegmentModel.Segment6, 19)]
	public void RenderSegmentModel_RingModels_PaintApexAndFirstSegment(AhaSegmentRenderer.SegmentModel model, int count)
	{
		var renderer = new AhaSegmentRenderer();
		renderer.SetRange(0, 16);
		renderer.SetCenterAndRadius(new Point(100, 100), 80);
		// The first segment (outer ring, top) takes 0, the apex (the last segment) 16.
		var values = Enumerable.Range(0, count).Select(i => i == count - 1 ? 16f : 0f).ToList();
		using (var bitmap = new Bitmap(200, 200, PixelFormat.Format32bppArgb))
		{
			Assert.True(renderer.RenderSegmentModel(Palette, bitmap, model, values, Color.White));
			// (103, 100) is 3 right of the centre, in the apex; (100, 30) is 70 above it, in the
			// outer ring's top segment.
			AssertColor(Palette[16], bitmap.GetPixel(103, 100));
			AssertColor(Palette[0], bitmap.GetPixel(100, 30));
		}
	}

	// A legend at the left edge: its ticks stop at the edge and leave the row above alone.
	[Fact]
	public void RenderToBitmap_LegendAtTheLeftEdge()
	{
		var renderer = new PolarMapRenderer();
		renderer.SetRange(0, 16);
		renderer.SetStep(4);
		renderer.SetRegion(new Rectangle(0, 10, 20, 50));
		using (var bitmap = new Bitmap(40, 80, PixelFormat.Format32bppArgb))
		{
			Assert.True(renderer.RenderToBitmap(Palette, bitmap, Color.White));
			// (0, 59) is the legend's bottom-left corner: the region starts at y 10 with height
			// 50, so its last row is 59.
			AssertColor(Color.White, bitmap.GetPixel(0, 59));
			// ARGB 0, transparent black, is what a pixel holds when nothing is drawn on it, so the
			// far right of row 58 must stay untouched.
			Assert.Equal(0, bitmap.GetPixel(39, 58).ToArgb());
		}
	}

	[Fact]
	public void RenderSegmentModel_RefusesBadCountsAndFormats()
	{
		var renderer = new AhaSegmentRenderer();
		renderer.SetCenterAndRadius(new Point(50, 50), 40);
		using (var bitmap = new Bitmap(100, 100, PixelFormat.Format32bppArgb))
		using (var gray = new Bitmap(100, 100, PixelFormat.Format16bppRgb565))
		{
			// For each model, one count below and one above the count it takes (17, 13 and 19) are
			// refused.
			foreach (var (model, count) in new[] { (AhaSegmentRenderer.SegmentModel.AHATemplate, 16), (AhaSegmentRenderer.SegmentModel.AHATemplate, 18),
				(AhaSegmentRenderer.SegmentModel.Segment4, 9), (AhaSegmentRenderer.SegmentModel.Segment4, 14), (AhaSegmentRenderer.SegmentModel.Segment6, 13), (AhaSegmentRenderer.SegmentModel.Segment6, 20) })
			{
				Assert.False(renderer.RenderSegmentModel(Palette, bitmap, model, Enumerable.Repeat(1f, count).ToList(), Color.White), model + " " + count);
			}
			// A 16-bit RGB565 bitmap is refused even with the right count of 17.
			Assert.False(renderer.RenderSegmentModel(Palette, gray, AhaSegmentRenderer.SegmentModel.AHATemplate, Enumerable.Repeat(1f, 17).ToList(), Color.White));
			// AHATemplate also takes 23 values.
			Assert.True(renderer.RenderSegmentModel(Palette, bitmap, AhaSegmentRenderer.SegmentModel.AHATemplate, Enumerable.Repeat(1f, 23).ToList(), Color.White));
		}
	}
}
