using System;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    // The pixel workers of the image operations. Each does what the IPP function the library declares
    // for it in Module1.cs did (named on each method), as a managed loop over the rows.

    public partial class ImageLUT
    {
        /// <summary>
        /// Maps each grey source pixel through the table into the destination (ippiLUTPalette_8u_C1R,
        /// _16u_C1R, _16u8u_C1R, _8u32u_C1R, _16u32u_C1R): dst = table[src], the source value masked
        /// to the table's bit size. The table's element size must match the destination's pixel size.
        /// </summary>
        public unsafe void Execute()
        {
            Image source = srcImage;
            Image destination = destImage;
            if (source == null || !source.IsValid)
            {
                throw new InvalidSourceImageException();
            }
            if (destination == null || !destination.IsValid || lutData == null || lutData.BytesPerElement != destination.BytePerPixel)
            {
                throw new InvalidDestinationImageException();
            }
            if (source.Width != destination.Width || source.Height != destination.Height)
            {
                throw new DifferentSourceDestinationSizeException();
            }
            if (source.Format != ImageFormat.GrayscaleUnsigned8Bit && source.Format != ImageFormat.GrayscaleUnsigned16Bit)
            {
                throw new InvalidImageFormatException();
            }
            bool source16 = source.Format == ImageFormat.GrayscaleUnsigned16Bit;
            int mask = lutData.NumberOfElements - 1;
            byte* table = (byte*)lutData.GetData()->Value;
            int width = source.Width;
            for (int y = 0; y < source.Height; y++)
            {
                byte* s = (byte*)source.PixelData + (long)y * source.Stride;
                byte* d = (byte*)destination.PixelData + (long)y * destination.Stride;
                for (int x = 0; x < width; x++)
                {
                    int v = (source16 ? ((ushort*)s)[x] : s[x]) & mask;
                    switch (lutData.BytesPerElement)
                    {
                    case 1:
                        d[x] = table[v];
                        break;
                    case 2:
                        ((ushort*)d)[x] = ((ushort*)table)[v];
                        break;
                    default:
                        ((uint*)d)[x] = ((uint*)table)[v];
                        break;
                    }
                }
            }
        }
    }

    public partial class ImageCopy
    {
        /// <summary>
        /// Copies the source rows into the destination rows (ippiCopy_8u_C1R over width times bytes
        /// per pixel).
        /// </summary>
        public unsafe void Execute()
        {
            if (srcImage == null || !srcImage.IsValid)
            {
                throw new InvalidSourceImageException();
            }
            if (destImage == null || !destImage.IsValid || destImage.BytePerPixel != srcImage.BytePerPixel)
            {
                throw new InvalidDestinationImageException();
            }
            if (srcImage.Width != destImage.Width || srcImage.Height != destImage.Height)
            {
                throw new DifferentSourceDestinationSizeException();
            }
            int rowBytes = srcImage.Width * srcImage.BytePerPixel;
            for (int y = 0; y < srcImage.Height; y++)
            {
                System.Buffer.MemoryCopy((byte*)srcImage.PixelData + (long)y * srcImage.Stride, (byte*)destImage.PixelData + (long)y * destImage.Stride, rowBytes, rowBytes);
            }
        }
    }

    public partial class ImageClear
    {
        /// <summary>
        /// Sets every pixel to Value (ippiSet_8u_C1R, _16u_C1R, _8u_C3R, _8u_C4R): the pixel takes
        /// the low bytes of Value in memory order, so a 32-bit pixel gets Value as ARGB.
        /// </summary>
        public unsafe void Execute()
        {
            if (srcImage == null || !srcImage.IsValid)
            {
                throw new InvalidSourceImageException();
            }
            int bytePerPixel = srcImage.BytePerPixel;
            int value = _value;
            byte* pixel = (byte*)&value;
            for (int y = 0; y < srcImage.Height; y++)
            {
                byte* d = (byte*)srcImage.PixelData + (long)y * srcImage.Stride;
                for (int x = 0; x < srcImage.Width; x++)
                {
                    for (int c = 0; c < bytePerPixel; c++)
                    {
                        *d++ = pixel[c];
                    }
                }
            }
        }
    }

    public partial class ImageMinMax
    {
        /// <summary>
        /// Finds the smallest and largest pixel of a grey image (ippiMinMax_8u_C1R, _16u_C1R,
        /// _16s_C1R; signed 8-bit is read signed).
        /// </summary>
        public unsafe void Execute()
        {
            Image source = srcImage;
            if (source == null || !source.IsValid)
            {
                throw new InvalidSourceImageException();
            }
            ImageFormat format = source.Format;
            if (!ImageFormatHelper.IsGrayscale(format))
            {
                throw new InvalidImageFormatException();
            }
            int minValue = int.MaxValue;
            int maxValue = int.MinValue;
            for (int y = 0; y < source.Height; y++)
            {
                byte* s = (byte*)source.PixelData + (long)y * source.Stride;
                for (int x = 0; x < source.Width; x++)
                {
                    int v;
                    switch (format)
                    {
                    case ImageFormat.GrayscaleUnsigned8Bit:
                        v = s[x];
                        break;
                    case ImageFormat.GrayscaleSigned8Bit:
                        v = ((sbyte*)s)[x];
                        break;
                    case ImageFormat.GrayscaleUnsigned16Bit:
                        v = ((ushort*)s)[x];
                        break;
                    default:
                        v = ((short*)s)[x];
                        break;
                    }
                    if (v < minValue)
                    {
                        minValue = v;
                    }
                    if (v > maxValue)
                    {
                        maxValue = v;
                    }
                }
            }
            min = minValue;
            max = maxValue;
        }
    }

    public partial class ImageSignedToUnsigned
    {
        /// <summary>
        /// Replaces each signed pixel, in place, by its entry in the sign-extending table built for
        /// BitsStored, marks the image unsigned and sets RescaleOffset to what the table adds (128 for
        /// 8 bits, 32768 for 16).
        /// </summary>
        public unsafe void Execute()
        {
            Image source = srcImage;
            if (source == null || !source.IsValid)
            {
                throw new InvalidSourceImageException();
            }
            ImageFormat format = source.Format;
            void* table;
            switch (format)
            {
            case ImageFormat.GrayscaleSigned8Bit:
                table = BuildSignedToUnsignedLut8(8, _bitsStored);
                break;
            case ImageFormat.GrayscaleSigned16Bit:
                table = BuildSignedToUnsignedLut16(16, _bitsStored);
                break;
            default:
                throw new InvalidImageFormatException();
            }
            try
            {
                for (int y = 0; y < source.Height; y++)
                {
                    byte* s = (byte*)source.PixelData + (long)y * source.Stride;
                    for (int x = 0; x < source.Width; x++)
                    {
                        if (format == ImageFormat.GrayscaleSigned8Bit)
                        {
                            s[x] = ((byte*)table)[s[x]];
                        }
                        else
                        {
                            ((ushort*)s)[x] = ((ushort*)table)[((ushort*)s)[x]];
                        }
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal((IntPtr)table);
            }
            source.Format = ImageFormatHelper.GetUnsignedFormat(format);
            rescaleOffset = format == ImageFormat.GrayscaleSigned8Bit ? 128 : 32768;
        }
    }

    public partial class ImageAlphaBlend
    {
        /// <summary>
        /// Composites BlendImage over SourceDestImage in place, both 32-bit ARGB (ippiAlphaComp_8u_AC4R
        /// with ippAlphaOver): colour = aB * B + (1 - aB) * aD * D, alpha = aB + (1 - aB) * aD.
        /// </summary>
        public unsafe void Execute()
        {
            Image blend = _blendImage;
            Image destination = _srcDestImage;
            if (blend == null || !blend.IsValid || blend.BytePerPixel != 4)
            {
                throw new InvalidSourceImageException();
            }
            if (destination == null || !destination.IsValid || destination.BytePerPixel != 4)
            {
                throw new InvalidDestinationImageException();
            }
            if (blend.Width != destination.Width || blend.Height != destination.Height)
            {
                throw new DifferentSourceDestinationSizeException();
            }
            for (int y = 0; y < blend.Height; y++)
            {
                byte* s = (byte*)blend.PixelData + (long)y * blend.Stride;
                byte* d = (byte*)destination.PixelData + (long)y * destination.Stride;
                for (int x = 0; x < blend.Width; x++, s += 4, d += 4)
                {
                    double alphaBlend = s[3] / 255.0;
                    double alphaDest = d[3] / 255.0;
                    for (int c = 0; c < 3; c++)
                    {
                        d[c] = (byte)Math.Round(alphaBlend * s[c] + (1.0 - alphaBlend) * alphaDest * d[c]);
                    }
                    d[3] = (byte)Math.Round(255.0 * (alphaBlend + (1.0 - alphaBlend) * alphaDest));
                }
            }
        }
    }

    public partial class ImageConverter
    {
        /// <summary>
        /// Swaps the first and third byte of every 4-byte pixel in place (ippiSwapChannels_8u_C4IR
        /// with order 2, 1, 0, 3), so RGBA becomes BGRA, the library's 32-bit pixel order. With
        /// opaque set, the alpha byte becomes 255.
        /// </summary>
        public unsafe static void ConvertRGBAToBGRA(Image image, bool opaque)
        {
            if (image.BytePerPixel != 4)
            {
                throw new InvalidImageFormatException();
            }
            for (int y = 0; y < image.Height; y++)
            {
                byte* p = (byte*)image.PixelData + (long)y * image.Stride;
                for (int x = 0; x < image.Width; x++, p += 4)
                {
                    byte red = p[0];
                    p[0] = p[2];
                    p[2] = red;
                    if (opaque)
                    {
                        p[3] = 255;
                    }
                }
            }
            image.Format = ImageFormat.Color32BitPixelOrder;
        }
    }
}
