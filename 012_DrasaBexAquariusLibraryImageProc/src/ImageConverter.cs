/*
 * Rewrites images held by the caller. 16-bit grey data runs through a lookup-table chain of
 * optional rescale, linear window and optional MONOCHROME1 inversion into an 8-bit or 32-bit
 * target. Planar 24-bit colour is interleaved, ConvertTo32Bit applies a fixed 0–255 window, and
 * 16-bit grey samples can be byte-swapped in place. Each conversion that takes the image by ref
 * builds a new image, disposes the old one and returns the new one through the ref, so callers
 * must drop any other reference to the original. The private RGB helpers clamp each sample into
 * per-channel table ranges and write three bytes per pixel.
 */
using System;
using System.Collections.Generic;
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	public partial class ImageConverter
	{
		/// <summary>
		/// Signed input is shifted to unsigned first, then the table chain maps it into a new image
		/// of the given format. On return image refers to that new image, and the original image,
		/// the table data and the operation have been disposed.
		/// </summary>
		private static void Convert16BitTo(ref Image image, int bitsStored, int rescaleIntercept, double rescaleSlope, int windowLevel, int windowWidth, string photometricInterpretation, int minPixelValue, int maxPixelValue, ImageFormat format)
		{
			if (ImageFormatHelper.IsSigned(image.Format))
			{
				int offset = 0;
				ImageSignedToUnsigned.Execute(image, bitsStored, out offset);
				// The shift adds offset to every stored value, so the intercept drops by offset times
				// slope to keep the same modality values; with offset 32768 and slope 1, an intercept
				// of -1024 becomes -33792.
				rescaleIntercept = rescaleIntercept - (int)(((double)offset) * rescaleSlope);
				// Only a supplied range is shifted; an equal pair is left alone because it is
				// replaced by the measured range below.
				if (minPixelValue != maxPixelValue)
				{
					minPixelValue = offset + minPixelValue;
					maxPixelValue = offset + maxPixelValue;
				}
			}
			Image destImage = new Image(image.Width, image.Height, 0, format);
			List<ImageLUTBuilderItem> lutItems = new List<ImageLUTBuilderItem>();
			// An identity rescale (slope 1, intercept 0) is left out of the chain. After a nonzero
			// signed offset the intercept is no longer 0, so that case always keeps the rescale
			// step.
			if (rescaleSlope != 1.0 || rescaleIntercept != 0)
			{
				lutItems.Add(new ImageLUTBuilderItemModalityLUTRescaleSlopeIntercept(rescaleSlope, rescaleIntercept));
			}
			lutItems.Add(new ImageLUTBuilderItemVOILUTLinear(windowLevel, windowWidth, 8));
			// The match ignores case, and a null interpretation compares unequal, so no inversion
			// is added for it.
			if (String.Compare(photometricInterpretation, "MONOCHROME1", StringComparison.OrdinalIgnoreCase) == 0)
			{
				lutItems.Add(new ImageLUTBuilderItemInvert(8));
			}
			// Equal min and max, e.g. 0 and 0, mean no range was supplied, and the source is
			// scanned for its actual minimum and maximum.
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
			imageLUT.LutData = ImageLUTBuilder.BuildLUT(lutItems, imageLUT.Source.Format, minPixelValue, maxPixelValue, format, null);
			imageLUT.Execute();
			// image switches to the destination before cleanup, so the Source disposed below is
			// the caller's original image, not the result.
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
			// The as-cast makes the dispose conditional on ImageLUT implementing IDisposable.
			IDisposable disposable = imageLUT as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		/// <summary>
		/// Pass equal min and max values to have the range measured from the image.
		/// </summary>
		public static void Convert16BitTo8BitUnsigned(ref Image image, int bitsStored, int rescaleIntercept, double rescaleSlope, int windowLevel, int windowWidth, string photometricInterpretation, int minPixelValue, int maxPixelValue)
		{
			ImageConverter.Convert16BitTo(ref image, bitsStored, rescaleIntercept, rescaleSlope, windowLevel, windowWidth, photometricInterpretation, minPixelValue, maxPixelValue, ImageFormat.GrayscaleUnsigned8Bit);
		}

		/// <summary>
		/// Same chain as the 8-bit variant, with Color32BitPixelOrder as the target format; the
		/// window item still gets 8 as its last argument.
		/// </summary>
		public static void Convert16BitTo32BitUnsigned(ref Image image, int bitsStored, int rescaleIntercept, double rescaleSlope, int windowLevel, int windowWidth, string photometricInterpretation, int minPixelValue, int maxPixelValue)
		{
			ImageConverter.Convert16BitTo(ref image, bitsStored, rescaleIntercept, rescaleSlope, windowLevel, windowWidth, photometricInterpretation, minPixelValue, maxPixelValue, ImageFormat.Color32BitPixelOrder);
		}

		/// <summary>
		/// Images in any other format are left untouched. Otherwise the planar original is disposed
		/// only after interleaving, and then the ref is replaced.
		/// </summary>
		public unsafe static void Convert24BitPlaneToPixelOrder(ref Image image)
		{
			if (image.Format == ImageFormat.Color24BitPlaneOrder)
			{
				Image destImage = new Image(image.Width, image.Height, 0, ImageFormat.Color24BitPixelOrder);
				// Each plane holds height times width bytes with no padding, so G starts at planeSize
				// and B at 2 * planeSize.
				int planeSize = image.Height*image.Width;
				byte* sourceR = (byte*)image.PixelData;
				byte* sourceG = (byte*)image.PixelData + planeSize;
				byte* sourceB = (byte*)image.PixelData + planeSize * 2;
				byte* destRow = (byte*)destImage.PixelData;
				// Sources advance without a break across rows because the planes are unpadded,
				// while the destination moves by Stride rather than 3 × width. For a 2 × 2 image
				// the planes R0..R3 G0..G3 B0..B3 give row 0 as R0 G0 B0 R1 G1 B1.
				for (int i = 0; i < image.Height; i++)
				{
					byte* dest = destRow;
					for (int j = 0; j < image.Width; j++)
					{
						*(dest++) = *(sourceR++);
						*(dest++) = *(sourceG++);
						*(dest++) = *(sourceB++);
					}
					destRow += destImage.Stride;
				}
				IDisposable disposable = image as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
				image = destImage;
			}
		}

		/// <summary>
		/// Every pixel passes through a fixed window of level 127 and width 256 over the 0–255
		/// range given to BuildLUT, plus inversion for MONOCHROME1. The result is a new
		/// Color32BitPixelOrder image that replaces the caller's. Unlike Convert16BitTo there is no
		/// rescale step, and the range is fixed rather than measured.
		/// </summary>
		public static void ConvertTo32Bit(ref Image image, string photometricInterpretation)
		{
			Image destImage = new Image(image.Width, image.Height, 0, ImageFormat.Color32BitPixelOrder);
			List<ImageLUTBuilderItem> lutItems = new List<ImageLUTBuilderItem>();
			lutItems.Add(new ImageLUTBuilderItemVOILUTLinear(127.0, 256.0, 8));
			if (String.Compare(photometricInterpretation, "MONOCHROME1", StringComparison.OrdinalIgnoreCase) == 0)
			{
				lutItems.Add(new ImageLUTBuilderItemInvert(8));
			}
			ImageLUT imageLUT = new ImageLUT();
			imageLUT.Source = image;
			imageLUT.Destination = destImage;
			imageLUT.LutData = ImageLUTBuilder.BuildLUT(lutItems, image.Format, 0, 255, destImage.Format, null);
			imageLUT.Execute();
			ImageLUTData lutData = imageLUT.LutData;
			if (lutData != null)
			{
				lutData.Dispose();
			}
			// Only the original image is disposed here; the destination lives on through the ref.
			IDisposable disposable = image as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			image = destImage;
		}

		/// <summary>
		/// Forwards to the two-argument overload with false.
		/// </summary>
		public static void ConvertRGBAToBGRA(Image image)
		{
			ImageConverter.ConvertRGBAToBGRA(image, false);
		}

		public unsafe static void ConvertBigEndianToLittleEndian(Image image)
		{
			// initIPP runs on every call, before the format check decides whether to swap.
			Module1.initIPP();
			// Only 16-bit grayscale data is swapped; any other format returns unchanged.
			if (image.Format == ImageFormat.GrayscaleUnsigned16Bit || image.Format == ImageFormat.GrayscaleSigned16Bit)
			{
				void* pixelData = image.PixelData;
				int imageSize = image.ImageSize;
				// Halving ImageSize gives the count of 16-bit values: 524288 bytes means 262144
				// values swapped in place.
				Module1.ippsSwapBytes_16u_I((ushort*)pixelData, imageSize / 2);
			}
		}

		public ImageConverter() : base() {
		}

		/// <summary>
		/// Maps each 8-bit sample through three 8-bit channel tables. Each table covers sample
		/// values from start to end - 1; a sample below start reads entry 0, and one at or above
		/// end reads the last entry. For example, with startR 10 and endR 20, sample 5 gives entry
		/// 0, 13 gives entry 3 and 25 gives entry 9.
		/// </summary>
		private unsafe static void ApplyRgbLut8BitSource8BitLut(byte* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, byte* pRLut, int startG, int endG, byte* pGLut, int startB, int endB, byte* pBLut, int lutShift)
		{
			byte* sourceRow = sourcePixelData;
			byte* dest;
			// The do-while loops run at least once, so zero or negative height, and width below,
			// are filtered first and the destination stays untouched.
			if (0 < height)
			{
				int rowsLeft = height;
				byte* destRow = destPixelData;
				do
				{
					byte* source = sourceRow;
					dest = destRow;
					if (0 < width)
					{
						// The shift count becomes an int in the shift expression and C# masks it
						// to 0–31.
						byte shift = (byte)lutShift;
						int columnsLeft = width;
						do
						{
							byte pixel = *source;
							byte red;
							if (pixel < startR)
							{
								red = *pRLut;
							}
							else
							{
								if (pixel >= endR)
								{
									red = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									red = *(pixel - startR + pRLut);
								}
							}
							byte green;
							if (pixel < startG)
							{
								green = *pGLut;
							}
							else
							{
								if (pixel >= endG)
								{
									green = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									green = *(pixel - startG + pGLut);
								}
							}
							byte blue;
							if (pixel < startB)
							{
								blue = *pBLut;
							}
							else
							{
								if (pixel >= endB)
								{
									blue = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									blue = *(pixel - startB + pBLut);
								}
							}
							*(dest++) = (byte)(red >> shift);
							*(dest++) = (byte)(green >> shift);
							*(dest++) = (byte)(blue >> shift);
							source++;
						} while (--columnsLeft > 0);
					}
					// Both strides count bytes, so padding at row ends is skipped on each side
					// while each row reads one byte per pixel and writes three.
					sourceRow += sourceStride;
					destRow += destStride;
				} while (--rowsLeft > 0);
			}
		}

		/// <summary>
		/// Uses the same clamped lookup with 16-bit entries, and lutShift brings each entry down to
		/// a byte. With lutShift 8, an entry of 0xABCD writes 0xAB. The byte cast keeps only the
		/// low 8 bits of the shifted entry.
		/// </summary>
		private unsafe static void ApplyRgbLut8BitSource16BitLut(byte* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, ushort* pRLut, int startG, int endG, ushort* pGLut, int startB, int endB, ushort* pBLut, int lutShift)
		{
			byte* sourceRow = sourcePixelData;
			byte* dest;
			if (0 < height)
			{
				int rowsLeft = height;
				byte* destRow = destPixelData;
				do
				{
					byte* source = sourceRow;
					dest = destRow;
					if (0 < width)
					{
						ushort shift = (ushort)lutShift;
						int columnsLeft = width;
						do
						{
							byte pixel = *source;
							ushort red;
							if (pixel < startR)
							{
								red = *pRLut;
							}
							else
							{
								if (pixel >= endR)
								{
									red = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									red = *(pixel - startR + pRLut);
								}
							}
							ushort green;
							if (pixel < startG)
							{
								green = *pGLut;
							}
							else
							{
								if (pixel >= endG)
								{
									green = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									green = *(pixel - startG + pGLut);
								}
							}
							ushort blue;
							if (pixel < startB)
							{
								blue = *pBLut;
							}
							else
							{
								if (pixel >= endB)
								{
									blue = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									blue = *(pixel - startB + pBLut);
								}
							}
							*(dest++) = (byte)(red >> shift);
							*(dest++) = (byte)(green >> shift);
							*(dest++) = (byte)(blue >> shift);
							source++;
						} while (--columnsLeft > 0);
					}
					sourceRow += sourceStride;
					destRow += destStride;
				} while (--rowsLeft > 0);
			}
		}

		/// <summary>
		/// 16-bit samples index 8-bit tables. sourceRow stays a byte pointer, so sourceStride
		/// counts bytes: an unpadded 100-pixel row has stride 200.
		/// </summary>
		private unsafe static void ApplyRgbLut16BitSource8BitLut(ushort* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, byte* pRLut, int startG, int endG, byte* pGLut, int startB, int endB, byte* pBLut, int lutShift)
		{
			byte* sourceRow = (byte*)sourcePixelData;
			byte* dest;
			if (0 < height)
			{
				int rowsLeft = height;
				byte* destRow = destPixelData;
				do
				{
					ushort* source = (ushort*)sourceRow;
					dest = destRow;
					if (0 < width)
					{
						byte shift = (byte)lutShift;
						int columnsLeft = width;
						do
						{
							// The full 16-bit sample is compared with the bounds, so tables can
							// start at any value up to 65535.
							ushort pixel = *source;
							byte red;
							if (pixel < startR)
							{
								red = *pRLut;
							}
							else
							{
								if (pixel >= endR)
								{
									red = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									red = *(pixel - startR + pRLut);
								}
							}
							byte green;
							if (pixel < startG)
							{
								green = *pGLut;
							}
							else
							{
								if (pixel >= endG)
								{
									green = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									green = *(pixel - startG + pGLut);
								}
							}
							byte blue;
							if (pixel < startB)
							{
								blue = *pBLut;
							}
							else
							{
								if (pixel >= endB)
								{
									blue = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									blue = *(pixel - startB + pBLut);
								}
							}
							*(dest++) = (byte)(red >> shift);
							*(dest++) = (byte)(green >> shift);
							*(dest++) = (byte)(blue >> shift);
							source++;
						} while (--columnsLeft > 0);
					}
					sourceRow += sourceStride;
					destRow += destStride;
				} while (--rowsLeft > 0);
			}
		}

		/// <summary>
		/// Both source and tables are 16-bit, and the same clamp and shift rules give three output
		/// bytes per pixel.
		/// </summary>
		private unsafe static void ApplyRgbLut16BitSource16BitLut(ushort* sourcePixelData, int sourceStride, int width, int height, byte* destPixelData, int destStride, int startR, int endR, ushort* pRLut, int startG, int endG, ushort* pGLut, int startB, int endB, ushort* pBLut, int lutShift)
		{
			byte* sourceRow = (byte*)sourcePixelData;
			byte* dest;
			if (0 < height)
			{
				int rowsLeft = height;
				byte* destRow = destPixelData;
				do
				{
					ushort* source = (ushort*)sourceRow;
					dest = destRow;
					if (0 < width)
					{
						ushort shift = (ushort)lutShift;
						int columnsLeft = width;
						do
						{
							ushort pixel = *source;
							ushort red;
							if (pixel < startR)
							{
								red = *pRLut;
							}
							else
							{
								if (pixel >= endR)
								{
									red = *(pRLut + (endR - startR) - 1);
								}
								else
								{
									red = *(pixel - startR + pRLut);
								}
							}
							ushort green;
							if (pixel < startG)
							{
								green = *pGLut;
							}
							else
							{
								if (pixel >= endG)
								{
									green = *(pGLut + (endG - startG) - 1);
								}
								else
								{
									green = *(pixel - startG + pGLut);
								}
							}
							ushort blue;
							if (pixel < startB)
							{
								blue = *pBLut;
							}
							else
							{
								if (pixel >= endB)
								{
									blue = *(pBLut + (endB - startB) - 1);
								}
								else
								{
									blue = *(pixel - startB + pBLut);
								}
							}
							*(dest++) = (byte)(red >> shift);
							*(dest++) = (byte)(green >> shift);
							*(dest++) = (byte)(blue >> shift);
							// Within a row the source moves one 2-byte sample per pixel; the next
							// row restarts from sourceRow plus the byte stride.
							source++;
						} while (--columnsLeft > 0);
					}
					sourceRow += sourceStride;
					destRow += destStride;
				} while (--rowsLeft > 0);
			}
		}
	}
}
