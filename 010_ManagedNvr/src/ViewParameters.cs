/// <summary>
/// Groups view settings as public fields; the constructor sets only Brightness and Gamma, to 0,
/// which equals their default, so every field starts at its default.
/// </summary>
public class ViewParameters
{
    public Point3D Origin;
    public Point3D Target;
    public float Near;
    public float Far;
    public float Width;
    public float Height;
    public float Scale;
    public float Opacity;
    public float Threshold;
    public ushort Channel;
    public short Shift;
    public int Mode;
    public string Name;
    public string Description;
    public float Gamma;
    public float Brightness;
    public ViewParameters()
    {
        Brightness = 0f;
        Gamma = 0f;
    }
}
