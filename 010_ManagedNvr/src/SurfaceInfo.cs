/*
 * Copies the descriptive values of a native surface into managed fields once, in the constructor,
 * and afterwards serves them without touching native memory. Strings are converted with
 * ToManagedString, and floats are read directly. It keeps no native pointer, so the dispose path
 * has nothing to release and the getters keep working after Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

/// <summary>
/// Managed copy of the descriptive values of a native surface.
/// </summary>
public class SurfaceInfo : IDisposable
{
    internal string Name;
    internal string Description;
    internal string Vendor;
    internal string Model;
    internal string Version;
    internal string Serial;
    internal string Category;
    /// <summary>
    /// The surface constructor does not assign Comment, so GetComment returns null after it.
    /// </summary>
    internal string Comment;
    internal float Weight;
    internal float Height;
    internal float Scale;

    /// <summary>
    /// Takes a snapshot, so later changes to the surface are not seen. The surface pointer is used
    /// only during this call and is not stored.
    /// </summary>
    public unsafe SurfaceInfo(NativeSurface* surface)
    {
        Name = NativeMethods.ToManagedString(NativeMethods.GetSurfaceName(surface));
        Description = NativeMethods.ToManagedString(NativeMethods.GetSurfaceDescription(surface));
        Category = NativeMethods.ToManagedString(NativeMethods.GetSurfaceCategory(surface));
        Weight = NativeMethods.GetSurfaceWeight(surface);
        Height = NativeMethods.GetSurfaceHeight(surface);
        Vendor = NativeMethods.ToManagedString(NativeMethods.GetSurfaceVendor(surface));
        Scale = NativeMethods.GetSurfaceScale(surface);
        Model = NativeMethods.ToManagedString(NativeMethods.GetSurfaceModel(surface));
        Version = NativeMethods.ToManagedString(NativeMethods.GetSurfaceVersion(surface));
        Serial = NativeMethods.ToManagedString(NativeMethods.GetSurfaceSerial(surface));
    }

    /// <summary>
    /// Leaves every string null and every float 0.
    /// </summary>
    public SurfaceInfo()
    {
    }

    /// <summary>
    /// Empty because the object holds only managed copies. DisposeCore calls one of these two
    /// methods, and Dispose still suppresses finalization.
    /// </summary>
    private void DisposedHandling()
    {
    }

    private void ReleaseNative()
    {
    }

    public string GetName()
    {
        return Name;
    }

    public string GetDescription()
    {
        return Description;
    }

    public string GetVendor()
    {
        return Vendor;
    }

    public string GetModel()
    {
        return Model;
    }

    public string GetVersion()
    {
        return Version;
    }

    public string GetSerial()
    {
        return Serial;
    }

    public string GetCategory()
    {
        return Category;
    }

    public string GetComment()
    {
        return Comment;
    }

    public float GetWeight()
    {
        return Weight;
    }

    public float GetHeight()
    {
        return Height;
    }

    public float GetScale()
    {
        return Scale;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposedHandling();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        DisposeCore(true);
        GC.SuppressFinalize(this);
    }
}
