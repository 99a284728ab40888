/*
 * Hands a source byte buffer, plus an image's pixel buffer and its capacity, to Module1.fs and
 * returns that call's bool. The lossy entry point forwards to the lossless one, so both share one
 * path.
 */
using System.Runtime.InteropServices;
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	internal class ImageCompressionAQOPJ
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool DecompressJPEG2000Lossless(byte* srcBuffer, uint srcBufferSize, Image destImage)
		{
			uint capacity;
			uint pixelCount = (uint)(destImage.Width * destImage.Height);
			// Capacity is bytes per pixel times width times height, so a 512 × 512 image at 2
			// bytes per pixel gives 524288.
			capacity = (uint)destImage.BytePerPixel * pixelCount;
			return Module1.fs(srcBuffer, srcBufferSize, (byte*)destImage.PixelData, capacity);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool DecompressJPEG2000Lossy(byte* srcBuffer, uint srcBufferSize, Image destImage)
		{
			return ImageCompressionAQOPJ.DecompressJPEG2000Lossless(srcBuffer, srcBufferSize, destImage);
		}

		public ImageCompressionAQOPJ() : base() {
		}
	}
}
