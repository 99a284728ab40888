/*
 * Views records in a native array spaced 148 bytes apart, reading strings and numbers through
 * Module1 and writing two fields directly at fixed offsets. The four Cached fields start null in
 * the constructor; when one is non-null, the matching getter returns its text instead of asking
 * Module1. Native strings that are null or empty come back as null.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

public partial class ObjectRecordSet : IDisposable
{
	internal unsafe NativeAsyncTaskStatus* Handle = null;
	internal bool IsOwned = false;
	internal unsafe sbyte* CachedFirstName = null;
	internal unsafe sbyte* CachedSecondName = null;
	internal unsafe sbyte* CachedThirdName = null;
	internal unsafe sbyte* CachedFourthName = null;
	public unsafe ObjectRecordSet(NativeAsyncTaskStatus* native)
	{
		this.Handle = native;
		this.IsOwned = false;
		this.CachedFirstName = null;
		this.CachedSecondName = null;
		this.CachedThirdName = null;
		this.CachedFourthName = null;
	}
	~ObjectRecordSet()
	{
		this.ReleaseNative();
	}
	private void DisposeManaged()
	{
		this.ReleaseNative();
	}
	[IndexerName("_Deleted")]
	public unsafe ObjectRecordSet this[int index]
	{
		get
		{
			// The element address is Handle plus index times 148, so index 3 is 444 bytes on; the
			// new view shares memory with this one and is built with IsOwned false.
			return new ObjectRecordSet((NativeAsyncTaskStatus*)(index * 148 + (nint)this.Handle));
		}
	}
	public unsafe bool HasFlag()
	{
		return Module1.a(this.Handle);
	}
	public unsafe string GetTitle()
	{
		var text = Module1.b(this.Handle);
		// Both checks are needed: a null pointer returns null without being dereferenced, and a
		// pointer to an empty string (first byte 0) also returns null.
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
	}
	public unsafe string GetDescription()
	{
		var text = Module1.c(this.Handle);
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
	}
	public unsafe string GetUnit()
	{
		var text = Module1.d(this.Handle);
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
	}
	public unsafe string GetLabel()
	{
		// GetLabel, GetNote, GetCategory and GetSource check CachedThirdName, CachedFourthName,
		// CachedSecondName and CachedFirstName in that order. A cached pointer skips the emptiness
		// check, so a cached empty string goes to Module1.e rather than becoming null.
		var cached = this.CachedThirdName;
		if (cached != null)
		{
			return Module1.e(cached);
		}
		var text = Module1.e(this.Handle);
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
	}
	public unsafe string GetNote()
	{
		var cached = this.CachedFourthName;
		if (cached != null)
		{
			return Module1.e(cached);
		}
		var text = Module1.f(this.Handle);
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
	}
	public unsafe string GetCategory()
	{
		var cached = this.CachedSecondName;
		if (cached != null)
		{
			return Module1.e(cached);
		}
		var text = Module1.g(this.Handle);
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
	}
	public unsafe string GetSource()
	{
		var cached = this.CachedFirstName;
		if (cached != null)
		{
			return Module1.e(cached);
		}
		var text = Module1.h(this.Handle);
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
	}
	public unsafe int GetSize()
	{
		return Module1.i(this.Handle);
	}
	public unsafe void SetFlags(int flags)
	{
		*(int*)((nint)this.Handle + 4) = flags;
	}
	/// <summary>
	/// second goes to offset 124 and first to offset 120, two adjacent ints, written without any
	/// Module1 call.
	/// </summary>
	public unsafe void SetDimensions(int first, int second)
	{
		*(int*)((nint)this.Handle + 124) = second;
		*(int*)((nint)this.Handle + 120) = first;
	}
	public unsafe int GetOffset()
	{
		return Module1.j(this.Handle);
	}
	public unsafe string GetPath()
	{
		var text = Module1.k(this.Handle);
		if (text != null && *text != 0)
		{
			return Module1.e(text);
		}
		return null;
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
