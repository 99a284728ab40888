/*
 * Checks the mapping fits against synthetic per-pixel curves with known parameters. The T1 curves
 * are inversion-recovery curves, either as magnitudes or with signs kept; the T2 curves are echo
 * decays with an optional offset. Each test builds a MappingInput, runs
 * ColorMappingContext.Analysis into a MappingResult and compares each pixel within 1 percent.
 * Other tests cover the static model formulas, cancelling through the Progress callback, and the
 * noise threshold with its override bit.
 */
using System;
using System.Linq;
using DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping;
using Xunit;

public class ColorMappingTests
{
	static readonly double[] InversionTimes = { 100, 180, 260, 1000, 1080, 1900, 2800, 3700 };
	static readonly double[] EchoTimes = { 10, 20, 30, 40, 50, 60, 70, 80 };

	/// <summary>
	/// Pixel 0 gets 400 and pixel 149 gets 1890.
	/// </summary>
	static double KnownT1(int pixel) => 400 + 10 * pixel;

	// S = A - B·exp(-t/T1*) with A = 500, T1* = 0.7·T1, so B = A + A/0.7.
	static MappingInput T1Input(int pixels, AnalysisType type, Algorithm algorithm, ImageMode mode)
	{
		var input = new MappingInput { Time = InversionTimes, Series = new double[pixels][], M0Length = pixels, ImageMode = mode, AnalysisType = type, Algorithm = algorithm, NoiseThreshold = 5 };
		for (int i = 0; i < pixels; i++)
		{
			// Pixel 0: T1 = 400, T1* = 280 and B ≈ 1214.29. At t = 100 the signal is S = 500 −
			// 1214.29·e^(−0.357) ≈ −349.6, which Magnitude mode stores as 349.6.
			double t1Star = 0.7 * KnownT1(i), a = 500, b = a + a / 0.7;
			input.Series[i] = InversionTimes.Select(t => a - b * Math.Exp(-t / t1Star)).Select(s => mode == ImageMode.Magnitude ? Math.Abs(s) : s).ToArray();
		}
		return input;
	}

	static MappingInput T2Input(int pixels, AnalysisType type, double offset)
	{
		var input = new MappingInput { Time = EchoTimes, Series = new double[pixels][], M0Length = pixels, ImageMode = ImageMode.Magnitude, AnalysisType = type, Algorithm = Algorithm.LevenbergMarquardt, NoiseThreshold = 5 };
		for (int i = 0; i < pixels; i++)
		{
			// T2 cycles through 30..99, so pixel 75 gets 35.
			double t2 = 30 + i % 70;
			input.Series[i] = EchoTimes.Select(t => 800 * Math.Exp(-t / t2) + offset).ToArray();
		}
		return input;
	}

	// Magnitude MOLLI (signs restored over the whole early range), Look-Locker (range narrowed
	// around the minimum) and phase-sensitive data (signs kept).
	[Theory]
	[InlineData(AnalysisType.T1_MOLLI, Algorithm.LevenbergMarquardt, ImageMode.Magnitude)]
	[InlineData(AnalysisType.T1_LL, Algorithm.LevenbergMarquardt, ImageMode.Magnitude)]
	[InlineData(AnalysisType.T1_MOLLI, Algorithm.LevenbergMarquardtHS2, ImageMode.PhaseSensitive)]
	public void Analysis_T1_GivesKnownT1AndNullTime(AnalysisType type, Algorithm algorithm, ImageMode mode)
	{
		var result = new MappingResult();
		int reports = 0;
		var context = new ColorMappingContext { Progress = (done, total) => reports++ };
		Assert.True(context.Analysis(T1Input(150, type, algorithm, mode), result));
		// 150 pixels are expected to produce exactly 20 progress calls.
		Assert.Equal(20, reports);
		float[] t1 = ColorMappingContext.GetT1_T1LL(result);
		float[] tn = ColorMappingContext.GetTn_T1LL(result);
		for (int i = 0; i < 150; i++)
		{
			Assert.InRange(t1[i], KnownT1(i) * 0.99, KnownT1(i) * 1.01);
			// Null time: T1*·ln(B/A) = 0.7·T1·ln(1 + 1/0.7).
			double nullTime = 0.7 * KnownT1(i) * Math.Log(1 + 1 / 0.7);
			// For pixel 0: 280 · ln 2.4286 ≈ 248.4.
			Assert.InRange(tn[i], nullTime * 0.99, nullTime * 1.01);
		}
	}

