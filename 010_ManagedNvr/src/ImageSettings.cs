/*
 * Plain container of two parallel groups, A and B, each with a point list, a bounding box and a
 * scale, plus counts and an offset; nothing here fills or checks them, and Dispose only suppresses
 * finalization.
 */
using System;

public class ImageSettings : IDisposable
{
    public Int16 flagsA;
    public Int16 flagsB;
    public Int16 flagsC;
    public Int16 flagsD;
    public System.Collections.Generic.List<Point3D> itemsA;
    public BoundingBox originA;
    public Single scaleA;
    public System.Collections.Generic.List<Point3D> itemsB;
    public BoundingBox originB;
    public Single scaleB;
    public Int32 countA;
    public Int32 countB;
    public Single offset;

    public ImageSettings(ImageSettings v)
    {

    }

    public ImageSettings()
    {

    }

    protected virtual void Dispose32(bool disposing)
    {
    }

    public void Dispose()
    {
        Dispose32(true);
        System.GC.SuppressFinalize(this);
    }
}
