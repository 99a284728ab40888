/*
 * Holds six float, seven Vector3 and three double public fields. Callers set them, since the empty
 * constructor assigns nothing.
 */
using DrasaBex.Aquarius.Core.Math;

public class MeasurementRecord
{
    public float Scale;
    public float Offset;
    public float Weight;
    public float Tolerance;
    public float Gain;
    public float Bias;
    public Vector3 Origin;
    public Vector3 Direction;
    public Vector3 Normal;
    public Vector3 Center;
    public Vector3 Axis;
    public Vector3 Up;
    public Vector3 Extent;
    public double Length;
    public double Width;
    public double Depth;

    public MeasurementRecord()
    {
    }
}
