/*
 * Owns a 184-byte native block built from a VLIContext and a VolumeImage; lookup, selection, move,
 * intersection and count calls forward to Module1 with that handle, and Dispose destroys and frees
 * it. ParamEntry pairs an index with a Point3D and no method here uses it.
 */
using System;

public class NvrContext : IDisposable
{
    internal unsafe NvrHandle* handle;

    public unsafe NvrContext(DrasaBex.Aquarius.ManagedNvr.VLIContext ctx, VolumeImage volume)
    {
        NvrHandle* pObj = (NvrHandle*)Module1.Allocate(184u);
        NvrHandle* result;
        try
        {
            // A null allocation leaves the handle null; if construction throws, the raw block is
            // freed and the exception rethrown.
            result = pObj != null ? Module1.NvrConstruct(pObj, ctx.context, volume.handle) : null;
        }
        catch
        {
            Module1.Deallocate(pObj, 184u);
            throw;
        }
        handle = result;
    }

    private unsafe void ReleaseNative()
    {
        NvrHandle* ptr = handle;
        if (ptr != null)
        {
            NvrHandle* pThis = ptr;
            Module1.NvrDestroy(pThis);
            Module1.Deallocate(pThis, 184u);
            // Nulling the handle turns a repeated release into a no-op.
            handle = null;
        }
    }

    public unsafe int LookupById(VolumeImage volume)
    {
        return Module1.NvrLookupById(handle, volume.handle);
    }

    public unsafe int LookupByIndex(int index)
    {
        return Module1.NvrLookupByIndex(handle, index);
    }

    public unsafe int SelectIndex(int index)
    {
        return Module1.NvrSelectIndex(handle, index);
    }

    public unsafe int MoveIndex(int index)
    {
        return Module1.NvrMoveIndex(handle, index);
    }

    public unsafe int IntersectRanges(Point3D first, Point3D second, Point3D third)
    {
        // Only the three points' handles reach Module1, in the given order.
        return Module1.NvrIntersectRanges(handle, first.Handle, second.Handle, third.Handle);
    }

    public unsafe int GetCount()
    {
        return Module1.NvrGetCount(handle);
    }

    protected virtual void Dispose25(bool disposing)
    {
        ReleaseNative();
    }

    public void Dispose()
    {
        Dispose25(true);
        GC.SuppressFinalize(this);
    }

    public class ParamEntry
    {
        public int Index;
        public Point3D Value;
        public ParamEntry() { }
    }
}
