/*
 * Enumerates the pixel-data compression methods; the numeric values are explicit and
 * non-contiguous, so code must use them as written rather than depend on declaration order.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public enum CompressionMethod
    {
        Unknown = 0,
        JPEGLossless = 10,
        JPEGLosslessIPP = 13,
        JPEGLossy8Bit = 20,
        JPEGLossy8BitIPP = 22,
        JPEGLossy12Bit = 30,
        JPEGLossy12BitIPP = 32,
        JPEG2000Lossy = 40,
        JPEG2000LossyIPP = 41,
        JPEG2000LossyAQOPJ = 44,
        JPEG2000Lossless = 50,
        JPEG2000LosslessIPP = 51,
        JPEG2000LosslessAQOPJ = 54,
        RLE = 60,
        Bitmap = 100,
        Bitmap24 = 101,
        Raw = 200
    }
}