	[Theory]
	[InlineData(AnalysisType.T2_NONE, 0)]
	[InlineData(AnalysisType.T2_OFFSET, 40)]
	public void Analysis_T2_GivesKnownT2AndOffset(AnalysisType type, double offset)
	{
		var result = new MappingResult();
		new ColorMappingContext().Analysis(T2Input(120, type, offset), result);
		for (int i = 0; i < 120; i++)
		{
			Assert.InRange(result.T2[i], (30 + i % 70) * 0.99, (30 + i % 70) * 1.01);
			// M0s holds the fitted offset, which should be 0 or 40.
			Assert.InRange(result.M0s[i], offset - 0.5, offset + 0.5);
		}
	}

	[Fact]
	public void ModelFormulas_GiveKnownNumbers()
	{
		var result = new MappingResult();
		result.Initialize(1, 1);
		result.M0[0] = 2;
		result.M0s[0] = 1;
		result.T1s[0] = 500;
		// With A = M0s = 1 and B = M0 + M0s = 3, the expected numbers fit T1 = T1*·(B/A − 1) =
		// 1000 and Tn = T1*·ln(B/A) = 500·ln 3.
		Assert.Equal(1000f, ColorMappingContext.GetT1_T1LL(result)[0], 3);
		Assert.Equal(500 * Math.Log(3), ColorMappingContext.GetTn_T1LL(result)[0], 3);
		float[] t1Curve = ColorMappingContext.GetSI_T1LL(new float[] { 0, 500 }, 1, 3, 500);
		// At t = 0 the curve is 1 − 3 = −2; at t = T1* = 500 it is 1 − 3/e.
		Assert.Equal(-2f, t1Curve[0], 5);
		Assert.Equal(1 - 3 / Math.E, t1Curve[1], 5);
		float[] t2Curve = ColorMappingContext.GetSI_T2(new float[] { 0, 50 }, 100, 10, 50);
		// The T2 curve is 100·e^(−t/50) + 10, giving 110 at t = 0.
		Assert.Equal(110f, t2Curve[0], 4);
		Assert.Equal(100 / Math.E + 10, t2Curve[1], 4);
	}

	[Fact]
	public void Cancel_StopsTheRemainingPixels_AndTheNextAnalysisRunsAgain()
	{
		var input = T2Input(50000, AnalysisType.T2_NONE, 0);
		var context = new ColorMappingContext();
		// The first progress report cancels the run. Analysis still returns true, but pixels it
		// never reached stay 0.
		context.Progress = (done, total) => context.Cancel();
		var cancelled = new MappingResult();
		Assert.True(context.Analysis(input, cancelled));
		Assert.Contains(0f, cancelled.T2);

		// With the callback cleared, the same context fits every pixel, so a cancel does not carry
		// over to the next Analysis.
		context.Progress = null;
		var full = new MappingResult();
		context.Analysis(input, full);
		Assert.DoesNotContain(0f, full.T2);
	}

	[Fact]
	public void NoisePixel_IsSkipped_UnlessTheNoiseCheckIsOff()
	{
		var input = T2Input(3, AnalysisType.T2_NONE, 0);
		// This pixel peaks at 4·e^(−0.2) ≈ 3.27, below the NoiseThreshold of 5, so it is skipped.
		input.Series[1] = EchoTimes.Select(t => 4 * Math.Exp(-t / 50)).ToArray();
		var result = new MappingResult();
		new ColorMappingContext().Analysis(input, result);
		Assert.Equal(0f, result.T2[1]);
		Assert.NotEqual(0f, result.T2[2]);

		// Setting the option bit inside Algorithm turns the noise check off.
		input.Algorithm = (Algorithm)((int)Algorithm.LevenbergMarquardt | (int)AlgorithmOption.IgnoreNoiseCheck);
		new ColorMappingContext().Analysis(input, result);
		// The same result object is reused, and pixel 1 is now fitted to its true T2 of 50.
		Assert.InRange(result.T2[1], 49.5, 50.5);
	}
}
