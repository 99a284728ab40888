using System;

/// <summary>
/// A point or vector of three doubles held in a 24-byte native block (Handle), the layout the
/// native calls and the 24-byte point slots (BoundsBuffer) share.
/// </summary>
public class Point3D : IDisposable
{
    internal unsafe BoundsBuffer* Handle;

    public Point3D() : this(0.0, 0.0, 0.0)
    {
    }

    public unsafe Point3D(double x, double y, double z)
    {
        Handle = (BoundsBuffer*)Module1.aao(24U);
        double* values = (double*)Handle;
        values[0] = x;
        values[1] = y;
        values[2] = z;
    }

    public unsafe double X { get { return ((double*)Handle)[0]; } }

    public unsafe double Y { get { return ((double*)Handle)[1]; } }

    public unsafe double Z { get { return ((double*)Handle)[2]; } }

    private unsafe void ReleaseNative()
    {
        if (Handle != null)
        {
            Module1.a((void*)Handle, 24U);
            Handle = null;
        }
    }

    public void Dispose()
    {
        ReleaseNative();
        GC.SuppressFinalize(this);
    }

    ~Point3D()
    {
        ReleaseNative();
    }
}
