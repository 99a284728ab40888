using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class BitmapBuffer
    {
        // The buffer's pixels: 32-bit premultiplied ARGB rows in native memory (as in a DIB section) with a
        // GDI+ Bitmap over them that Graphics draws on. This takes the place of the GDI memory DC and DIB
        // section, so hDC and hBitmap stay null.
        private PixelMemory pixelMemory;

        private Bitmap pixelBitmap;

        private sealed class PixelMemory : SafeHandleZeroOrMinusOneIsInvalid
        {
            internal PixelMemory(int size)
                : base(true)
            {
                SetHandle(Marshal.AllocHGlobal(size));
            }

            protected override bool ReleaseHandle()
            {
                Marshal.FreeHGlobal(handle);
                return true;
            }
        }

        internal unsafe void* Bits
        {
            get { return pixelMemory == null ? null : (void*)pixelMemory.DangerousGetHandle(); }
        }

        internal int BitsStride
        {
            get { return _bitmapWidth * 4; }
        }

        /// <summary>
        /// Sets the buffer's size and makes the viewport the whole buffer. The pixels are reallocated
        /// (and cleared to transparent black) only when the size grows past the allocated bitmap.
        /// </summary>
        public void Resize(Size size)
        {
            if (size.Width > _bitmapWidth || size.Height > _bitmapHeight || pixelMemory == null)
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                    graphics = null;
                }
                if (pixelBitmap != null)
                {
                    pixelBitmap.Dispose();
                }
                if (pixelMemory != null)
                {
                    pixelMemory.Dispose();
                }
                _bitmapWidth = Math.Max(size.Width, _bitmapWidth);
                _bitmapHeight = Math.Max(size.Height, _bitmapHeight);
                pixelMemory = new PixelMemory(BitsStride * _bitmapHeight);
                pixelBitmap = new Bitmap(_bitmapWidth, _bitmapHeight, BitsStride, PixelFormat.Format32bppPArgb, pixelMemory.DangerousGetHandle());
                graphics = Graphics.FromImage(pixelBitmap);
                byte[] zero = new byte[BitsStride];
                for (int y = 0; y < _bitmapHeight; y++)
                {
                    Marshal.Copy(zero, 0, pixelMemory.DangerousGetHandle() + y * BitsStride, BitsStride);
                }
            }
            _width = size.Width;
            _height = size.Height;
            viewport = new Rectangle(Point.Empty, size);
        }

        /// <summary>
        /// Paints the buffer's srcRect into dstRect of the destination, copying (not blending) and
        /// stretching with the nearest pixel when the sizes differ.
        /// </summary>
        public void Draw(Graphics destination, Rectangle dstRect, Rectangle srcRect)
        {
            if (destination != null && pixelBitmap != null)
            {
                CompositingMode compositingMode = destination.CompositingMode;
                InterpolationMode interpolationMode = destination.InterpolationMode;
                PixelOffsetMode pixelOffsetMode = destination.PixelOffsetMode;
                destination.CompositingMode = CompositingMode.SourceCopy;
                destination.InterpolationMode = InterpolationMode.NearestNeighbor;
                destination.PixelOffsetMode = PixelOffsetMode.Half;
                destination.DrawImage(pixelBitmap, dstRect, srcRect, GraphicsUnit.Pixel);
                destination.CompositingMode = compositingMode;
                destination.InterpolationMode = interpolationMode;
                destination.PixelOffsetMode = pixelOffsetMode;
            }
        }

        /// <summary>
        /// Draws srcRect of a 32-bit image into dstRect of the destination, blended by each pixel's
        /// alpha.
        /// </summary>
        public void AlphaBlend(Graphics destination, Image image, Rectangle dstRect, Rectangle srcRect)
        {
            if (destination != null && image != null)
            {
                using (Bitmap bitmap = image.Bitmap)
                {
                    destination.DrawImage(bitmap, dstRect, srcRect, GraphicsUnit.Pixel);
                }
            }
        }

        /// <summary>
        /// A new 32-bit ARGB bitmap holding the image with every alpha scaled by constantAlpha
        /// (0 to 1). The caller disposes it.
        /// </summary>
        public static unsafe Bitmap ApplyConstantAlphaToSourceAlpha(Image image, float constantAlpha)
        {
            Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            Image target = Image.Create(bitmap);
            try
            {
                ImageCopy.Execute(image, Point.Empty, target, Point.Empty, image.Size, false);
                for (int y = 0; y < target.Height; y++)
                {
                    byte* p = (byte*)target.PixelData + (long)y * target.Stride;
                    for (int x = 0; x < target.Width; x++, p += 4)
                    {
                        p[3] = (byte)Math.Round(p[3] * constantAlpha);
                    }
                }
            }
            finally
            {
                target.Dispose();
            }
            return bitmap;
        }
    }
}
