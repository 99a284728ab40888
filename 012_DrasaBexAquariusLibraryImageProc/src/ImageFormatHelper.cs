/*
 * Classifies ImageFormat values and derives a format from pixel representation, bits allocated,
 * plane count and planar configuration. IsSigned and IsGrayscale throw InvalidImageFormatException
 * for Rgba, RgbaMask and Unknown. GetImageFormat instead returns Unknown for combinations it
 * cannot map.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class ImageFormatHelper
    {
        public static unsafe bool IsSigned(ImageFormat argFormat)
        {
            switch (argFormat)
            {
            case ImageFormat.GrayscaleSigned16Bit:
            case ImageFormat.GrayscaleSigned8Bit:
                return true;
            case ImageFormat.GrayscaleUnsigned16Bit:
            case ImageFormat.GrayscaleUnsigned8Bit:
            case ImageFormat.Color24BitPixelOrder:
            case ImageFormat.Color24BitPlaneOrder:
            case ImageFormat.Color32BitPixelOrder:
                return false;
            default:
                throw new InvalidImageFormatException();
            }
        }

        /// <summary>
        /// True only for 24-bit plane order; Unknown and every other format return false rather
        /// than throwing.
        /// </summary>
        public static unsafe bool IsPlanar(ImageFormat argFormat)
        {
            return argFormat == ImageFormat.Color24BitPlaneOrder;
        }

        public static unsafe bool IsGrayscale(ImageFormat argFormat)
        {
            switch (argFormat)
            {
            case ImageFormat.GrayscaleUnsigned16Bit:
            case ImageFormat.GrayscaleUnsigned8Bit:
            case ImageFormat.GrayscaleSigned16Bit:
            case ImageFormat.GrayscaleSigned8Bit:
                return true;
            case ImageFormat.Color24BitPixelOrder:
            case ImageFormat.Color24BitPlaneOrder:
            case ImageFormat.Color32BitPixelOrder:
                return false;
            default:
                throw new InvalidImageFormatException();
            }
        }

        /// <summary>
        /// Only the two signed grayscale formats map; an unsigned or color input throws rather than
        /// being returned unchanged.
        /// </summary>
        public static ImageFormat GetUnsignedFormat(ImageFormat argFormat)
        {
            switch (argFormat)
            {
            case ImageFormat.GrayscaleSigned8Bit:
                return ImageFormat.GrayscaleUnsigned8Bit;
            case ImageFormat.GrayscaleSigned16Bit:
                return ImageFormat.GrayscaleUnsigned16Bit;
            default:
                throw new InvalidImageFormatException();
            }
        }

        /// <summary>
        /// Bits per pixel is argumentBitsAllocated times argumentPlanes. With planar configuration
        /// 0, a pixel representation of 0 means unsigned and any other value means signed, which
        /// exists only for 8 and 16 bits. For example, 8 bits with 3 planes gives 24 and
        /// Color24BitPixelOrder, while 16 bits, one plane and representation 1 give
        /// GrayscaleSigned16Bit.
        /// </summary>
        public static unsafe ImageFormat GetImageFormat(int argumentPixelRepresentation, int argumentBitsAllocated, int argumentPlanes, int argumentPlanarConfiguration)
        {
            if (argumentPlanarConfiguration == 0)
            {
                switch (argumentBitsAllocated * argumentPlanes)
                {
                case 8:
                    return argumentPixelRepresentation == 0 ? ImageFormat.GrayscaleUnsigned8Bit : ImageFormat.GrayscaleSigned8Bit;
                case 16:
                    return argumentPixelRepresentation == 0 ? ImageFormat.GrayscaleUnsigned16Bit : ImageFormat.GrayscaleSigned16Bit;
                case 24:
                    return argumentPixelRepresentation == 0 ? ImageFormat.Color24BitPixelOrder : ImageFormat.Unknown;
                case 32:
                    return argumentPixelRepresentation == 0 ? ImageFormat.Color32BitPixelOrder : ImageFormat.Unknown;
                default:
                    return ImageFormat.Unknown;
                }
            }
            // Any nonzero planar configuration yields plane order only for a 24-bit total, and
            // pixel representation is ignored.
            return (argumentBitsAllocated * argumentPlanes != 24) ? ImageFormat.Unknown : ImageFormat.Color24BitPlaneOrder;
        }
    }
}
