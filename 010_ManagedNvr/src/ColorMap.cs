/*
 * Allocates and constructs a 96-byte native block, then exposes two write-only int properties that
 * store their values at fixed byte offsets inside it.
 */
using System;

public class ColorMap
{
	public unsafe ColorMap()
	{
		ColorMapHandle* memory = (ColorMapHandle*)Module1.NativeNew(96U);
		bool constructed = false;
		ColorMapHandle* result;
		try
		{
			if (memory != null)
			{
				result = Module1.ColorMap_Construct(memory);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.NativeDelete((void*)memory, 96U);
			}
		}
		this.handle = result;
	}

	/// <summary>
	/// The value is written as an int at byte offset 76 of the native block, and there is no getter
	/// to read it back.
	/// </summary>
	public unsafe int Mode
	{
		set
		{
			*(int*)((nint)this.handle + 76) = value;
		}
	}

	public unsafe int Options
	{
		set
		{
			*(int*)((nint)this.handle + 88) = value;
		}
	}

	internal unsafe ColorMapHandle* handle;
}
