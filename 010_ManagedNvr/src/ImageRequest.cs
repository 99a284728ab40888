/// <summary>
/// Holds a VolumeImage's native pointer, an optional HistogramBuffer, and count, index and offset
/// arrays that the caller fills in.
/// </summary>
public class ImageRequest
{
	public unsafe ImageRequest(VolumeImage image, HistogramBuffer histogram)
	{
		this.Handle = image.handle;
		this.Histogram = histogram;
	}

	public unsafe ImageRequest(VolumeImage image)
	{
		this.Handle = image.handle;
	}

	public unsafe EntryPointer* Handle;

	public int Count;

	public int[] Indices;

	public int[] Offsets;

	public HistogramBuffer Histogram;
}
