/// <summary>
/// Holds fill parameters; the constructor selects kBaseA and kB_Overwrite_A, both value 1, and
/// zeroes the numbers, leaving Source at its default.
/// </summary>
public class FillSettings
{
	public enum FillOption
	{
		kBaseA = 1,
		kBaseB,
		kFill
	}
	public enum OverwriteOrder
	{
		kB_Overwrite_A = 1,
		kA_Overwrite_B,
		kB_Overwrite_A_useLUT,
		kA_Overwrite_B_useLUT
	}
	public FillOption Option;
	public int Threshold;
	public OverwriteOrder Order;
	public int Depth;
	public NativeMatrix Source;
	public float Opacity;
	public FillSettings()
	{
		this.Option = FillOption.kBaseA;
		this.Threshold = 0;
		this.Order = OverwriteOrder.kB_Overwrite_A;
		this.Depth = 0;
		this.Opacity = 0f;
	}
}
