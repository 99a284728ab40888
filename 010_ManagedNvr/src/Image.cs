using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// A rendered image fetched from the server: the native image (mm) stays owned by the server
/// client until VLIContext.ReleaseImage detaches and frees it.
/// </summary>
public class Image
{
    internal unsafe NativeImage* mm;

    public unsafe Image(NativeImage* image)
    {
        mm = image;
    }

    public unsafe int GetWidth()
    {
        return (mm == null) ? 0 : Module1.NativeImage_GetWidth(mm);
    }

    public unsafe int GetHeight()
    {
        return (mm == null) ? 0 : Module1.NativeImage_GetHeight(mm);
    }

    /// <summary>
    /// Rows of 24-bit RGB pixels, width * 3 bytes each, no padding; null once released.
    /// </summary>
    internal unsafe byte* GetPixels()
    {
        return (mm == null) ? null : Module1.NativeImage_GetPixels(mm);
    }

    /// <summary>
    /// A 24bpp copy of the image; null once the image was released.
    /// </summary>
    public unsafe Bitmap ToBitmap()
    {
        if (mm == null)
        {
            return null;
        }
        Bitmap bitmap = new Bitmap(GetWidth(), GetHeight(), PixelFormat.Format24bppRgb);
        BitmapConverter.b(this, bitmap, new ConversionOptions());
        return bitmap;
    }
}
