using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class Image
    {
        /// <summary>
        /// Gives the image its own pixel buffer; a stride of 0 takes the 16-byte aligned stride.
        /// </summary>
        protected unsafe void AllocImage(int argWidth, int argHeight, int argStride, ImageFormat argFormat)
        {
            if (argStride == 0)
            {
                argStride = GetAlignedStride(argWidth, argFormat);
            }
            Free();
            data = Buffer.Create(argStride * argHeight);
            width = argWidth;
            height = argHeight;
            stride = argStride;
            format = argFormat;
            dataOffset = 0;
        }

        /// <summary>
        /// Frees a pixel block that an image allocated outside its shared buffer.
        /// </summary>
        protected static unsafe void delete(void* block)
        {
            Marshal.FreeHGlobal((IntPtr)block);
        }

        /// <summary>
        /// A Bitmap over this image's pixels (no copy): 8-bit grey as indexed with a grey palette,
        /// 24-bit and 32-bit colour as RGB and ARGB. It is valid while the image's pixels are.
        /// </summary>
        public unsafe Bitmap Bitmap
        {
            get
            {
                PixelFormat pixelFormat;
                switch (Format)
                {
                case ImageFormat.GrayscaleUnsigned8Bit:
                    pixelFormat = PixelFormat.Format8bppIndexed;
                    break;
                case ImageFormat.Color24BitPixelOrder:
                    pixelFormat = PixelFormat.Format24bppRgb;
                    break;
                case ImageFormat.Color32BitPixelOrder:
                    pixelFormat = PixelFormat.Format32bppArgb;
                    break;
                default:
                    throw new InvalidImageFormatException();
                }
                Bitmap bitmap = new Bitmap(Width, Height, Stride, pixelFormat, (IntPtr)PixelData);
                if (pixelFormat == PixelFormat.Format8bppIndexed)
                {
                    ColorPalette palette = bitmap.Palette;
                    for (int i = 0; i < 256; i++)
                    {
                        palette.Entries[i] = Color.FromArgb(i, i, i);
                    }
                    bitmap.Palette = palette;
                }
                return bitmap;
            }
        }
    }

    public partial class ImageExternal
    {
        /// <summary>
        /// Takes the format from the DICOM attributes, copies Stride times Height bytes of pixel data
        /// from the stream into a block this image owns, and keeps the external object to dispose
        /// with the image.
        /// </summary>
        private unsafe void Init(int argumentWidth, int argumentHeight, int argumentStride,
            int argumentPixelRepresentation, int argumentBitsAllocated, int argumentPlanes, int argumentPlanarConfiguration,
            Stream argumentPixelData, IDisposable argumentExternal)
        {
            ImageFormat imageFormat = ImageFormatHelper.GetImageFormat(argumentPixelRepresentation, argumentBitsAllocated, argumentPlanes, argumentPlanarConfiguration);
            if (imageFormat == ImageFormat.Unknown)
            {
                throw new InvalidImageFormatException();
            }
            width = argumentWidth;
            height = argumentHeight;
            stride = argumentStride;
            format = imageFormat;
            _externalObject = argumentExternal;
            int size = argumentStride * argumentHeight;
            _pixelData = (byte*)Marshal.AllocHGlobal(size);
            _needToFreePixelData = true;
            byte[] chunk = new byte[65536];
            int done = 0;
            int read;
            while (done < size && (read = argumentPixelData.Read(chunk, 0, Math.Min(chunk.Length, size - done))) > 0)
            {
                Marshal.Copy(chunk, 0, (IntPtr)(_pixelData + done), read);
                done += read;
            }
        }
    }

    internal partial class ImageBitmapBuffer
    {
        private unsafe void Init(BitmapBuffer bitmapBuffer)
        {
            if (bitmapBuffer == null || bitmapBuffer.Bits == null)
            {
                throw new InvalidSourceImageException();
            }
            width = bitmapBuffer.Size.Width;
            height = bitmapBuffer.Size.Height;
            stride = bitmapBuffer.BitsStride;
            format = ImageFormat.Color32BitPixelOrder;
            _pBits = bitmapBuffer.Bits;
        }
    }

    public partial class ImageLUTData
    {
        private unsafe void ReleaseUnmanaged()
        {
            if (data != null)
            {
                Buffer.Destroy(data);
                data = null;
            }
        }

        /// <summary>
        /// The table is the identity when every entry from min to max maps a value to itself; for
        /// 32-bit entries, to the opaque grey of that value.
        /// </summary>
        internal unsafe void CheckIfIsIdentityLUT(int minPixelValue, int maxPixelValue)
        {
            void* value = GetData()->Value;
            for (int i = minPixelValue; i <= maxPixelValue; i++)
            {
                uint entry = elementBytes == 1 ? ((byte*)value)[i] : elementBytes == 2 ? ((ushort*)value)[i] : ((uint*)value)[i];
                uint identity = elementBytes == 4 ? 0xFF000000u + (uint)i * 0x010101u : (uint)i;
                if (entry != identity || (elementBytes == 4 && i > 255))
                {
                    _isIdentityLut = false;
                    return;
                }
            }
            _isIdentityLut = true;
        }

        /// <summary>
        /// Draws the table left to right over the bitmap's width, each column in its entry's colour:
        /// grey for 8-bit and 16-bit entries (the high byte), the ARGB value for 32-bit entries.
        /// </summary>
        public unsafe Bitmap ToBitmap(Size size)
        {
            Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            void* value = GetData()->Value;
            for (int x = 0; x < size.Width; x++)
            {
                int i = (int)((long)x * numberOfElements / size.Width);
                Color color;
                switch (elementBytes)
                {
                case 1:
                    color = Color.FromArgb(((byte*)value)[i], ((byte*)value)[i], ((byte*)value)[i]);
                    break;
                case 2:
                    int grey = ((ushort*)value)[i] >> 8;
                    color = Color.FromArgb(grey, grey, grey);
                    break;
                default:
                    color = Color.FromArgb(((int*)value)[i]);
                    break;
                }
                for (int y = 0; y < size.Height; y++)
                {
                    bitmap.SetPixel(x, y, color);
                }
            }
            return bitmap;
        }
    }

    internal partial class ImageLUTBuilderData
    {
        private unsafe void ReleaseUnmanaged()
        {
            if (_data != null)
            {
                Buffer.Destroy(_data);
                _data = null;
            }
        }
    }
}
