/*
 * Wraps a native contour object held in Handle and forwards each getter and setter to Module1.
 * Dispose runs DisposeCore(true), which reaches ReleaseNative through DisposeManaged. The
 * finalizer calls ReleaseNative directly, and GC.SuppressFinalize in Dispose stops the finalizer
 * from running after an explicit dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

public partial class ContourBuilder : IDisposable
{
    public enum eContourType
    {
        kUnknownContour = -1,
        kInnerContour = 990,
        kOuterContour = 991,
        kMultiContour = 901,
        kMultiRawValue = 902,
        kMultiContourWithValue = 903
    }
    internal unsafe NativeContourPointList* Handle;
    ~ContourBuilder()
    {
        this.ReleaseNative();
    }
    private void DisposeManaged()
    {
        this.ReleaseNative();
    }
    public unsafe int GetTotal()
    {
        return Module1.a(this.Handle);
    }
    /// <summary>
    /// Handle is cast to NativeCenterPoint* here and in the three methods below, which binds these
    /// calls to the Module1 overloads taking that pointer type; GetTotal alone passes it uncast.
    /// </summary>
    public unsafe void SetRange(int first, int last)
    {
        Module1.a((NativeCenterPoint*)this.Handle, first, last);
    }
    public unsafe void SetIndex(int index)
    {
        Module1.a((NativeCenterPoint*)this.Handle, index);
    }
    public unsafe int GetLength()
    {
        return Module1.adb((NativeCenterPoint*)this.Handle);
    }
    public unsafe void SetThreshold(double threshold)
    {
        Module1.a((NativeCenterPoint*)this.Handle, threshold);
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
