namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	// The codec methods the ImageCompressionIPP wrappers call. Their bodies were native code over the IPP
	// JPEG and JPEG 2000 codec (the Jpeg*/Jpeg2K* functions Module1.cs declares), which is not in the
	// files; they are declared as Module1.cs declares its native functions. Nothing calls the codec class.
	internal partial class ImageCompressionIPP
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		internal static extern DrasaBex.Aquarius.Library.Win32.UnmanagedMemory CompressJPEG2000Lossy(Image srcImage, int quality);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		internal static extern unsafe void DecompressJPEGLossless(byte* srcBuffer, uint srcBufferSize, Image destImage);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		internal static extern unsafe void DecompressJPEG2000Lossless(byte* srcBuffer, uint srcBufferSize, Image destImage);
	}
}
