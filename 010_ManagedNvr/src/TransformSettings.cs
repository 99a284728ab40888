/*
 * Plain holder for transform request values: a request ID, a type, an offset point, a view index
 * and a list of 2D points, each exposed as a read-write property. The padding and reserved fields
 * have no property and nothing here sets them.
 */
using System;
using System.Collections.Generic;

public class TransformSettings
{
    private UInt32 _RequestID;
    private UInt32 _Type;
    private Point3D _Offset;
    private Int16 _ViewIndex;
    private Int16 _Padding_;
    private Int16 _Reserved1;
    private Int16 _Reserved2;
    private List<Point3D> _in_2DPts;

    public TransformSettings()
    {
        // In2DPoints starts null, not empty, while Offset starts as a new Point3D, so only the
        // point list needs a null check before use.
        _in_2DPts = null;
        _Offset = new Point3D();
    }

    public UInt32 RequestID
    {
        get
        {
            return _RequestID;
        }
        set
        {
            _RequestID = value;
        }
    }

    public UInt32 Type
    {
        get
        {
            return _Type;
        }
        set
        {
            this._Type = value;
        }
    }

    public Point3D Offset
    {
        get
        {
            return _Offset;
        }
        set
        {
            _Offset = value;
        }
    }

    public Int16 ViewIndex
    {
        get
        {
            return _ViewIndex;
        }
        set
        {
            _ViewIndex = value;
        }
    }

    public System.Collections.Generic.List<Point3D> In2DPoints
    {
        get
        {
            return _in_2DPts;
        }
        set
        {
            _in_2DPts = value;
        }
    }

    public enum PluginTranform
    {
        kVLITransformFlatView3DTo2D = 0,
    }
}
