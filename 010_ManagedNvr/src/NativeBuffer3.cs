/*
 * Holds one 4-byte native buffer object whose lifetime matches this wrapper's. The constructor
 * obtains and initializes it, and frees the block again if initialization throws. FreeNative runs
 * only while ownsHandle is true, as the constructor sets it. It tears down and frees a non-null
 * pointer and then nulls the field, so repeated Dispose calls release nothing more.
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

public class NativeBuffer3 : IDisposable
{
	private unsafe NativeBufferHandle* nativeHandle;

	private bool ownsHandle;

	public unsafe NativeBuffer3()
	{
		ownsHandle = true;
		NativeBufferHandle* value = (NativeBufferHandle*)Module1.aao((uint)4);
		bool flag = false;
		NativeBufferHandle* ptr;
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
			NativeBufferHandle* ptr = nativeHandle;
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
	protected virtual void Dispose44([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// The disposing flag makes no difference; both paths free the native buffer.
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
		Dispose44(true);
		GC.SuppressFinalize(this);
	}
}
