// Stand-in for the native fitting engine that the ColorMapping module was linked with (EngineHandle
// and the API_* calls of its worker). Each engine is a MathNet.Numerics Levenberg-Marquardt
// minimizer; a handle is a small number naming it. Compiled into 008_ColorMapping.
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Optimization;

internal struct EngineHandle
{
}

internal partial class Module1
{
	private static readonly Dictionary<uint, LevenbergMarquardtMinimizer> Engines = new Dictionary<uint, LevenbergMarquardtMinimizer>();

	private static uint lastEngine;

	internal static uint API_Create()
	{
		lock (Engines)
		{
			Engines[++lastEngine] = new LevenbergMarquardtMinimizer(maximumIterations: 200);
			return lastEngine;
		}
	}

	/// <summary>
	/// Fits the model of the analysis type to (time, signal) and returns the residual sum of squares,
	/// or NaN when the fit fails. fit receives {A, B, T}: T1 types A - B·exp(-t/T), T2 types
	/// A·exp(-t/T) + B (B stays 0 for T2_NONE).
	/// </summary>
	internal static unsafe double API_Fit(uint engine, AnalysisType analysisType, double* time, double* signal, int elements, double* fit)
	{
		LevenbergMarquardtMinimizer minimizer;
		lock (Engines)
		{
			minimizer = Engines[engine];
		}
		Vector<double> x = Vector<double>.Build.Dense(elements, i => time[i]);
		Vector<double> y = Vector<double>.Build.Dense(elements, i => signal[i]);
		double first = y[0], last = y[elements - 1], range = x[elements - 1] - x[0];
		bool isT2 = analysisType == AnalysisType.T2_NONE || analysisType == AnalysisType.T2_OFFSET;
		Vector<double> guess;
		Func<Vector<double>, double, double> model;
		if (isT2)
		{
			double decay = (0 < last && last < first) ? range / Math.Log(first / last) : x[elements - 1];
			guess = Vector<double>.Build.Dense(new[] { first * Math.Exp(x[0] / decay), 0, decay });
			model = (p, t) => signal_T2(p[0], p[1], p[2], t);
		}
		else
		{
			// The null point lies near the smallest |signal|, at T1*·ln 2 when B = 2A.
			int nearestZero = 0;
			for (int i = 1; i < elements; i++)
			{
				if (Math.Abs(y[i]) < Math.Abs(y[nearestZero]))
				{
					nearestZero = i;
				}
			}
			double recovery = (0 < x[nearestZero]) ? x[nearestZero] / Math.Log(2) : range / 3;
			guess = Vector<double>.Build.Dense(new[] { last, (last - first > 0) ? last - first : 2 * last, recovery });
			model = (p, t) => signal_T1_LL(p[0], p[1], p[2], t);
		}
		List<bool> isFixed = new List<bool> { false, analysisType == AnalysisType.T2_NONE, false };
		try
		{
			NonlinearMinimizationResult result = minimizer.FindMinimum(ObjectiveFunction.NonlinearModel(model, x, y), guess, isFixed: isFixed);
			for (int i = 0; i < 3; i++)
			{
				fit[i] = result.MinimizingPoint[i];
			}
			return result.ModelInfoAtMinimum.Value;
		}
		catch (Exception)
		{
			return double.NaN;
		}
	}

	internal static void API_Release(uint engine)
	{
		lock (Engines)
		{
			Engines.Remove(engine);
		}
	}
}
