using System;

/// <summary>
/// The relaxation models of the module. Look-Locker / MOLLI / IR recovery:
/// S(t) = A - B·exp(-t/T1*), with A = M0* and B = M0 + M0*, and T1 = T1*·M0/M0*.
/// T2 decay: S(t) = A·exp(-t/T2) + B, where the offset B is 0 without an offset term.
/// </summary>
internal partial class Module1
{
	/// <summary>Look-Locker corrected T1 from the fitted M0, M0* and T1*.</summary>
	internal static double t1(double M0, double M0s, double T1s)
	{
		return T1s * M0 / M0s;
	}

	/// <summary>Null time: where A - B·exp(-t/T1*) crosses zero, T1*·ln(B/A).</summary>
	internal static double tn(double M0, double M0s, double T1s)
	{
		return T1s * Math.Log((M0 + M0s) / M0s);
	}

	internal static double signal_T1_LL(double a, double b, double t1s, double t)
	{
		return a - b * Math.Exp(-t / t1s);
	}

	internal static double signal_T2(double a, double b, double t2, double t)
	{
		return a * Math.Exp(-t / t2) + b;
	}
}
