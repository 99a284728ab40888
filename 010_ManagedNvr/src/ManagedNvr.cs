/*
 * Wraps pointers to native geometry, volume-slicing, study-list and settings objects in managed
 * IDisposable classes, and adds a few plain data holders. Classes that build their own native
 * object take a fixed-size block from Module1.aao, run a Module1 construction call on it and keep
 * the result in Handle. Classes given an existing pointer just store it, and several record
 * OwnsMemory = false so that release leaves that memory alone. Most members pass Handle and their
 * arguments to an overloaded Module1 call and return or convert its result. Dispose runs a
 * class-specific DisposeN(true), which reaches ReleaseNative through DestroyInstance and then
 * suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public abstract partial class NativeResource : IDisposable
{
    /// <summary>
    /// Bit flags for task kinds; each named value is a single bit except the two masks. kDefault
    /// 0x81e is 0x800|0x10|0x8|0x4|0x2, which is kCenterLine, kProcess, kQuery, kRetrieve and
    /// kVolumeLoad. kAll 0x1ffff sets bits 0 to 16, so it also covers bits that have no named
    /// member, such as 0x20 and 0x10000.
    /// </summary>
    public enum Task
    {
        kUnknown = 1,
        kVolumeLoad = 2,
        kRetrieve = 4,
        kQuery = 8,
        kProcess = 0x10,
        kConferenceHost = 0x40,
        kJoinedSession = 0x80,
        kFileTransfer = 0x100,
        kImageTransfer = 0x200,
        kFilming = 0x400,
        kCenterLine = 0x800,
        kDirTransfer = 0x1000,
        kIdleTimeout = 0x2000,
        kPatientList = 0x4000,
        kAsyncTaskStatus = 0x8000,
        kDefault = 0x81e,
        kAll = 0x1ffff
    }

    internal unsafe NativeMonitor* Handle;

    /// <summary>
    /// Abstract two-int hook that every concrete subclass must supply.
    /// </summary>
    public abstract void Process(int first, int second);

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// Both Adjust overloads are virtual no-ops, so a subclass overrides only the ones it needs and
    /// an un-overridden call does nothing.
    /// </summary>
    public virtual void Adjust(int first, int second)
    {
    }

    public virtual void Adjust(int value)
    {
    }

    /// <summary>
    /// Disposal split used by every wrapper here: true, coming from Dispose, goes through
    /// DestroyInstance, while false calls ReleaseNative directly. Since DestroyInstance only
    /// forwards to ReleaseNative, both paths do the same work. An override must call this base
    /// version, or this object's own release is skipped.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose6([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    /// <summary>
    /// Releases now, then tells the GC not to finalize, because the native side has already been
    /// handled.
    /// </summary>
    public void Dispose()
    {
        this.Dispose6(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Wrapper for a 16-byte native object built from a minimum and a maximum, which Minimum and
/// Maximum read back through Module1 accessors.
/// </summary>
public class Interval : IDisposable
{
    internal unsafe NativePoint2D* Handle;

    /// <summary>
    /// Construction pattern used throughout the file. The size is requested from Module1.aao, and
    /// if that returns null the construction call is skipped and Handle stays null. If construction
    /// throws, the block and its size go to Module1.a, the same call ReleaseNative makes, and the
    /// original exception is rethrown.
    /// </summary>
    public unsafe Interval(double minimum, double maximum)
    {
        NativePoint2D* memory = (NativePoint2D*)Module1.aao(16U);
        NativePoint2D* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory, minimum, maximum);
            }
        }
        catch
        {
            Module1.a((void*)memory, 16U);
            throw;
        }
        this.Handle = created;
    }

    /// <summary>
    /// Same sequence as the two-argument constructor, but runs the parameterless native
    /// construction on the block.
    /// </summary>
    public unsafe Interval()
    {
        NativePoint2D* memory = (NativePoint2D*)Module1.aao(16U);
        NativePoint2D* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory);
            }
        }
        catch
        {
            Module1.a((void*)memory, 16U);
            throw;
        }
        this.Handle = created;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// Passes Handle with the same 16-byte size used at allocation, then nulls Handle so a later
    /// call sees null rather than the old pointer.
    /// </summary>
    private unsafe void ReleaseNative()
    {
        Module1.a((void*)this.Handle, 16U);
        this.Handle = null;
    }

    /// <summary>
    /// Dereferences the double pointer returned by Module1.c; Maximum does the same with Module1.b.
    /// </summary>
    public unsafe double Minimum()
    {
        return *Module1.c(this.Handle);
    }

    public unsafe double Maximum()
    {
        return *Module1.b(this.Handle);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose7([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose7(true);
        GC.SuppressFinalize(this);
    }
}

public partial class NativeMatrix : IDisposable
{
    /// <summary>
    /// Pointer to a 128-byte native matrix object; it is null if Module1.aao returned null.
    /// </summary>
    internal unsafe NativeMatrix4x4* Handle;

    /// <summary>
    /// Builds a default matrix in its own 128-byte block first, then passes the new object and
    /// source to Module1.a. The wrapper stores only its own block, so source stays with the caller.
    /// </summary>
    public unsafe NativeMatrix(NativeMatrix4x4* source)
    {
        NativeMatrix4x4* memory = (NativeMatrix4x4*)Module1.aao(128U);
        NativeMatrix4x4* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory);
            }
        }
        catch
        {
            Module1.a((void*)memory, 128U);
            throw;
        }
        this.Handle = created;
        Module1.a(created, source);
    }

    public unsafe NativeMatrix()
    {
        NativeMatrix4x4* memory = (NativeMatrix4x4*)Module1.aao(128U);
        NativeMatrix4x4* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory);
            }
        }
        catch
        {
            Module1.a((void*)memory, 128U);
            throw;
        }
        this.Handle = created;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// Runs Module1.b on the object before passing the block and its 128-byte size to Module1.a.
    /// Both happen only for a non-null Handle, so a second Dispose finds null and does nothing.
    /// </summary>
    private unsafe void ReleaseNative()
    {
        NativeMatrix4x4* matrix = this.Handle;
        if (matrix != null)
        {
            Module1.b(matrix);
            Module1.a((void*)matrix, 128U);
        }
        this.Handle = null;
    }

    /// <summary>
    /// The sixteen arguments pass through unchanged in the order m00, m01, … m33; the native call
    /// decides how they are laid out.
    /// </summary>
    public unsafe void SetElements(double m00, double m01, double m02, double m03, double m10, double m11, double m12, double m13, double m20, double m21, double m22, double m23, double m30, double m31, double m32, double m33)
    {
        Module1.a(this.Handle, m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33);
    }

    /// <summary>
    /// other.Handle goes in as the second argument, so other must not be disposed, because its
    /// Handle is null after release.
    /// </summary>
    public unsafe void Multiply(NativeMatrix other)
    {
        Module1.a(this.Handle, other.Handle);
    }

    /// <summary>
    /// Allocates a fresh Point3D for the output and passes the input and output handles to
    /// Module1.a, then returns that new object to the caller. InverseTransform follows the same
    /// steps with Module1.b.
    /// </summary>
    public unsafe Point3D Transform(Point3D point)
    {
        Point3D result = new Point3D();
        Module1.a(this.Handle, point.Handle, result.Handle);
        return result;
    }

    public unsafe Point3D InverseTransform(Point3D point)
    {
        Point3D result = new Point3D();
        Module1.b(this.Handle, point.Handle, result.Handle);
        return result;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose8([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose8(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Wrapper for a 376-byte native object constructed from a plane and two floats. Every constructor
/// fills omitted floats with 1f, and the plane defaults to kVLIAxial.
/// </summary>
public class VolumeLayer : IDisposable
{
    internal unsafe NativeSlicer* Handle;

    /// <summary>
    /// The plane reaches native construction as its int value, for example kVLICoronal as 1,
    /// followed by both floats unchanged.
    /// </summary>
    public unsafe VolumeLayer(VLIMajorPlane plane, float first, float second)
    {
        NativeSlicer* memory = (NativeSlicer*)Module1.aao(376U);
        NativeSlicer* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory, (int)plane, first, second);
            }
        }
        catch
        {
            Module1.a((void*)memory, 376U);
            throw;
        }
        this.Handle = created;
    }

    /// <summary>
    /// The second float is fixed at 1f, so VolumeLayer(p, 3f) constructs like VolumeLayer(p, 3f,
    /// 1f).
    /// </summary>
    public unsafe VolumeLayer(VLIMajorPlane plane, float first)
    {
        NativeSlicer* memory = (NativeSlicer*)Module1.aao(376U);
        NativeSlicer* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory, (int)plane, first, 1f);
            }
        }
        catch
        {
            Module1.a((void*)memory, 376U);
            throw;
        }
        this.Handle = created;
    }

    public unsafe VolumeLayer(VLIMajorPlane plane)
    {
        NativeSlicer* memory = (NativeSlicer*)Module1.aao(376U);
        NativeSlicer* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory, (int)plane, 1f, 1f);
            }
        }
        catch
        {
            Module1.a((void*)memory, 376U);
            throw;
        }
        this.Handle = created;
    }

    /// <summary>
    /// Sends plane 2 (kVLIAxial) with 1f and 1f, identical to new
    /// VolumeLayer(VLIMajorPlane.kVLIAxial, 1f, 1f).
    /// </summary>
    public unsafe VolumeLayer()
    {
        NativeSlicer* memory = (NativeSlicer*)Module1.aao(376U);
        NativeSlicer* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.a(memory, (int)VLIMajorPlane.kVLIAxial, 1f, 1f);
            }
        }
        catch
        {
            Module1.a((void*)memory, 376U);
            throw;
        }
        this.Handle = created;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// Null-checked teardown: Module1.a on the object, then the block with its 376-byte size, then
    /// Handle is cleared, so disposing twice does nothing the second time.
    /// </summary>
    private unsafe void ReleaseNative()
    {
        NativeSlicer* layer = this.Handle;
        if (layer != null)
        {
            Module1.a(layer);
            Module1.a((void*)layer, 376U);
        }
        this.Handle = null;
    }

    /// <summary>
    /// Casts by numeric value into nvli.VLIMajorPlane, so both enums must keep matching numbers for
    /// each plane.
    /// </summary>
    public unsafe int ComputeForPlane(VLIMajorPlane plane)
    {
        return Module1.a(this.Handle, (nvli.VLIMajorPlane)plane);
    }

    /// <summary>
    /// Adds a trailing 0 as a fourth argument; ComputeReversed sends the same four values through
    /// Module1.b.
    /// </summary>
    public unsafe int Compute(int first, int second)
    {
        return Module1.a(this.Handle, first, second, 0);
    }

    public unsafe int Compute(double first, double second)
    {
        return Module1.a(this.Handle, first, second);
    }

    /// <summary>
    /// The single value is duplicated into both double parameters, so Compute(2.5) sends (2.5, 2.5)
    /// exactly as Compute(2.5, 2.5) does.
    /// </summary>
    public unsafe int Compute(double value)
    {
        return Module1.a(this.Handle, value, value);
    }

    /// <summary>
    /// The float overloads bind to different Module1 overloads than the double ones. Compute(1.5f)
    /// goes to the one-float Module1.a, not to a duplicated pair the way Compute(double) does.
    /// </summary>
    public unsafe int Compute(float first, float second)
    {
        return Module1.a(this.Handle, first, second);
    }

    public unsafe int Compute(float value)
    {
        return Module1.a(this.Handle, value);
    }

    public unsafe int ComputeReversed(int first, int second)
    {
        return Module1.b(this.Handle, first, second, 0);
    }

    /// <summary>
    /// Uses curve.nativeHandle, so curve must still hold a live native object when this runs.
    /// </summary>
    public unsafe int ComputeFromBuffer(CurveModel curve)
    {
        return Module1.a(this.Handle, curve.nativeHandle);
    }

    /// <summary>
    /// Goes through Module1.agk, whereas ComputeFromMatrixChecked sends the same two pointers to
    /// Module1.a; they are separate native entry points.
    /// </summary>
    public unsafe int ComputeFromMatrix(NativeMatrix matrix)
    {
        return Module1.agk(this.Handle, matrix.Handle);
    }

    /// <summary>
    /// An int literal such as Compute(5) binds here rather than to the float or double overloads,
    /// because the int match is exact.
    /// </summary>
    public unsafe int Compute(int value)
    {
        return Module1.a(this.Handle, value);
    }

    public unsafe void SetScale(double scale)
    {
        Module1.a(this.Handle, scale);
    }

    /// <summary>
    /// Initialize, Activate and Refresh send only the handle to Module1.b, c and d; nothing in this
    /// class orders those calls.
    /// </summary>
    public unsafe void Initialize()
    {
        Module1.b(this.Handle);
    }

    public unsafe void Activate()
    {
        Module1.c(this.Handle);
    }

    public unsafe int ComputeFromMatrixChecked(NativeMatrix matrix)
    {
        return Module1.a(this.Handle, matrix.Handle);
    }

    public unsafe void Refresh()
    {
        Module1.d(this.Handle);
    }

    public unsafe int ComputeFromVector(Point3D point)
    {
        return Module1.a(this.Handle, point.Handle);
    }

    /// <summary>
    /// Uses Module1.b with one float, while Compute(float) uses Module1.a.
    /// </summary>
    public unsafe int ComputeScaled(float value)
    {
        return Module1.b(this.Handle, value);
    }

    public unsafe void SetMode(int mode)
    {
        Module1.b(this.Handle, mode);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose9([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose9(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// kVLIUnknown shares the value 3 with kVLIOblique, so the two compare equal and such a value
    /// may print as either name.
    /// </summary>
    public enum VLIMajorPlane
    {
        kVLISagittal = 0,
        kVLICoronal = 0x1,
        kVLIAxial = 0x2,
        kVLIOblique = 0x3,
        Volume3D = 0x4,
        kVLIOblique2 = 0x5,
        kVLIDefaultPlane = 0x6,
        kVLICPR = 0x7,
        kVLIAllRenderTypes = 0x8,
        kVLIUnknown = 0x3
    }
}

public partial class VolumeLayerOptions : IDisposable
{
    internal unsafe NativeRoi* Handle;

    /// <summary>
    /// Stores the caller's pointer as is, with no allocation or ownership flag.
    /// </summary>
    public unsafe VolumeLayerOptions(NativeRoi* handle)
    {
        this.Handle = handle;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// GetValueAt calls Module1.agg and GetValueOf calls Module1.b with identical arguments; they
    /// are different native calls.
    /// </summary>
    public unsafe int GetValueAt(Point3D point)
    {
        return Module1.agg(this.Handle, point.Handle);
    }

    /// <summary>
    /// Numeric cast into nvli.VLIMajorPlane, as in VolumeLayer.ComputeForPlane.
    /// </summary>
    public unsafe void SetPlane(VolumeLayer.VLIMajorPlane plane)
    {
        Module1.a(this.Handle, (nvli.VLIMajorPlane)plane);
    }

    public unsafe int GetValueOf(Point3D point)
    {
        return Module1.b(this.Handle, point.Handle);
    }

    public unsafe void SetSpacing(float spacing)
    {
        Module1.a(this.Handle, spacing);
    }

    public unsafe float GetSpacing()
    {
        return Module1.agf(this.Handle);
    }

    public unsafe void Reset()
    {
        Module1.a(this.Handle);
    }

    public unsafe int GetCount()
    {
        return Module1.aeg(this.Handle);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose10([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose10(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Views native records 12 bytes apart. Each record holds an int tag at offset 0, an int at offset
/// 4 that Value and Data use, and an int at offset 8 that Data uses as a byte count.
/// </summary>
public class RecordList : IDisposable
{
    internal unsafe a35* Handle;

    /// <summary>
    /// When true, GetItem steps from Handle in 12-byte strides and ReleaseNative passes Handle to
    /// Module1.c. When false, every item access reads the record at Handle itself.
    /// </summary>
    internal bool OwnsMemory;

    /// <summary>
    /// HasItems and ItemCount together make ReleaseNative walk the records, pass each offset-4
    /// value to Module1.c and then zero it.
    /// </summary>
    internal bool HasItems;

    internal int ItemCount;

    /// <summary>
    /// Starts as a non-owning single-record view with no items and a count of 0, so with these
    /// values release does nothing beyond clearing Handle.
    /// </summary>
    public unsafe RecordList(a35* handle)
    {
        this.Handle = handle;
        this.OwnsMemory = false;
        this.HasItems = false;
        this.ItemCount = 0;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// Order matters: first the per-item offset-4 values, then the owned block, then Handle is
    /// cleared. With OwnsMemory true and ItemCount 3, the records at Handle+0, +12 and +24 are
    /// visited.
    /// </summary>
    private unsafe void ReleaseNative()
    {
        if (this.Handle != null)
        {
            if (this.HasItems)
            {
                for (int i = 0; i < this.ItemCount; i++)
                {
                    byte* item = (byte*)this.GetItem(i);
                    Module1.c(*(int*)(item + 4));
                    *(int*)(item + 4) = 0;
                }
            }
            if (this.OwnsMemory)
            {
                Module1.c((void*)this.Handle);
            }
            this.Handle = null;
        }
    }

    /// <summary>
    /// Returns ItemCount, which the constructor sets to 0.
    /// </summary>
    public int Count
    {
        get
        {
            return this.ItemCount;
        }
    }

    /// <summary>
    /// Returns a new non-owning view at Handle + 12*index, so index 2 gives Handle+24; the caller
    /// must keep index within the records that actually exist.
    /// </summary>
    public unsafe RecordList this[int index]
    {
        get
        {
            return new RecordList((a35*)((byte*)this.Handle + 12 * index));
        }
    }

    /// <summary>
    /// Reads and writes the int at offset 0 of the current record, reinterpreted as uint, so a
    /// stored -1 reads as 4294967295.
    /// </summary>
    public unsafe uint Tag
    {
        get
        {
            return (uint)(*(int*)this.GetItem(0));
        }
        set
        {
            *(int*)this.GetItem(0) = (int)value;
        }
    }

    /// <summary>
    /// Passes the offset-4 int of the current record to Module1.e and returns the resulting string.
    /// </summary>
    public unsafe string Value
    {
        get
        {
            return Module1.e(*(int*)((byte*)this.GetItem(0) + 4));
        }
    }

    /// <summary>
    /// Sizes a new array from the offset-8 int and copies that many bytes from the address held at
    /// offset 4. A negative count makes new byte[] throw OverflowException.
    /// </summary>
    public unsafe byte[] Data
    {
        get
        {
            byte* item = (byte*)this.GetItem(0);
            byte[] data = new byte[*(int*)(item + 8)];
            Marshal.Copy((IntPtr)(*(int*)(item + 4)), data, 0, *(int*)(item + 8));
            return data;
        }
    }

    /// <summary>
    /// With owned memory, index selects Handle + 12*index; otherwise index is ignored and Handle is
    /// returned, so a view only ever exposes its own record.
    /// </summary>
    private unsafe a35* GetItem(int index)
    {
        if (this.OwnsMemory)
        {
            return (a35*)((byte*)this.Handle + 12 * index);
        }
        return this.Handle;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose11([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose11(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Wrapper for a 320-byte native record; OwnsMemory decides whether Dispose tears it down.
/// </summary>
public class SeriesRecord : IDisposable
{
    internal unsafe NativeDicomServer* Handle;

    internal bool OwnsMemory;

    /// <summary>
    /// Non-owning wrap of a caller's pointer; ReleaseNative leaves both the memory and Handle
    /// untouched.
    /// </summary>
    public unsafe SeriesRecord(NativeDicomServer* handle)
    {
        this.Handle = handle;
        this.OwnsMemory = false;
    }

    /// <summary>
    /// OwnsMemory is set before allocation. If Module1.aao returns null, Handle stays null and the
    /// null check in ReleaseNative skips teardown.
    /// </summary>
    public unsafe SeriesRecord()
    {
        this.OwnsMemory = true;
        NativeDicomServer* memory = (NativeDicomServer*)Module1.aao(320U);
        NativeDicomServer* created = null;
        try
        {
            if (memory != null)
            {
                created = Module1.c(memory);
            }
        }
        catch
        {
            Module1.a((void*)memory, 320U);
            throw;
        }
        this.Handle = created;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// Only owned records are torn down, with Module1.b on the object and then the block with 320.
    /// A non-owned wrapper keeps its Handle even after Dispose.
    /// </summary>
    private unsafe void ReleaseNative()
    {
        if (this.OwnsMemory)
        {
            NativeDicomServer* series = this.Handle;
            if (series != null)
            {
                Module1.b(series);
                Module1.a((void*)series, 320U);
            }
            this.Handle = null;
        }
    }

    /// <summary>
    /// The 320-byte stride matches the allocation size, so index 1 starts at Handle+320. The result
    /// is non-owning and index is not range-checked.
    /// </summary>
    public unsafe SeriesRecord this[int index]
    {
        get
        {
            return new SeriesRecord((NativeDicomServer*)((byte*)this.Handle + 320 * index));
        }
    }

    public unsafe void Reset()
    {
        Module1.afe(this.Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool HasData()
    {
        return Module1.a(this.Handle);
    }

    /// <summary>
    /// Each string getter passes one accessor result (aeu, aet, d, f or h) through Module1.e.
    /// </summary>
    public unsafe string GetSeriesUid()
    {
        return Module1.e(Module1.aeu(this.Handle));
    }

    public unsafe string GetProtocolName()
    {
        return Module1.e(Module1.aet(this.Handle));
    }

    public unsafe string GetModality()
    {
        return Module1.e(Module1.d(this.Handle));
    }

    public unsafe int GetImageCount()
    {
        return Module1.e(this.Handle);
    }

    public unsafe string GetSourceAet()
    {
        return Module1.e(Module1.f(this.Handle));
    }

    public unsafe string GetTimeStamp()
    {
        return Module1.e(Module1.h(this.Handle));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsLocked()
    {
        return Module1.g(this.Handle);
    }

    /// <summary>
    /// Writes count straight into the first four bytes of the native object, without going through
    /// any Module1 call.
    /// </summary>
    public unsafe void SetImageCount(int count)
    {
        *(int*)this.Handle = count;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose12([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose12(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Process-wide static strings, null until some code assigns them; every instance and thread sees
/// the same values, with no locking.
/// </summary>
public class DisplayLabels
{
    public static string FirstLabel;

    public static string SecondLabel;

    public static string ThirdLabel;
}

public partial class StudyRecord : IDisposable
{
    internal unsafe NativePatientStudyList* Handle;

    internal bool OwnsMemory;

    /// <summary>
    /// Sequential values 1 to 9, not flags, so they are not meant to be combined.
    /// </summary>
    public enum DateRange
    {
        kToday = 0x1,
        kYesterday = 0x2,
        kThisWeek = 0x3,
        kLastWeek = 0x4,
        kThisMonth = 0x5,
        kLastMonth = 0x6,
        kThisYear = 0x7,
        kLastYear = 0x8,
        kAll = 0x9
    }

    /// <summary>
    /// One bit per field, so values can be ORed into masks. The later names are aliases, for
    /// example kPatientName = kPatientsName = 0x2 and kSeriesCount = kNumberOfStudyRelatedSeries =
    /// 0x2000. 0x80000000 exceeds int.MaxValue, so kFilterOperator needs unchecked and becomes
    /// int.MinValue.
    /// </summary>
    public enum _field
    {
        kPatientsName = 0x2,
        kPatientID = 0x4,
        kPatientsBirthDate = 0x8,
        kPatientsSex = 0x10,
        kStudyCount = 0x20,
        kStudyID = 0x40,
        kStudyInstanceUID = 0x80,
        kStudyDate = 0x100,
        kStudyTime = 0x200,
        kAccessionNumber = 0x400,
        kReferringPhysiciansName = 0x800,
        kReadingPhysiciansName = 0x1000,
        kNumberOfStudyRelatedSeries = 0x2000,
        kModalitiesInStudy = 0x4000,
        kNumberOfStudyRelatedInstances = 0x8000,
        kStudyDescription = 0x10000,
        kSeriesNumber = 0x20000,
        kSeriesUID = 0x40000,
        kModality = 0x80000,
        kNumberOfSeriesRelatedInstances = 0x100000,
        kSeriesDescription = 0x200000,
        kBodyPartExamined = 0x400000,
        kDataSource = 0x800000,
        kDaysToLock = 0x1000000,
        kSeriesDate = 0x2000000,
        kSeriesTime = 0x4000000,
        kInstitutionName = 0x10000000,
        kOtherPatientID = 0x20000000,
        kKeyword = 0x40000000,
        kFilterOperator = unchecked((int)0x80000000),
        kPatientName = 0x2,
        kPatientUID = 0x4,
        kPatientSex = 0x10,
        kStudyUID = 0x80,
        kStudyNumber = 0x40,
        kBirthDate = 0x8,
        kImagesInStudy = 0x8000,
        kImageCount = 0x100000,
        kPhysician = 0x800,
        kRadiologist = 0x1000,
        kSeriesCount = 0x2000
    }

    /// <summary>
    /// kAllReadStatus 0x47 is kIsUnread 1 | kIsPartiallyRead 2 | kIsRead 4 | kIsPublished 0x40.
    /// kOtherData 0x300 is nearline | offline, and kAll 0x347 is both masks ORed; kIsHidden,
    /// kIsInProgress, kIsInError, kIsUnreadable and kIsOwner fall outside kAll.
    /// </summary>
    public enum _status
    {
        kIsUnknown = 0,
        kIsUnread = 0x1,
        kIsPartiallyRead = 0x2,
        kIsRead = 0x4,
        kIsHidden = 0x8,
        kIsInProgress = 0x10,
        kIsInError = 0x20,
        kIsPublished = 0x40,
        kIsUnreadable = 0x80,
        kAllReadStatus = 0x47,
        kIsDataNearline = 0x100,
        kIsDataOffline = 0x200,
        kOtherData = 0x300,
        kIsOwner = 0x800,
        kAll = 0x347
    }

    /// <summary>
    /// Plain values 0 to 3 rather than flags, unlike _status.
    /// </summary>
    public enum _DataAvailability
    {
        kOnlineData = 0,
        kNearlineData = 0x1,
        kOfflineData = 0x2,
        kInvalidData = 0x3
    }

    /// <summary>
    /// A null Handle counts as empty without any native call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsEmpty()
    {
        NativePatientStudyList* study = this.Handle;
        if (study == null)
        {
            return true;
        }
        return Module1.a(study);
    }

    public unsafe uint GetDataSize()
    {
        return Module1.aez(this.Handle);
    }

    /// <summary>
    /// Non-owning view at an 8-byte stride, so index 3 gives Handle+24; index is not range-checked.
    /// </summary>
    public unsafe StudyRecord this[int index]
    {
        get
        {
            return new StudyRecord((NativePatientStudyList*)((byte*)this.Handle + 8 * index));
        }
    }

    /// <summary>
    /// The enum is cast numerically to NativePatientStudyList.Field, so the two must keep matching
    /// values.
    /// </summary>
    public unsafe int GetFieldValue(_field field, int index)
    {
        return Module1.a(this.Handle, (NativePatientStudyList.Field)field, index);
    }

    public unsafe int GetRawValue(uint first, uint second)
    {
        return Module1.a(this.Handle, first, second);
    }

    public unsafe void Reset()
    {
        Module1.b(this.Handle);
    }

    /// <summary>
    /// Takes a raw int and casts it, so values outside _field reach the native call unchanged.
    /// </summary>
    public unsafe int GetFieldAt(int field)
    {
        return Module1.a(this.Handle, (NativePatientStudyList.Field)field);
    }

    public unsafe string GetPatientsName()
    {
        return Module1.e(Module1.c(this.Handle));
    }

    public unsafe string GetPatientId()
    {
        return Module1.e(Module1.d(this.Handle));
    }

    public unsafe string GetPatientsBirthDate()
    {
        return Module1.e(Module1.e(this.Handle));
    }

    public unsafe string GetPatientsSex()
    {
        return Module1.e(Module1.f(this.Handle));
    }

    public unsafe string GetStudyDescription()
    {
        return Module1.e(Module1.g(this.Handle));
    }

    public unsafe string GetStudyTime()
    {
        return Module1.e(Module1.h(this.Handle));
    }

    public unsafe string GetAccessionNumber()
    {
        return Module1.e(Module1.i(this.Handle));
    }

    public unsafe string GetModalities()
    {
        return Module1.e(Module1.k(this.Handle));
    }

    public unsafe string GetSeriesDescriptionText()
    {
        return Module1.e(Module1.m(this.Handle));
    }

    public unsafe string GetBodyPart()
    {
        return Module1.e(Module1.n(this.Handle));
    }

    public unsafe string GetSeriesNumberText()
    {
        return Module1.e(Module1.l(this.Handle));
    }

    public unsafe string GetSourceAet()
    {
        return Module1.e(Module1.o(this.Handle));
    }

    public unsafe uint GetStatusFlags()
    {
        return Module1.p(this.Handle);
    }

    public unsafe int GetRecordCount()
    {
        return Module1.v(this.Handle);
    }

    public unsafe string GetInstitutionName()
    {
        return Module1.e(Module1.w(this.Handle));
    }

    /// <summary>
    /// Both this and GetReferringPhysicianName call Module1.aey, with field 0x100000 here and 0x800
    /// there.
    /// </summary>
    public unsafe string GetSeriesInstanceCount()
    {
        return Module1.e(Module1.aey(this.Handle, (NativePatientStudyList.Field)_field.kNumberOfSeriesRelatedInstances));
    }

    public unsafe string GetReferringPhysicianName()
    {
        return Module1.e(Module1.aey(this.Handle, (NativePatientStudyList.Field)_field.kReferringPhysiciansName));
    }

    /// <summary>
    /// Wraps the Module1.q pointer with OwnsMemory false, so disposing the returned SeriesRecord
    /// does not release that record.
    /// </summary>
    public unsafe SeriesRecord GetSeries()
    {
        return new SeriesRecord((NativeDicomServer*)Module1.q(this.Handle));
    }

    public unsafe string GetOtherPatientId()
    {
        return Module1.e(Module1.r(this.Handle));
    }

    public unsafe string GetKeyword()
    {
        return Module1.e(Module1.s(this.Handle));
    }

    public unsafe string GetDataSourceName()
    {
        return Module1.e(Module1.t(this.Handle));
    }

    public unsafe int GetStudyRelatedCount()
    {
        return Module1.u(this.Handle);
    }

    /// <summary>
    /// Applies Module1.h to the Module1.q pointer, which gives the same result as
    /// GetSeries().GetTimeStamp() without creating a wrapper.
    /// </summary>
    public unsafe string GetFirstSeriesName()
    {
        return Module1.e(Module1.h((NativeDicomServer*)Module1.q(this.Handle)));
    }

    public unsafe string GetSeriesDate()
    {
        return Module1.e(Module1.x(this.Handle));
    }

    public unsafe int GetInstanceCount()
    {
        return Module1.j(this.Handle);
    }

    public unsafe string GetSeriesTime()
    {
        return Module1.e(Module1.y(this.Handle));
    }

    public unsafe string GetSeriesUidText()
    {
        return Module1.e(Module1.z(this.Handle));
    }

    public unsafe string GetStudyNumber()
    {
        return Module1.e(Module1.aa(this.Handle));
    }

    public unsafe string GetBirthDate()
    {
        return Module1.e(Module1.ab(this.Handle));
    }

    public unsafe string GetImagesInStudy()
    {
        return Module1.e(Module1.ac(this.Handle));
    }

    public unsafe string GetImageCount()
    {
        return Module1.e(Module1.ad(this.Handle));
    }

    public unsafe string GetRadiologistName()
    {
        return Module1.e(Module1.ae(this.Handle));
    }

    public unsafe int GetLockDays()
    {
        return Module1.af(this.Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsReadable()
    {
        return Module1.ag(this.Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsHidden()
    {
        return Module1.ah(this.Handle);
    }

    /// <summary>
    /// Tests bit 3 (mask 0x8) of the Module1.p flags that GetStatusFlags returns, so flags 0x0C
    /// give true and 0x04 give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsPublished()
    {
        return ((Module1.p(this.Handle) >> 3) & 1U) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsUnread()
    {
        return Module1.ai(this.Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsPartiallyRead()
    {
        return Module1.aj(this.Handle);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsInError()
    {
        return Module1.ak(this.Handle);
    }

    /// <summary>
    /// Any nonzero uint from Module1.am counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsOwned()
    {
        return Module1.am(this.Handle) != 0U;
    }

    /// <summary>
    /// Masks out bit 29 (0x20000000), so a native value of 0x20000004 returns 0x4.
    /// </summary>
    public unsafe uint GetStatusMask()
    {
        return Module1.al(this.Handle) & 0xDFFFFFFFU;
    }

    public unsafe int GetFieldIndex(_field field)
    {
        return Module1.b(this.Handle, (NativePatientStudyList.Field)field);
    }

    /// <summary>
    /// Stores the caller's pointer and marks it as not owned.
    /// </summary>
    public unsafe StudyRecord(NativePatientStudyList* handle)
    {
        this.Handle = handle;
        this.OwnsMemory = false;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose13([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose13(true);
        GC.SuppressFinalize(this);
    }
}

public partial class LayerMeasure : IDisposable
{
    /// <summary>
    /// Bit flags that can be combined, for example kVLIParallel | kVLIAutoCorrect = 0x41.
    /// </summary>
    public enum _flags
    {
        kVLIParallel = 0x1,
        kVLIPerpendicular = 0x2,
        kVLIVertical = 0x4,
        kVLIHorizontal = 0x8,
        kVLIVerticalFlip = 0x10,
        kVLIHorizontalFlip = 0x20,
        kVLIAutoCorrect = 0x40,
        kVLI12BitOutput = 0x100,
        kVLIRenderRaysum = 0x200,
        kVLIRenderSMPR = 0x8000
    }

    internal unsafe NativeCmpr* Handle;

    /// <summary>
    /// Stores the caller's pointer as is.
    /// </summary>
    public unsafe LayerMeasure(NativeCmpr* handle)
    {
        this.Handle = handle;
    }

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// Without mode the call goes to Module1.adk; the overload with mode goes to Module1.a.
    /// </summary>
    public unsafe int ComputeDistance(Point3D start, Point3D end)
    {
        return Module1.adk(this.Handle, start.Handle, end.Handle);
    }

    public unsafe int ComputeDistance(Point3D start, Point3D end, int mode)
    {
        return Module1.a(this.Handle, start.Handle, end.Handle, mode);
    }

    public unsafe int GetCount()
    {
        return Module1.a(this.Handle);
    }

    public unsafe int GetCapacity()
    {
        return Module1.adj(this.Handle);
    }

    public unsafe void Reset()
    {
        Module1.b(this.Handle);
    }

    public unsafe int Apply(float value)
    {
        return Module1.a(this.Handle, value);
    }

    public unsafe int ApplyOffset(float value)
    {
        return Module1.b(this.Handle, value);
    }

    public unsafe int ApplyScale(float value)
    {
        return Module1.c(this.Handle, value);
    }

    public unsafe float GetMinimum()
    {
        return Module1.c(this.Handle);
    }

    public unsafe float GetMaximum()
    {
        return Module1.e(this.Handle);
    }

    public unsafe float GetAverage()
    {
        return Module1.d(this.Handle);
    }

    public unsafe void SetMinimum(float value)
    {
        Module1.d(this.Handle, value);
    }

    public unsafe float GetTolerance()
    {
        return Module1.f(this.Handle);
    }

    public unsafe void SetMaximum(float value)
    {
        Module1.e(this.Handle, value);
    }

    /// <summary>
    /// Returns the constant -1f without a native call.
    /// </summary>
    public float GetInvalidValue()
    {
        return -1f;
    }

    public unsafe void SetDepth(int depth)
    {
        Module1.a(this.Handle, depth);
    }

    public unsafe int GetLength()
    {
        return Module1.g(this.Handle);
    }

    public unsafe void SetLength(int length)
    {
        Module1.b(this.Handle, length);
    }

    public unsafe int GetOffset()
    {
        return Module1.h(this.Handle);
    }

    /// <summary>
    /// other's handle is passed first and this handle second; the ref parameter is never reassigned
    /// here.
    /// </summary>
    public unsafe void CopyFrom(ref LayerMeasure other)
    {
        Module1.a(other.Handle, this.Handle);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose14([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose14(true);
        GC.SuppressFinalize(this);
    }
}

public partial class NativeSettings : IDisposable
{
    internal unsafe NativeMarSettings* Handle;

    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    public unsafe int GetMode()
    {
        return Module1.a(this.Handle);
    }

    /// <summary>
    /// Module1.a is chosen by argument type: an int here, a float in SetScale, a bool in SetEnabled
    /// and a short in SetShortCode each bind to different overloads.
    /// </summary>
    public unsafe void SetMode(int mode)
    {
        Module1.a(this.Handle, mode);
    }

    public unsafe float GetScale()
    {
        return Module1.b(this.Handle);
    }

    public unsafe void SetScale(float scale)
    {
        Module1.a(this.Handle, scale);
    }

    public unsafe void SetCount(int count)
    {
        Module1.b(this.Handle, count);
    }

    public unsafe int GetCapacity()
    {
        return Module1.c(this.Handle);
    }

    public unsafe int GetIndex()
    {
        return Module1.d(this.Handle);
    }

    public unsafe void SetIndex(int index)
    {
        Module1.c(this.Handle, index);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsEnabled()
    {
        return Module1.e(this.Handle);
    }

    public unsafe void SetEnabled([MarshalAs(UnmanagedType.U1)] bool enabled)
    {
        Module1.a(this.Handle, enabled);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsVisible()
    {
        return Module1.f(this.Handle);
    }

    public unsafe void SetVisible([MarshalAs(UnmanagedType.U1)] bool visible)
    {
        Module1.b(this.Handle, visible);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsLocked()
    {
        return Module1.g(this.Handle);
    }

    public unsafe void SetLocked([MarshalAs(UnmanagedType.U1)] bool locked)
    {
        Module1.c(this.Handle, locked);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsInverted()
    {
        return Module1.h(this.Handle);
    }

    public unsafe void SetInverted([MarshalAs(UnmanagedType.U1)] bool inverted)
    {
        Module1.d(this.Handle, inverted);
    }

    public unsafe int GetPriority()
    {
        return Module1.i(this.Handle);
    }

    /// <summary>
    /// The int argument picks this Module1.d overload; SetInverted calls Module1.d with a bool.
    /// </summary>
    public unsafe void SetPriority(int priority)
    {
        Module1.d(this.Handle, priority);
    }

    /// <summary>
    /// Copies data into a block from Module1.aam and passes it with its length to Module1.a, then
    /// hands the block to Module1.c only when length &gt; 0. Three bytes go as a 3-byte block with
    /// length 3. An empty array still calls Module1.aam(0) and the native call, but Module1.c is
    /// skipped; null data throws at data.Length before anything else runs.
    /// </summary>
    public unsafe int WriteBytes(byte[] data)
    {
        int length = data.Length;
        sbyte* buffer = (sbyte*)Module1.aam((uint)length);
        IntPtr bufferPointer = (IntPtr)(void*)buffer;
        Marshal.Copy(data, 0, bufferPointer, length);
        int result = Module1.a(this.Handle, (void*)buffer, length);
        if (length > 0)
        {
            Module1.c((void*)buffer);
        }
        return result;
    }

    /// <summary>
    /// Always replaces data. A length from Module1.j of zero or less yields an empty array and
    /// Module1.k is never called; otherwise length bytes are copied from Module1.k's pointer into a
    /// new array.
    /// </summary>
    public unsafe void ReadBytes(ref byte[] data)
    {
        int length = Module1.j(this.Handle);
        if (length <= 0)
        {
            data = new byte[0];
        }
        else
        {
            void* source = Module1.k(this.Handle);
            data = new byte[length];
            Marshal.Copy((IntPtr)source, data, 0, length);
        }
    }

    /// <summary>
    /// Returns the same Module1.j value that ReadBytes uses to size its array.
    /// </summary>
    public unsafe int GetByteLength()
    {
        return Module1.j(this.Handle);
    }

    /// <summary>
    /// Same steps as WriteBytes, but the native call is Module1.b; ReadBuffer and GetBufferLength
    /// pair Module1.l for the length with Module1.m for the data.
    /// </summary>
    public unsafe int WriteBuffer(byte[] data)
    {
        int length = data.Length;
        sbyte* buffer = (sbyte*)Module1.aam((uint)length);
        IntPtr bufferPointer = (IntPtr)(void*)buffer;
        Marshal.Copy(data, 0, bufferPointer, length);
        int result = Module1.b(this.Handle, (void*)buffer, length);
        if (length > 0)
        {
            Module1.c((void*)buffer);
        }
        return result;
    }

    public unsafe void ReadBuffer(ref byte[] data)
    {
        int length = Module1.l(this.Handle);
        if (length <= 0)
        {
            data = new byte[0];
        }
        else
        {
            void* source = Module1.m(this.Handle);
            data = new byte[length];
            Marshal.Copy((IntPtr)source, data, 0, length);
        }
    }

    public unsafe int GetBufferLength()
    {
        return Module1.l(this.Handle);
    }

    public unsafe short GetShortCode()
    {
        return Module1.n(this.Handle);
    }

    public unsafe void SetShortCode(short code)
    {
        Module1.a(this.Handle, code);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose15([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DestroyInstance();
        }
        else
        {
            this.ReleaseNative();
        }
    }

    public void Dispose()
    {
        this.Dispose15(true);
        GC.SuppressFinalize(this);
    }
}

public partial class ExtendedSettings : NativeSettings
{
    private void DestroyInstance()
    {
        this.ReleaseNative();
    }

    /// <summary>
    /// ref arguments must match the parameter type exactly, so other is first copied into a
    /// NativeSettings local. Any reassignment made by the base call changes that local, not other.
    /// </summary>
    public void CopyFrom(ref ExtendedSettings other)
    {
        NativeSettings settings = other;
        base.CopyFrom(ref settings);
    }

    /// <summary>
    /// Each branch runs this class's release inside try, with the base release in finally, so
    /// NativeSettings still releases even if the first step throws. The return inside the true
    /// branch still runs finally, and it stops control from falling into the false branch.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose15([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            try
            {
                this.DestroyInstance();
                return;
            }
            finally
            {
                base.Dispose15(true);
            }
        }
        try
        {
            this.ReleaseNative();
        }
        finally
        {
            base.Dispose15(false);
        }
    }
}

/// <summary>
/// Plain holder; nothing enforces Min ≤ Max or ties PointCount to Values.Length, and Values is null
/// until assigned.
/// </summary>
public class BoundingBox
{
    public float MinX;
    public float MinY;
    public float MinZ;
    public float MaxX;
    public float MaxY;
    public float MaxZ;
    public int PointCount;
    public float[] Values;
}

/// <summary>
/// Plain holder whose fields start at 0; nothing validates their ranges.
/// </summary>
public class RenderSettings
{
    public float Brightness;
    public float Contrast;
    public float Gamma;
    public float Opacity;
    public float Threshold;
    public int Width;
    public int Height;
    public int Depth;
}

/// <summary>
/// Plain holder; Samples is null until assigned, and Index is not checked against anything.
/// </summary>
public class SliceFrame
{
    public float Left;
    public float Top;
    public float Right;
    public float Bottom;
    public int Index;
    public float[] Samples;
}

/// <summary>
/// Count is not linked to Intervals.Length, and holding the array does not dispose the Interval
/// objects, each of which needs its own Dispose.
/// </summary>
public class IntervalSet
{
    public Interval[] Intervals;
    public int Count;
}

/// <summary>
/// Plain holder; Indices is null until assigned, and nothing checks Stride against Width or
/// Channels.
/// </summary>
public class ImageGeometry
{
    public int Width;
    public int Height;
    public float OriginX;
    public float OriginY;
    public int Stride;
    public int[] Indices;
    public int Depth;
    public int Channels;
}
