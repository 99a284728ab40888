/*
 * Owns one 4-byte native object, which the constructor builds and Dispose tears down. The only
 * constructor sets ownsHandle to true, and FreeNative acts only while it is true. FreeNative runs
 * the native teardown, frees the 4 bytes and clears the pointer, so a second Dispose finds null
 * and frees nothing.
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

public class NativeBlock : IDisposable
{
	private unsafe NativeBlockHandle* nativeHandle;

	private bool ownsHandle;

	public unsafe NativeBlock()
	{
		ownsHandle = true;
		NativeBlockHandle* value = (NativeBlockHandle*)Module1.aao((uint)4);
		bool flag = false;
		NativeBlockHandle* ptr;
		try
		{
			if (value != null)
			{
				ptr = Module1.a(value);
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
				Module1.a((void*)value, 4u);
			}
		}
		nativeHandle = ptr;
	}

	private unsafe void FreeNative()
	{
		bool flag = true;
		if (ownsHandle == flag)
		{
			NativeBlockHandle* ptr = nativeHandle;
			if (ptr != null)
			{
				Module1.b(ptr);
				Module1.a((void*)ptr, 4u);
			}
			nativeHandle = null;
		}
	}

	private void Destroy()
	{
		FreeNative();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose45([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches call FreeNative, so the disposing flag changes nothing.
		if (disposing)
		{
			FreeNative();
		}
		else
		{
			FreeNative();
		}
	}

	public void Dispose()
	{
		Dispose45(true);
		GC.SuppressFinalize(this);
	}
}
