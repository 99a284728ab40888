/// <summary>
/// Groups three Point3D values as public fields with no behavior.
/// </summary>
public class VertexTriple
{
    public Point3D First;
    public Point3D Second;
    public Point3D Third;
}
