// Example for part 004: renders a polar map and the three segment-model bull's-eyes, each with its
// colour legend, from made-up values into PNG files (first argument: output folder).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

static class Program
{
	static List<Color> Palette()
	{
		// 101 colours from blue (value 0) through green to red (value 100).
		var colors = new List<Color>();
		for (int i = 0; i <= 100; i++)
		{
			double t = i / 100.0;
			colors.Add(Color.FromArgb((int)(255 * Math.Max(0, 2 * t - 1)), (int)(255 * (1 - Math.Abs(2 * t - 1))), (int)(255 * Math.Max(0, 1 - 2 * t))));
		}
		return colors;
	}

	static int Main(string[] args)
	{
		string dir = args.Length > 0 ? args[0] : ".";
		Directory.CreateDirectory(dir);
		List<Color> palette = Palette();

		var polar = new PolarMapRenderer();
		polar.SetCenterAndRadius(new Point(130, 130), 120);
		polar.SetRegion(new Rectangle(270, 30, 20, 200));
		var rings = new List<List<float>>();
		for (int ring = 0; ring < 4; ring++)
		{
			var samples = new List<float>();
			for (int k = 0; k < 36; k++)
				samples.Add((float)(50 + 40 * Math.Sin(k * Math.PI / 18) * (ring + 1) / 4));
			rings.Add(samples);
		}
		using (var bitmap = new Bitmap(301, 261, PixelFormat.Format24bppRgb))
		{
			Console.WriteLine("polar map: " + polar.FillPolarMap(palette, bitmap, rings, Color.Gray, Color.White));
			bitmap.Save(Path.Combine(dir, "polar.png"), ImageFormat.Png);
		}

		var models = new[] { (AhaSegmentRenderer.SegmentModel.AHATemplate, 17), (AhaSegmentRenderer.SegmentModel.Segment4, 13), (AhaSegmentRenderer.SegmentModel.Segment6, 19) };
		foreach (var (model, count) in models)
		{
			var renderer = new AhaSegmentRenderer();
			renderer.SetCenterAndRadius(new Point(130, 130), 120);
			renderer.SetRegion(new Rectangle(270, 30, 20, 200));
			// Segment i (1-based) gets the value 100 * (i - 1) / (count - 1); the centre gets 100.
			var values = new List<float>();
			for (int i = 0; i < count; i++)
				values.Add(100f * i / (count - 1));
			using (var bitmap = new Bitmap(301, 261, PixelFormat.Format32bppArgb))
			{
				Console.WriteLine(model + " (" + count + " values): " + renderer.RenderSegmentModel(palette, bitmap, model, values, Color.White));
				bitmap.Save(Path.Combine(dir, model + ".png"), ImageFormat.Png);
			}
		}
		Console.WriteLine("written to " + Path.GetFullPath(dir));
		return 0;
	}
}
