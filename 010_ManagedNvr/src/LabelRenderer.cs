/*
 * Wraps a 548-byte native object that either the caller supplies or the constructors get from
 * Module1.aao and build with Module1.acx. Queries return strings through Module1.e and integers
 * from Module1 overloads; Dispose and the finalizer both end in ReleaseNative.
 */
using System;
using System.Runtime.ExceptionServices;

public class LabelRenderer : IDisposable
{
	internal unsafe a3u* Handle;
	public unsafe LabelRenderer(a3u* native)
	{
		// A null argument makes this constructor behave like the parameterless one; any other
		// pointer is stored as it is, with no allocation.
		if (native == null)
		{
			var memory = (a3u*)Module1.aao(548u);
			var constructed = false;
			try
			{
				if (memory != null)
				{
					this.Handle = Module1.acx(memory);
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
				// Runs only when Module1.acx threw, since both branches set constructed.
				if (!constructed)
				{
					Module1.a(memory, 548u);
				}
			}
		}
		else
		{
			this.Handle = native;
		}
	}
	public unsafe LabelRenderer()
	{
		var memory = (a3u*)Module1.aao(548u);
		var constructed = false;
		try
		{
			if (memory != null)
			{
				this.Handle = Module1.acx(memory);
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
				Module1.a(memory, 548u);
			}
		}
	}
	~LabelRenderer()
	{
		this.ReleaseNative();
	}
	private void DisposeManaged()
	{
		this.ReleaseNative();
	}
	private unsafe void ReleaseNative()
	{
		var native = this.Handle;
		if (native != null)
		{
			Module1.a(native, 548u);
			this.Handle = null;
		}
	}
	public unsafe string GetName()
	{
		return Module1.e(Module1.acw(this.Handle));
	}
	public unsafe string GetDescription()
	{
		return Module1.e(Module1.c(this.Handle));
	}
	public unsafe int GetWidth()
	{
		return Module1.a(this.Handle);
	}
	public unsafe int GetHeight()
	{
		return Module1.b(this.Handle);
	}
	public unsafe void SetAlignment(int alignment)
	{
		Module1.a(this.Handle, alignment);
	}
	public unsafe void ResetAlignment()
	{
		// Same as SetAlignment(1).
		Module1.a(this.Handle, 1);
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
