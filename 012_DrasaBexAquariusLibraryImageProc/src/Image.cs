/*
 * Base image over a native buffer. Width, height, stride and format describe the pixels, and
 * PixelData returns the buffer's data pointer plus dataOffset. Subclasses such as ImageBitmap and
 * ImageArea override PixelData to point at memory not allocated here. Create picks a wrapper by
 * the runtime type of its argument. Dispose and the finalizer both end in Free, which hands the
 * buffer to NativeMethods.ReleaseBuffer.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class Image : IDisposable
    {
        protected int width;

        protected int height;

        protected int stride;

        protected ImageFormat format;

        /// <summary>
        /// Free passes this to NativeMethods.ReleaseBuffer as a RefCount pointer and then clears it
        /// together with dataOffset.
        /// </summary>
        protected unsafe Buffer* data;

        protected int dataOffset;

        protected virtual unsafe void Init()
        {
            width = 0;
            height = 0;
            stride = 0;
            format = ImageFormat.Unknown;
            data = null;
            dataOffset = 0;
        }

        protected virtual unsafe void Free()
        {
            Buffer* buffer = data;
            if (buffer != null)
            {
                NativeMethods.ReleaseBuffer((RefCount*)buffer);
            }
            data = null;
            dataOffset = 0;
        }

        /// <summary>
        /// Rgba and RgbaMask count as four bytes; Unknown and any other value throw.
        /// </summary>
        protected static int GetBytePerPixel(ImageFormat argFormat)
        {
            switch (argFormat)
            {
            case ImageFormat.GrayscaleUnsigned8Bit:
            case ImageFormat.GrayscaleSigned8Bit:
                return 1;
            case ImageFormat.GrayscaleUnsigned16Bit:
            case ImageFormat.GrayscaleSigned16Bit:
                return 2;
            case ImageFormat.Color24BitPixelOrder:
            case ImageFormat.Color24BitPlaneOrder:
                return 3;
            case ImageFormat.Color32BitPixelOrder:
            case ImageFormat.Rgba:
            case ImageFormat.RgbaMask:
                return 4;
            default:
                throw new InvalidImageFormatException();
            }
        }

        /// <summary>
        /// Init runs first so every field has its empty value before AllocImage sets up the buffer.
        /// </summary>
        public Image(int argWidth, int argHeight, int argStride, ImageFormat argFormat)
        {
            Init();
            AllocImage(argWidth, argHeight, argStride, argFormat);
        }

        internal Image()
        {
            Init();
        }

        ~Image()
        {
            Free();
        }

        /// <summary>
        /// Rounds the row size up to a multiple of 16 bytes. Width 10 in 24-bit color gives 30
        /// bytes, and (30 + 15) &amp; -16 gives 32. Width 0 gives 0.
        /// </summary>
        public static int GetAlignedStride(int argWidth, ImageFormat argFormat)
        {
            int result;
            switch (argFormat)
            {
            case ImageFormat.GrayscaleUnsigned8Bit:
            case ImageFormat.GrayscaleSigned8Bit:
                result = 1;
                break;
            case ImageFormat.GrayscaleUnsigned16Bit:
            case ImageFormat.GrayscaleSigned16Bit:
                result = 2;
                break;
            case ImageFormat.Color24BitPixelOrder:
            case ImageFormat.Color24BitPlaneOrder:
                result = 3;
                break;
            case ImageFormat.Color32BitPixelOrder:
            case ImageFormat.Rgba:
            case ImageFormat.RgbaMask:
                result = 4;
                break;
            default:
                throw new InvalidImageFormatException();
            }
            return (result * argWidth + 15) & -16;
        }

        public virtual int Width
        {
            get
            {
                return width;
            }
        }

        public virtual int Height
        {
            get
            {
                return height;
            }
        }

        public virtual int Stride
        {
            get
            {
                return stride;
            }
        }

        public virtual ImageFormat Format
        {
            get
            {
                return format;
            }
            internal set
            {
                format = value;
            }
        }

        /// <summary>
        /// True only when every size is nonzero, the pointer from the possibly overridden PixelData
        /// is non-null and the format is known.
        /// </summary>
        public virtual unsafe bool IsValid
        {
            get
            {
                if (width == 0)
                {
                    return false;
                }
                if (height == 0)
                {
                    return false;
                }
                if (stride == 0)
                {
                    return false;
                }
                if (PixelData == null)
                {
                    return false;
                }
                return format != ImageFormat.Unknown;
            }
        }

        public virtual int BytePerPixel
        {
            get
            {
                switch (format)
                {
                case ImageFormat.GrayscaleUnsigned8Bit:
                case ImageFormat.GrayscaleSigned8Bit:
                    return 1;
                case ImageFormat.GrayscaleUnsigned16Bit:
                case ImageFormat.GrayscaleSigned16Bit:
                    return 2;
                case ImageFormat.Color24BitPixelOrder:
                case ImageFormat.Color24BitPlaneOrder:
                    return 3;
                case ImageFormat.Color32BitPixelOrder:
                case ImageFormat.Rgba:
                case ImageFormat.RgbaMask:
                    return 4;
                default:
                    throw new InvalidImageFormatException();
                }
            }
        }

        /// <summary>
        /// Bytes from the first row to the end of the last, computed from the virtual Stride and
        /// Height.
        /// </summary>
        public virtual int ImageSize
        {
            get
            {
                return Stride * Height;
            }
        }

        /// <summary>
        /// Null when no buffer is attached; otherwise the address dataOffset bytes past the
        /// buffer's start.
        /// </summary>
        public virtual unsafe void* PixelData
        {
            get
            {
                Buffer* buffer = data;
                if (buffer == null)
                {
                    return null;
                }
                sbyte* bufferData = (sbyte*)NativeMethods.GetBufferData(buffer);
                return (void*)((long)dataOffset + (long)bufferData);
            }
        }

        public virtual unsafe Size Size
        {
            get
            {
                return new Size(Width, Height);
            }
        }

        /// <summary>
        /// A null source matches no case and throws InvalidSourceImageException. Bitmap and Image
        /// sources get wrappers that do not dispose the source, so disposing the returned Image
        /// leaves the argument alive.
        /// </summary>
        public static Image Create(object source)
        {
            if (source is Bitmap)
            {
                return new ImageBitmap(source);
            }
            if (source is Image)
            {
                Image image = source as Image;
                return new ImageArea(0, 0, image.Width, image.Height, image, false);
            }
            if (source is ImageLUTData)
            {
                return new Image_LUT(source);
            }
            if (source is BitmapBuffer)
            {
                return new ImageBitmapBuffer(source);
            }
            throw new InvalidSourceImageException();
        }

        /// <summary>
        /// Subclasses reach this through base.Dispose after releasing what they hold, so the buffer
        /// is freed on every disposal path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.Free();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
