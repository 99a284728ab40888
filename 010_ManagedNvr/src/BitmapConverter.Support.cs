using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/// <summary>
/// Source area of a conversion: o x p pixels of t bytes each at r, scaled by s. DescriptorBuilder
/// fills the output size (i x j) and, when the scale is not 1, a resampled buffer n.
/// </summary>
public class BitmapDescriptor
{
    public float s;
    public int p;
    public int q;
    public int o;
    public int t;
    public int i;
    public int j;
    public unsafe byte* r;
    public unsafe byte* n;
}

internal static class DescriptorBuilder
{
    /// <summary>
    /// Nearest-neighbour resampling of the source area; scale 1 keeps the source (n stays null).
    /// </summary>
    public static unsafe void a(BitmapDescriptor descriptor)
    {
        float scale = (descriptor.s > 0f) ? descriptor.s : 1f;
        descriptor.i = (int)(descriptor.o * scale);
        descriptor.j = (int)(descriptor.q * scale);
        if (scale == 1f || descriptor.r == null || descriptor.i <= 0 || descriptor.j <= 0)
        {
            descriptor.i = descriptor.o;
            descriptor.j = descriptor.q;
            return;
        }
        int bytes = descriptor.t;
        byte* target = (byte*)Module1.aam((uint)(descriptor.i * descriptor.j * bytes));
        for (int y = 0; y < descriptor.j; y++)
        {
            int sy = Math.Min(descriptor.p - 1, (int)(y / scale));
            for (int x = 0; x < descriptor.i; x++)
            {
                int sx = Math.Min(descriptor.o - 1, (int)(x / scale));
                byte* src = descriptor.r + (sy * descriptor.o + sx) * bytes;
                byte* dst = target + (y * descriptor.i + x) * bytes;
                for (int k = 0; k < bytes; k++)
                {
                    dst[k] = src[k];
                }
            }
        }
        descriptor.n = target;
    }
}

/// <summary>
/// A circle (centre a, b and radius c, in pixels) outside which masked copies leave the target.
/// </summary>
internal class CircleMask
{
    public int a;
    public int b;
    public int c;
}

/// <summary>
/// Conversion settings: an optional source descriptor (a) and a lookup table for grey data (b).
/// </summary>
public class ConversionOptions
{
    public BitmapDescriptor a;
    public byte[] b;
}

