/// <summary>
/// Holds two floats, ScaleX and ScaleY, both starting at zero.
/// </summary>
public class FloatPair3
{
    public float ScaleX;
    public float ScaleY;

    public FloatPair3()
    {
    }
}
