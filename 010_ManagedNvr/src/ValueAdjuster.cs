/*
 * Wraps a native object reached through nativeHandle. Each Add and Subtract method passes the
 * handle and its arguments to the Module1 overload whose parameters match, and returns that int
 * unchanged; disposal then lets go of the native side.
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

public partial class ValueAdjuster : IDisposable
{
	internal unsafe ValueAdjusterHandle* nativeHandle;

	/// <summary>
	/// Each call forwards to the native object; the meaning of the return code is set there.
	/// </summary>
	public unsafe int AddVector(Point3D point)
	{
		return Module1.a(nativeHandle, point.Handle);
	}

	public unsafe int AddVector3(float x, float y, float z)
	{
		return Module1.a(nativeHandle, x, y, z);
	}

	public unsafe int AddScalar(float value)
	{
		return Module1.a(nativeHandle, value);
	}

	public unsafe int SubtractVector(Point3D point)
	{
		return Module1.b(nativeHandle, point.Handle);
	}

	public unsafe int AddVector2(float x, float y)
	{
		return Module1.a(nativeHandle, x, y);
	}

	private void Destroy()
	{
		ReleaseNative();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose5([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches end in ReleaseNative, because Destroy does nothing but call it, so an
		// explicit Dispose and a finalizer-driven call release in the same way.
		if (disposing)
		{
			Destroy();
		}
		else
		{
			ReleaseNative();
		}
	}

	public void Dispose()
	{
		Dispose5(true);
		GC.SuppressFinalize(this);
	}
}