public partial class BitmapConverter
{
    protected partial class BitmapLocker
    {
        public unsafe BitmapLocker(Bitmap bitmap, ImageLockMode mode)
        {
            this.bitmap = bitmap;
            width = bitmap.Width;
            height = bitmap.Height;
            bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), mode, bitmap.PixelFormat);
            stride = bitmapData.Stride;
            scan0 = (byte*)bitmapData.Scan0.ToPointer();
            resource = new Rectangle(0, 0, width, height);
        }

        /// <summary>
        /// The area the locker covered, as the conversions return it.
        /// </summary>
        public ValueType CreateResult()
        {
            return new Rectangle(0, 0, width, height);
        }

        ~BitmapLocker()
        {
            Dispose43(false);
        }
    }

    /// <summary>
    /// Row packer: copies height rows of width * bytesPerPixel bytes from a bitmap whose rows are
    /// padded to 4 bytes into a buffer with no padding.
    /// </summary>
    internal static unsafe void a(byte* source, byte* target, int width, int height, int bytesPerPixel)
    {
        int rowBytes = width * bytesPerPixel;
        int stride = (rowBytes + 3) & ~3;
        for (int y = 0; y < height; y++)
        {
            Buffer.MemoryCopy(source + y * stride, target + y * rowBytes, rowBytes, rowBytes);
        }
    }

    /// <summary>
    /// Copies a fetched render image (24-bit RGB rows) into a 24 or 32 bpp bitmap of the same size.
    /// </summary>
    internal static unsafe void b(Image image, Bitmap bitmap, ConversionOptions options)
    {
        byte* pixels = image.GetPixels();
        if (pixels == null)
        {
            return;
        }
        using (BitmapLocker target = new BitmapLocker(bitmap, ImageLockMode.WriteOnly))
        {
            int width = Math.Min(image.GetWidth(), target.GetWidth());
            int height = Math.Min(image.GetHeight(), target.GetHeight());
            if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
            {
                // Bitmap rows are stored B, G, R.
                for (int y = 0; y < height; y++)
                {
                    ReverseRgb24Rows(pixels + y * image.GetWidth() * 3, target.GetBytePointer() + y * target.GetStride(), width, 1);
                }
            }
            else
            {
                for (int y = 0; y < height; y++)
                {
                    ConvertRgb24RowToArgb32(pixels + y * image.GetWidth() * 3, (uint*)(target.GetBytePointer() + y * target.GetStride()), width);
                }
            }
        }
    }

    private static unsafe void ConvertRgb24RowToArgb32(byte* source, uint* target, int width)
    {
        for (int x = 0; x < width; x++)
        {
            target[x] = 0xFF000000u | (uint)(source[0] << 16) | (uint)(source[1] << 8) | source[2];
            source += 3;
        }
    }

    /// <summary>
    /// Colour to colour: 24 or 32 bpp source into a 24 or 32 bpp target of at most the same size.
    /// </summary>
    private static unsafe ValueType ConvertColor(Bitmap sourceBitmap, Bitmap targetBitmap, ConversionOptions options)
    {
        using (BitmapLocker source = new BitmapLocker(sourceBitmap, ImageLockMode.ReadOnly))
        using (BitmapLocker target = new BitmapLocker(targetBitmap, ImageLockMode.WriteOnly))
        {
            int sourceBytes = Image_BytesPerPixel(sourceBitmap.PixelFormat);
            int targetBytes = Image_BytesPerPixel(targetBitmap.PixelFormat);
            if (sourceBytes < 3 || targetBytes < 3)
            {
                throw new NotSupportedException();
            }
            int width = Math.Min(source.GetWidth(), target.GetWidth());
            int height = Math.Min(source.GetHeight(), target.GetHeight());
            for (int y = 0; y < height; y++)
            {
                byte* src = source.GetBytePointer() + y * source.GetStride();
                byte* dst = target.GetBytePointer() + y * target.GetStride();
                for (int x = 0; x < width; x++)
                {
                    dst[0] = src[0];
                    dst[1] = src[1];
                    dst[2] = src[2];
                    if (targetBytes == 4)
                    {
                        dst[3] = (sourceBytes == 4 && sourceBitmap.PixelFormat == PixelFormat.Format32bppArgb) ? src[3] : (byte)255;
                    }
                    src += sourceBytes;
                    dst += targetBytes;
                }
            }
            return target.CreateResult();
        }
    }

    private static int Image_BytesPerPixel(PixelFormat format)
    {
        return System.Drawing.Image.GetPixelFormatSize(format) / 8;
    }

    private static void FillBitmap(Bitmap bitmap, Color color)
    {
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            graphics.Clear(color);
        }
    }

    /// <summary>
    /// Fills level 0 of an A8R8G8B8 or X8R8G8B8 texture with the colour.
    /// </summary>
    private static void FillTexture(object surface, Color color)
    {
        if (!IsSupportedTexture(surface))
        {
            throw new NotSupportedException();
        }
        Microsoft.DirectX.Direct3D.Surface level = ((Microsoft.DirectX.Direct3D.Texture)surface).GetSurfaceLevel(0);
        Microsoft.DirectX.Direct3D.SurfaceDescription description = level.Description;
        int[] pixels = (int[])level.LockRectangle(typeof(int), Microsoft.DirectX.Direct3D.LockFlags.None, description.Width * description.Height);
        int argb = color.ToArgb();
        for (int i = 0; i < pixels.Length; i++)
        {
            pixels[i] = argb;
        }
        level.UnlockRectangle();
    }
}
