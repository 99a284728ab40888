/// <summary>
/// A plain holder that pairs a VolumeImage with a count and an index array.
/// </summary>
public class ImageSelection
{
	public ImageSelection()
	{
	}

	public VolumeImage Image;

	public int Count;

	public int[] Indices;
}
