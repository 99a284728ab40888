/*
 * Holds scan settings as public float and Vector3 fields plus a nested three-float window type; it
 * has no methods, checks or set defaults.
 */
#region

using DrasaBex.Aquarius.Core.Math;

#endregion

public class ScanParameters
{
    #region variables

    public float Threshold;
    public float Tolerance;
    public float Scale;
    public Vector3 Center;
    public Vector3 Normal;
    public float LowerBound;
    public float UpperBound;

    #endregion

    #region component

    public class ScanWindow
    {
        public float Level;
        public float Width;
        public float Offset;
    }

    #endregion
}
