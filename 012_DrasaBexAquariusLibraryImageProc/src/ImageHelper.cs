/*
 * Exposes an Image's pixel memory as a Stream, and saves any source that Image.Create accepts as a
 * PNG file.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.IO;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class ImageHelper
    {
        public static unsafe Stream GetPixelDataStream(Image image)
        {
            // The framework stream covers Stride times Height bytes from PixelData and does not
            // hold the image, so the image must stay undisposed while the stream is read.
            return new UnmanagedMemoryStream((byte*)image.PixelData, image.ImageSize);
        }

        public static void Save(object @object, string filename)
        {
            // Create throws for unsupported sources rather than returning null.
            Image image = Image.Create(@object);
            if (image != null)
            {
                image.Bitmap.Save(filename, System.Drawing.Imaging.ImageFormat.Png);

                ((IDisposable)image).Dispose();
            }
        }
    }
}
