/// <summary>
/// Holds seven public integer settings whose defaults the constructor assigns; callers may change
/// any field afterward, since nothing checks them.
/// </summary>
public class ColorWindowDefaults
{
    public int Mode;
    public int Offset;
    public int Bias;
    public int Maximum;
    public int Step;
    public int Divisor;
    public int Threshold;
    public ColorWindowDefaults()
    {
        this.Mode = 4098;
        this.Offset = 0;
        this.Step = 1;
        this.Divisor = 1;
        this.Threshold = 1064;
        this.Bias = 0;
        this.Maximum = 4095;
    }
}
