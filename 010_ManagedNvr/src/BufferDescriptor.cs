/*
 * Stores raw source and target pixel pointers, the image width, height and stride, and an index
 * array with its used count and capacity. It only keeps what the constructor receives and frees
 * none of that memory.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;

internal class BufferDescriptor
{
	public unsafe byte* SourceData;

	public unsafe byte* TargetData;

	public int Width;

	public int Height;

	public int Stride;

	public unsafe uint* Indices;

	public int Count;

	public int Capacity;

	public unsafe BufferDescriptor(byte* sourceData, byte* targetData, int width, int height, int stride, uint* indices, int count, int capacity)
	{
		SourceData = sourceData;
		TargetData = targetData;
		Width = width;
		Height = height;
		Stride = stride;
		Indices = indices;
		Count = count;
		Capacity = capacity;
	}
}
