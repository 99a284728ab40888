using System;
using System.Collections.Generic;
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	public partial class ImageConverter
	{
		/// <summary>
		/// Windows a 16-bit grayscale image into the requested format, replacing the caller's image
		/// and disposing the original.
		/// </summary>
		private static void Convert16BitTo(ref Image image, int bitsStored, int rescaleIntercept, double rescaleSlope, int windowLevel, int windowWidth, string photometricInterpretation, int minPixelValue, int maxPixelValue, ImageFormat format)
		{
			// Signed pixels are shifted to unsigned first, so the intercept and any given range
			// must be moved by the same offset.
			if (ImageFormatHelper.IsSigned(image.Format))
			{
				int num = 0;
				ImageSignedToUnsigned.Execute(image, bitsStored, out num);
				// The shift adds num to every stored value, so the intercept drops by num times
				// slope to keep the same modality values; with num 32768 and slope 1, an intercept
				// of -1024 becomes -33792.
				rescaleIntercept = rescaleIntercept - (int)(((double)num) * rescaleSlope);
				// Equal min and max mean no range was supplied, and it is measured later from the
				// shifted pixels, so it is left unshifted here.
				if (minPixelValue != maxPixelValue)
				{
					minPixelValue = num + minPixelValue;
					maxPixelValue = num + maxPixelValue;
				}
			}
			Image destImage = new Image(image.Width, image.Height, 0, format);
			List<ImageLUTBuilderItem> list = new List<ImageLUTBuilderItem>();
			// The modality step is added only when it changes values; the identity slope 1 and
			// intercept 0 is skipped.
			if (rescaleSlope != 1.0 || rescaleIntercept != 0)
			{
				list.Add(new ImageLUTBuilderItemModalityLUTRescaleSlopeIntercept(rescaleSlope, rescaleIntercept));
			}
			list.Add(new ImageLUTBuilderItemVOILUTLinear(windowLevel, windowWidth, 8));
			// MONOCHROME1 shows low values as bright, so the windowed output is inverted after the
			// VOI step.
			if (String.Compare(photometricInterpretation, "MONOCHROME1", StringComparison.OrdinalIgnoreCase) == 0)
			{
				list.Add(new ImageLUTBuilderItemInvert(8));
			}
			// The range is measured only after any signed shift, so it matches the pixels the LUT
			// will index.
			if (minPixelValue == maxPixelValue)
			{
				ImageMinMax imageMinMax = new ImageMinMax();
				imageMinMax.Source = image;
				imageMinMax.Execute();
				minPixelValue = imageMinMax.Min;
				maxPixelValue = imageMinMax.Max;
			}
			ImageLUT imageLUT = new ImageLUT();
			imageLUT.Source = image;
			imageLUT.Destination = destImage;
			imageLUT.LutData = ImageLUTBuilder.BuildLUT(list, imageLUT.Source.Format, minPixelValue, maxPixelValue, format, null);
			imageLUT.Execute();
			// The destination replaces the caller's image before the source is disposed, so the
			// reference never points at freed data.
			image = imageLUT.Destination;
			ImageLUTData lutData = imageLUT.LutData;
			if (lutData != null)
			{
				lutData.Dispose();
			}
			IDisposable source = imageLUT.Source;
			if (source != null)
			{
				source.Dispose();
			}
			IDisposable disposable = imageLUT as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		public static void Convert16BitTo8BitUnsigned(ref Image image, int bitsStored, int rescaleIntercept, double rescaleSlope, int windowLevel, int windowWidth, string photometricInterpretation, int minPixelValue, int maxPixelValue)
		{
			ImageConverter.Convert16BitTo(ref image, bitsStored, rescaleIntercept, rescaleSlope, windowLevel, windowWidth, photometricInterpretation, minPixelValue, maxPixelValue, ImageFormat.GrayscaleUnsigned8Bit);
		}

		public static void Convert16BitTo32BitUnsigned(ref Image image, int bitsStored, int rescaleIntercept, double rescaleSlope, int windowLevel, int windowWidth, string photometricInterpretation, int minPixelValue, int maxPixelValue)
		{
			ImageConverter.Convert16BitTo(ref image, bitsStored, rescaleIntercept, rescaleSlope, windowLevel, windowWidth, photometricInterpretation, minPixelValue, maxPixelValue, ImageFormat.Color32BitPixelOrder);
		}

		/// <summary>
		/// Interleaves planar RGB (all R, then all G, then all B) into RGB triples; other formats
		/// are left untouched.
		/// </summary>
		public unsafe static void Convert24BitPlaneToPixelOrder(ref Image image)
		{
			if (image.Format == ImageFormat.Color24BitPlaneOrder)
			{
				Image image2 = new Image(image.Width, image.Height, 0, ImageFormat.Color24BitPixelOrder);
				// Each plane holds height times width bytes with no padding, so G starts at num
				// and B at 2 * num.
				int num = image.Height*image.Width;
				byte* ptr = (byte*)((void*)image.PixelData);
				byte* ptr2 = (byte*)((void*)((IntPtr)((void*)image.PixelData) + num));
				byte* ptr3 = (byte*)((void*)((IntPtr)((void*)image.PixelData) + num * 2));
				byte* ptr4 = (byte*)((void*)image2.PixelData);
				for (int i = 0; i < image.Height; i++)
				{
					byte* ptr5 = ptr4;
					for (int j = 0; j < image.Width; j++)
					{
						*(ptr5++) = *(ptr++);
						*(ptr5++) = *(ptr2++);
						*(ptr5++) = *(ptr3++);
					}
					// Only the destination uses its stride; the planar source is read as tightly
					// packed.
					ptr4 += image2.Stride;
				}
				IDisposable disposable = image as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				image = image2;
			}
		}

		/// <summary>
		/// Maps 8-bit grayscale into 32-bit output with a window covering the full 0 to 255 range.
		/// </summary>
		public static void ConvertTo32Bit(ref Image image, string photometricInterpretation)
		{
			Image destImage = new Image(image.Width, image.Height, 0, ImageFormat.Color32BitPixelOrder);
			List<ImageLUTBuilderItem> list = new List<ImageLUTBuilderItem>();
			list.Add(new ImageLUTBuilderItemVOILUTLinear(127.0, 256.0, 8));
			if (String.Compare(photometricInterpretation, "MONOCHROME1", StringComparison.OrdinalIgnoreCase) == 0)
			{
				list.Add(new ImageLUTBuilderItemInvert(8));
			}
			ImageLUT imageLUT = new ImageLUT();
			imageLUT.Source = image;
			imageLUT.Destination = destImage;
			imageLUT.LutData = ImageLUTBuilder.BuildLUT(list, image.Format, 0, 255, destImage.Format, null);
			imageLUT.Execute();
			ImageLUTData lutData = imageLUT.LutData;
			if (lutData != null)
			{
				lutData.Dispose();
			}
			// Only the source is disposed before the reference is replaced by the destination.
			IDisposable disposable = image as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			image = destImage;
		}

		public static void ConvertRGBAToBGRA(Image image)
		{
			ImageConverter.ConvertRGBAToBGRA(image, false);
		}

		public unsafe static void ConvertBigEndianToLittleEndian(Image image)
		{
			// IPP is initialised before the swap on every call.
			Module1.initIPP();
			// Only 16-bit grayscale is byte-swapped; other formats are left as they are.
			if (image.Format == ImageFormat.GrayscaleUnsigned16Bit || image.Format == ImageFormat.GrayscaleSigned16Bit)
			{
				void* pixelData = image.PixelData;
				int imageSize = image.ImageSize;
				// The swap counts 16-bit elements, so the byte size is halved, for example 1024
				// bytes gives 512 swaps.
				Module1.ippsSwapBytes_16u_I((ushort*)((void*)pixelData), imageSize / 2);
			}
		}

		public ImageConverter() : base() {
		}

		/// <summary>
		/// Maps each 8-bit source value through three per-channel LUTs into packed RGB triples,
		/// shifting each entry right by lutShift.
		/// </summary>
		private unsafe static void ApplyRgbLut8BitSource8BitLut(byte* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, byte* pRLut, int startG, int endG, byte* pGLut, int startB, int endB, byte* pBLut, int lutShift)
		{
			byte* ptr = sourcePixelData;
			byte* ptr4;
			if (0 < height)
			{
				int num = height;
				byte* ptr2 = destPixelData;
				do
				{
					byte* ptr3 = ptr;
					ptr4 = ptr2;
					if (0 < width)
					{
						byte b = (byte)lutShift;
						int num2 = width;
						do
						{
							byte b2 = *ptr3;
							byte b3;
							// Values below a LUT's start take its first entry and values at or
							// past its end take its last, so reads stay inside [start, end).
							if (b2 < startR)
							{
								b3 = *pRLut;
							}
							else
							{
								if (b2 >= endR)
								{
									b3 = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									b3 = *(b2 - startR + pRLut);
								}
							}
							byte b4;
							if (b2 < startG)
							{
								b4 = *pGLut;
							}
							else
							{
								if (b2 >= endG)
								{
									b4 = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									b4 = *(b2 - startG + pGLut);
								}
							}
							byte b5;
							if (b2 < startB)
							{
								b5 = *pBLut;
							}
							else
							{
								if (b2 >= endB)
								{
									b5 = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									b5 = *(b2 - startB + pBLut);
								}
							}
							*(ptr4++) = (byte)((int)b3 >> (int)b);
							*(ptr4++) = (byte)((int)b4 >> (int)b);
							*(ptr4++) = (byte)((int)b5 >> (int)b);
							ptr3++;
						} while (--num2 > 0);
					}
					// Rows advance by stride, so padding at the end of a row is never read or
					// written.
					ptr += sourceStride;
					ptr2 += destStride;
				} while (--num > 0);
			}
		}

		/// <summary>
		/// Same as the 8-bit LUT version, but the 16-bit entries are shifted and then truncated to
		/// one byte.
		/// </summary>
		private unsafe static void ApplyRgbLut8BitSource16BitLut(byte* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, ushort* pRLut, int startG, int endG, ushort* pGLut, int startB, int endB, ushort* pBLut, int lutShift)
		{
			byte* ptr = sourcePixelData;
			byte* ptr4;
			if (0 < height)
			{
				int num = height;
				byte* ptr2 = destPixelData;
				do
				{
					byte* ptr3 = ptr;
					ptr4 = ptr2;
					if (0 < width)
					{
						ushort num2 = (ushort)lutShift;
						int num3 = width;
						do
						{
							byte b = *ptr3;
							ushort num4;
							if (b < startR)
							{
								num4 = *pRLut;
							}
							else
							{
								if (b >= endR)
								{
									num4 = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									num4 = *(b - startR + pRLut);
								}
							}
							ushort num5;
							if (b < startG)
							{
								num5 = *pGLut;
							}
							else
							{
								if (b >= endG)
								{
									num5 = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									num5 = *(b - startG + pGLut);
								}
							}
							ushort num6;
							if (b < startB)
							{
								num6 = *pBLut;
							}
							else
							{
								if (b >= endB)
								{
									num6 = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									num6 = *(b - startB + pBLut);
								}
							}
							*(ptr4++) = (byte)(num4 >> (int)num2);
							*(ptr4++) = (byte)(num5 >> (int)num2);
							*(ptr4++) = (byte)(num6 >> (int)num2);
							ptr3++;
						} while (--num3 > 0);
					}
					ptr += sourceStride;
					ptr2 += destStride;
				} while (--num > 0);
			}
		}

		/// <summary>
		/// The 16-bit source stride is counted in bytes, so the row pointer is stepped as a byte
		/// pointer.
		/// </summary>
		private unsafe static void ApplyRgbLut16BitSource8BitLut(ushort* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, byte* pRLut, int startG, int endG, byte* pGLut, int startB, int endB, byte* pBLut, int lutShift)
		{
			byte* ptr = (byte*)sourcePixelData;
			byte* ptr4;
			if (0 < height)
			{
				int num = height;
				byte* ptr2 = destPixelData;
				do
				{
					ushort* ptr3 = (ushort*)ptr;
					ptr4 = ptr2;
					if (0 < width)
					{
						byte b = (byte)lutShift;
						int num2 = width;
						do
						{
							ushort num3 = *ptr3;
							byte b2;
							if (num3 < startR)
							{
								b2 = *pRLut;
							}
							else
							{
								if (num3 >= endR)
								{
									b2 = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									b2 = *(num3 - startR + pRLut);
								}
							}
							byte b3;
							if (num3 < startG)
							{
								b3 = *pGLut;
							}
							else
							{
								if (num3 >= endG)
								{
									b3 = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									b3 = *(num3 - startG + pGLut);
								}
							}
							byte b4;
							if (num3 < startB)
							{
								b4 = *pBLut;
							}
							else
							{
								if (num3 >= endB)
								{
									b4 = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									b4 = *(num3 - startB + pBLut);
								}
							}
							*(ptr4++) = (byte)((int)b2 >> (int)b);
							*(ptr4++) = (byte)((int)b3 >> (int)b);
							*(ptr4++) = (byte)((int)b4 >> (int)b);
							ptr3++;
						} while (--num2 > 0);
					}
					ptr += sourceStride;
					ptr2 += destStride;
				} while (--num > 0);
			}
		}

		/// <summary>
		/// Both the source values and the LUT entries are 16 bits; the output is still one byte per
		/// channel.
		/// </summary>
		private unsafe static void ApplyRgbLut16BitSource16BitLut(ushort* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, ushort* pRLut, int startG, int endG, ushort* pGLut, int startB, int endB, ushort* pBLut, int lutShift)
		{
			byte* ptr = (byte*)sourcePixelData;
			byte* ptr4;
			if (0 < height)
			{
				int num = height;
				byte* ptr2 = destPixelData;
				do
				{
					ushort* ptr3 = (ushort*)ptr;
					ptr4 = ptr2;
					if (0 < width)
					{
						ushort num2 = (ushort)lutShift;
						int num3 = width;
						do
						{
							ushort num4 = *ptr3;
							ushort num5;
							if (num4 < startR)
							{
								num5 = *pRLut;
							}
							else
							{
								if (num4 >= endR)
								{
									num5 = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									num5 = *(num4 - startR + pRLut);
								}
							}
							ushort num6;
							if (num4 < startG)
							{
								num6 = *pGLut;
							}
							else
							{
								if (num4 >= endG)
								{
									num6 = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									num6 = *(num4 - startG + pGLut);
								}
							}
							ushort num7;
							if (num4 < startB)
							{
								num7 = *pBLut;
							}
							else
							{
								if (num4 >= endB)
								{
									num7 = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									num7 = *(num4 - startB + pBLut);
								}
							}
							*(ptr4++) = (byte)(num5 >> (int)num2);
							*(ptr4++) = (byte)(num6 >> (int)num2);
							*(ptr4++) = (byte)(num7 >> (int)num2);
							ptr3++;
						} while (--num3 > 0);
					}
					ptr += sourceStride;
					ptr2 += destStride;
				} while (--num > 0);
			}
		}
	}
}
