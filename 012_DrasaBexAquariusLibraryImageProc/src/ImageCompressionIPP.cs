/*
 * Forwarding members: lossless JPEG 2000 compression calls the lossy compressor with 0 as its
 * second argument, and both lossy decompressors delegate straight to their lossless counterparts
 * with unchanged arguments.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	internal partial class ImageCompressionIPP
	{
		public static DrasaBex.Aquarius.Library.Win32.UnmanagedMemory CompressJPEG2000Lossless(Image srcImage)
		{
			return ImageCompressionIPP.CompressJPEG2000Lossy(srcImage, 0);
		}

		public unsafe static void DecompressJPEGLossy(byte* srcBuffer, uint srcBufferSize, Image destImage)
		{
			ImageCompressionIPP.DecompressJPEGLossless(srcBuffer, srcBufferSize, destImage);
		}

		public unsafe static void DecompressJPEG2000Lossy(byte* srcBuffer, uint srcBufferSize, Image destImage)
		{
			ImageCompressionIPP.DecompressJPEG2000Lossless(srcBuffer, srcBufferSize, destImage);
		}

		public ImageCompressionIPP() : base() {
		}
	}
}
