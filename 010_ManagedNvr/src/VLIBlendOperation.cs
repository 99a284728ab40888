/*
 * Owns a 16-byte native blend operation that each constructor gets from Module1.aao and builds
 * with a Module1.a overload. The forms are no opcode, one opcode, four opcodes, or a color opcode
 * repeated three times plus an alpha opcode. A null allocation leaves Handle null instead of
 * throwing. Dispose and the finalizer both reach ReleaseNative, which passes Handle and its size
 * to Module1.a and then clears it.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

public class VLIBlendOperation : IDisposable
{
	/// <summary>
	/// Values are implicit, from Zero at 0 and One at 15 through A_Plus_B at 16 up to
	/// One_Minus_X8_OneMinusA_Times_OneMinusB at 63. Constructors cast them to nvli.VLIOpcode by
	/// number, so reordering or inserting members changes what the native side receives.
	/// </summary>
	public enum VLIOpcode
	{
		Zero,
		A_And_B,
		A_And_NotB,
		A,
		NotA_And_B,
		B,
		A_Xor_B,
		A_Or_B,
		A_Nor_B,
		A_Equiv_B,
		NotB,
		A_Or_NotB,
		NotA,
		NotA_Or_B,
		A_Nand_B,
		One,
		A_Plus_B,
		A_Plus_OneMinusB,
		OneMinusA_Plus_B,
		OneMinusA_Plus_OneMinusB,
		OneMinusA_Minus_B,
		B_Minus_A,
		A_Minus_B,
		A_Plus_B_Minus_One,
		A_Min_B,
		A_Min_OneMinusB,
		OneMinusA_Min_B,
		OneMinusA_Min_OneMinusB,
		OneMinusA_Max_OneMinusB,
		OneMinusA_Max_B,
		A_Max_OneMinusB,
		A_Max_B,
		A_Times_B,
		A_Times_OneMinusB,
		OneMinusA_Times_B,
		OneMinusA_Times_OneMinusB,
		X2_A_Times_B,
		X2_A_Times_OneMinusB,
		X2_OneMinusA_Times_B,
		X2_OneMinusA_Times_OneMinusB,
		X4_A_Times_B,
		X4_A_Times_OneMinusB,
		X4_OneMinusA_Times_B,
		X4_OneMinusA_Times_OneMinusB,
		X8_A_Times_B,
		X8_A_Times_OneMinusB,
		X8_OneMinusA_Times_B,
		X8_OneMinusA_Times_OneMinusB,
		One_Minus_A_Times_B,
		One_Minus_A_Times_OneMinusB,
		One_Minus_OneMinusA_Times_B,
		One_Minus_OneMinusA_Times_OneMinusB,
		One_Minus_X2_A_Times_B,
		One_Minus_X2_A_Times_OneMinusB,
		One_Minus_X2_OneMinusA_Times_B,
		One_Minus_X2_OneMinusA_Times_OneMinusB,
		One_Minus_X4_A_Times_B,
		One_Minus_X4_A_Times_OneMinusB,
		One_Minus_X4_OneMinusA_Times_B,
		One_Minus_X4_OneMinusA_Times_OneMinusB,
		One_Minus_X8_A_Times_B,
		One_Minus_X8_A_Times_OneMinusB,
		One_Minus_X8_OneMinusA_Times_B,
		One_Minus_X8_OneMinusA_Times_OneMinusB
	}
	internal unsafe NativeClassifierOperation* Handle;
	public unsafe VLIBlendOperation(VLIBlendOperation.VLIOpcode opcode)
	{
		var memory = (NativeClassifierOperation*)Module1.aao(16u);
		var constructed = false;
		try
		{
			if (memory != null)
			{
				this.Handle = Module1.a(memory, (nvli.VLIOpcode)opcode);
				constructed = true;
			}
			else
			{
				this.Handle = null;
				constructed = true;
			}
		}
		finally
		{
			// constructed is set in every branch, so this block runs only when the native
			// constructor threw, passing the block and its size 16 to Module1.a.
			if (!constructed)
			{
				Module1.a(memory, 16u);
			}
		}
	}
	public unsafe VLIBlendOperation(VLIBlendOperation.VLIOpcode first, VLIBlendOperation.VLIOpcode second, VLIBlendOperation.VLIOpcode third, VLIBlendOperation.VLIOpcode fourth)
	{
		var memory = (NativeClassifierOperation*)Module1.aao(16u);
		var constructed = false;
		try
		{
			if (memory != null)
			{
				this.Handle = Module1.a(memory, (nvli.VLIOpcode)first, (nvli.VLIOpcode)second, (nvli.VLIOpcode)third, (nvli.VLIOpcode)fourth);
				constructed = true;
			}
			else
			{
				this.Handle = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.a(memory, 16u);
			}
		}
	}
	public unsafe VLIBlendOperation(VLIBlendOperation.VLIOpcode colorOpcode, VLIBlendOperation.VLIOpcode alphaOpcode)
	{
		var memory = (NativeClassifierOperation*)Module1.aao(16u);
		var constructed = false;
		try
		{
			if (memory != null)
			{
				// colorOpcode fills the first three slots and alphaOpcode the fourth, so
				// (A_Plus_B, One) matches the four-argument form (A_Plus_B, A_Plus_B, A_Plus_B,
				// One).
				this.Handle = Module1.a(memory, (nvli.VLIOpcode)colorOpcode, (nvli.VLIOpcode)colorOpcode, (nvli.VLIOpcode)colorOpcode, (nvli.VLIOpcode)alphaOpcode);
				constructed = true;
			}
			else
			{
				this.Handle = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.a(memory, 16u);
			}
		}
	}
	public unsafe VLIBlendOperation()
	{
		var memory = (NativeClassifierOperation*)Module1.aao(16u);
		var constructed = false;
		try
		{
			if (memory != null)
			{
				this.Handle = Module1.a(memory);
				constructed = true;
			}
			else
			{
				this.Handle = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.a(memory, 16u);
			}
		}
	}
	~VLIBlendOperation()
	{
		this.ReleaseNative();
	}
	private void DisposeManaged()
	{
		this.ReleaseNative();
	}
	private unsafe void ReleaseNative()
	{
		// Handle goes with the size 16, the same size every constructor requests.
		Module1.a(this.Handle, 16u);
		this.Handle = null;
	}
	[HandleProcessCorruptedStateExceptions]
	protected virtual void DisposeCore(bool disposing)
	{
		if (disposing)
		{
			this.DisposeManaged();
		}
		else
		{
			this.ReleaseNative();
		}
	}
	public void Dispose()
	{
		this.DisposeCore(true);
		GC.SuppressFinalize(this);
	}
}
