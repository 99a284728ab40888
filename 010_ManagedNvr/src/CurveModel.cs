/*
 * Managed owner of one 48-byte native curve object, which the constructor creates and Dispose
 * releases. Every constructor has the same shape: obtain the block, initialize it with the next id
 * and the given or default parameters, and free the block in the finally clause if initialization
 * threw before the flag was set. Evaluate and GetValue forward to the native object through
 * nativeHandle, so they must be called before Dispose clears it.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ExceptionServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

public class CurveModel : IDisposable
{
	public enum Flags
	{
		kInside = 0,
		kOutside = 1
	}

	internal unsafe CurveModelHandle* nativeHandle;

	/// <summary>
	/// Shared by all instances and incremented once per successful allocation, so the first curve
	/// gets id 1 and the second gets 2. A null allocation uses up no id.
	/// </summary>
	internal static int nextId = 1;

	internal static int defaultOrder = 1;

	internal static int defaultDegree = 14;

	public unsafe CurveModel(double value1, double value2, double value3, double value4, double value5, double value6, Flags flags)
	{
		// If the allocation returns null, no initialization runs and nativeHandle is left null
		// rather than an exception being thrown.
		CurveModelHandle* value = (CurveModelHandle*)Module1.aao((uint)48);
		bool flag = false;
		CurveModelHandle* ptr;
		try
		{
			if (value != null)
			{
				int num = nextId;
				nextId++;
				ptr = Module1.a(value, num, value1, value2, value3, value4, value5, value6, (int)flags);
			}
			else
			{
				ptr = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.a((void*)value, 48u);
			}
		}
		nativeHandle = ptr;
	}

	public unsafe CurveModel(double value1, double value2, double value3, double value4, double value5, double value6)
	{
		CurveModelHandle* value = (CurveModelHandle*)Module1.aao((uint)48);
		bool flag = false;
		CurveModelHandle* ptr;
		try
		{
			if (value != null)
			{
				int num = nextId;
				nextId++;
				ptr = Module1.a(value, num, value1, value2, value3, value4, value5, value6, 0);
			}
			else
			{
				ptr = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.a((void*)value, 48u);
			}
		}
		nativeHandle = ptr;
	}

	public unsafe CurveModel(double value1, double value2, double value3, double value4, double value5)
	{
		CurveModelHandle* value = (CurveModelHandle*)Module1.aao((uint)48);
		bool flag = false;
		CurveModelHandle* ptr;
		try
		{
			if (value != null)
			{
				int num = nextId;
				nextId++;
				ptr = Module1.a(value, num, value1, value2, value3, value4, value5, 0.0, 0);
			}
			else
			{
				ptr = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.a((void*)value, 48u);
			}
		}
		nativeHandle = ptr;
	}

	/// <summary>
	/// Fills the missing parameters with 10.0 and 0.0 and the flag with kInside (0). The
	/// five-argument overload adds 0.0 and kInside; the six-argument overload adds only kInside.
	/// </summary>
	public unsafe CurveModel(double value1, double value2, double value3, double value4)
	{
		CurveModelHandle* value = (CurveModelHandle*)Module1.aao((uint)48);
		bool flag = false;
		CurveModelHandle* ptr;
		try
		{
			if (value != null)
			{
				int num = nextId;
				nextId++;
				ptr = Module1.a(value, num, value1, value2, value3, value4, 10.0, 0.0, 0);
			}
			else
			{
				ptr = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.a((void*)value, 48u);
			}
		}
		nativeHandle = ptr;
	}

	/// <summary>
	/// Default curve parameters are 0, 0, 1, 5, 10 and 0, with kInside.
	/// </summary>
	public unsafe CurveModel()
	{
		CurveModelHandle* value = (CurveModelHandle*)Module1.aao((uint)48);
		bool flag = false;
		CurveModelHandle* ptr;
		try
		{
			if (value != null)
			{
				int num = nextId;
				nextId++;
				ptr = Module1.a(value, num, 0.0, 0.0, 1.0, 5.0, 10.0, 0.0, 0);
			}
			else
			{
				ptr = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				Module1.a((void*)value, 48u);
			}
		}
		nativeHandle = ptr;
	}

	private void Destroy()
	{
		FreeNative();
	}

	/// <summary>
	/// Hands the pointer back together with its 48-byte size, then sets nativeHandle to null.
	/// </summary>
	private unsafe void FreeNative()
	{
		Module1.a((void*)nativeHandle, 48u);
		nativeHandle = null;
	}

	public unsafe int Evaluate(double value1, double value2, double value3, double value4)
	{
		return Module1.a(nativeHandle, value1, value2, value3, value4);
	}

	public unsafe int Evaluate(double x)
	{
		return Module1.a(nativeHandle, x);
	}

	public unsafe float GetValue()
	{
		return Module1.a(nativeHandle);
	}

	/// <summary>
	/// Both branches end in FreeNative, so the native block is released whatever the disposing flag
	/// says.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose3([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			Destroy();
		}
		else
		{
			FreeNative();
		}
	}

	public void Dispose()
	{
		Dispose3(true);
		GC.SuppressFinalize(this);
	}
}
