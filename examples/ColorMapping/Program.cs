// Example for part 008: makes an 8x8 MOLLI series (magnitude) with known T1 and an 8x8 multi-echo
// series with known T2, maps both with ColorMappingContext.Analysis and prints the fitted maps
// next to the known ones.
using System;
using System.Linq;
using DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping;

static class Program
{
	const int Size = 8;

	/// <summary>
	/// Prints Size rows of Size cells, each rounded to whole ms and padded to 5 characters, then
	/// the largest relative error over all pixels; for example, known 300 and fitted 303 gives 1.00
	/// %.
	/// </summary>
	static void PrintMaps(string title, double[] known, float[] fitted)
	{
		Console.WriteLine(title + " (ms): known | fitted");
		for (int row = 0; row < Size; row++)
		{
			var k = Enumerable.Range(row * Size, Size).Select(i => known[i].ToString("0").PadLeft(5));
			var f = Enumerable.Range(row * Size, Size).Select(i => fitted[i].ToString("0").PadLeft(5));
			Console.WriteLine(string.Concat(k) + "  |" + string.Concat(f));
		}
		// The known values start at 300 for T1 and 30 for T2, so this division never divides by
		// zero.
		double worst = Enumerable.Range(0, known.Length).Max(i => Math.Abs(fitted[i] - known[i]) / known[i]);
		Console.WriteLine("largest relative error: " + (100 * worst).ToString("0.00") + " %");
		Console.WriteLine();
	}

	static void Main()
	{
		var context = new ColorMappingContext();
		// The carriage return rewrites the same console line on every call, showing done + 1 out
		// of total.
		context.Progress = (done, total) => Console.Write("\rsegments done: " + (done + 1) + "/" + total + " ");

		// MOLLI: S(TI) = |A - B·exp(-TI/T1*)|, with T1 = T1*·(B - A)/A.
		double[] inversionTimes = { 100, 180, 260, 1000, 1080, 1900, 2800, 3700 };
		double[] knownT1 = new double[Size * Size];
		var t1Input = new MappingInput { Time = inversionTimes, Series = new double[Size * Size][], M0Length = Size * Size, ImageMode = ImageMode.Magnitude, AnalysisType = AnalysisType.T1_MOLLI, Algorithm = Algorithm.LevenbergMarquardt, NoiseThreshold = 5 };
		for (int i = 0; i < knownT1.Length; i++)
		{
			// Known T1 rises linearly over the 64 pixels: 300 + 1500 * i / 63, from 300 at pixel 0
			// to 1800 at pixel 63.
			knownT1[i] = 300 + 1500.0 * i / (knownT1.Length - 1);
			// T1* is 0.6 to 0.8 of T1, set by the column (i % Size): column 0 gives 0.6 and column
			// 7 gives 0.8; A grows by 3 per pixel.
			double a = 400 + 3 * i, t1Star = knownT1[i] * (0.6 + 0.2 * (i % Size) / (Size - 1));
			// B is solved from T1 = T1*·(B - A)/A, so B - A = A·T1/T1*; for pixel 0, T1 = 300, T1*
			// = 180 and A = 400 give B ≈ 1066.7.
			double b = a + a * knownT1[i] / t1Star;
			// The absolute value makes the samples magnitude data, matching ImageMode.Magnitude.
			t1Input.Series[i] = inversionTimes.Select(t => Math.Abs(a - b * Math.Exp(-t / t1Star))).ToArray();
		}
		var t1Result = new MappingResult();
		context.Analysis(t1Input, t1Result);
		Console.WriteLine();
		PrintMaps("T1 (MOLLI)", knownT1, ColorMappingContext.GetT1_T1LL(t1Result));

		// Multi-echo T2 with offset: S(TE) = A·exp(-TE/T2) + B.
		double[] echoTimes = { 10, 20, 30, 40, 50, 60, 70, 80 };
		double[] knownT2 = new double[Size * Size];
		var t2Input = new MappingInput { Time = echoTimes, Series = new double[Size * Size][], M0Length = Size * Size, ImageMode = ImageMode.Magnitude, AnalysisType = AnalysisType.T2_OFFSET, Algorithm = Algorithm.LevenbergMarquardt, NoiseThreshold = 5 };
		for (int i = 0; i < knownT2.Length; i++)
		{
			// Known T2 rises linearly from 30 at pixel 0 to 100 at pixel 63.
			knownT2[i] = 30 + 70.0 * i / (knownT2.Length - 1);
			double t2 = knownT2[i];
			// Every pixel uses amplitude 800 and offset 20, so only T2 changes across the map.
			t2Input.Series[i] = echoTimes.Select(t => 800 * Math.Exp(-t / t2) + 20).ToArray();
		}
		var t2Result = new MappingResult();
		context.Analysis(t2Input, t2Result);
		Console.WriteLine();
		PrintMaps("T2 (with offset)", knownT2, t2Result.T2);
	}
}
