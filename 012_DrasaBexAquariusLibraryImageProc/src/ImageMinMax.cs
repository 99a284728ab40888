using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.IO;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    /// <summary>
    ///
    /// Supported Image Format
    /// 
    /// 1) 8-bit signed grayscale
    /// 2) 8-bit unsigned grayscale
    /// 3) 16-bit signed grayscale
    /// 4) 16-bit unsigned grayscale
    /// 5) 24-bit RGB false color (stored in a plane order BBBB...GGGG...RRRR...)
    /// 6) 24-bit RGB false color (stored in a pixel order RGBRGBRGB...)
    /// 7) 32-bit ARGB
    /// 8) 32-bit float grayscale (1 channel only)
    /// </summary>
    public enum ImageFormat
    {
        Unknown = 0,
        GrayscaleSigned8Bit = 1,
        GrayscaleUnsigned8Bit = 2,
        GrayscaleSigned16Bit = 3,
        GrayscaleUnsigned16Bit = 4,
        Color24BitPlaneOrder = 5,
        Color24BitPixelOrder = 6,
        Color32BitPixelOrder = 7,
        Float32Bit = 8,
        GrayscaleUnsigned10Bit = 9,
        Rgba = 10,
        RgbaMask = 11
    }

    /// <summary>
    /// ImageMinMax calculates min and max pixel values in the images.
    ///  
    /// Image must be grayscale and supported format is as follows
    /// 
    /// 1) 8-bit signed grayscale
    /// 2) 8-bit unsigned grayscale
    /// 3) 16-bit signed grayscale
    /// 4) 16-bit unsigned grayscale
    /// </summary>
    public partial class ImageMinMax
    {
        private Image srcImage;
        private int min;
        private int max;

        public ImageMinMax()
        {
            srcImage = null;
            min = 0;
            max = 0;
        }

        public Image Source
        {
            get { return srcImage; }
            set { srcImage = value; }
        }

        public int Min
        {
            get { return min; }
        }

        public int Max
        {
            get { return max; }
        }

        /// <summary>
        /// Returns the number of bits needed to hold value; 0 gives 0, 255 gives 8, 256 gives 9,
        /// and negative input gives 0.
        /// </summary>
        public static int GetNextPow2Bit(int value)
        {
            if (value < 0)
                return 0;

            int pow2 = 1;

            int result = 0;

            // The loop runs while pow2 <= value, so an exact power of two needs one more bit; 256
            // gives 9, not 8.
            while (pow2 <= value)
            {
                pow2 *= 2;
                result++;
            }

            return result;
        }
    }

    /// <summary>
    /// ImageExternal class
    /// </summary>
    public partial class ImageExternal : Image
    {
        private IDisposable _externalObject;
        private unsafe Byte* _pixelData;
        private Boolean _needToFreePixelData;

        /// <summary>
        /// Copy passed in parameters (argumentWidth, argumentHeight, argumentStride, argumentPixelRepresentation, argumentBitsAllocated, argumentPlanes, argumentPlanarConfiguration, argumentPixelData, argumentExternal)
        /// to ImageExternal class instance members.
        /// </summary>
        /// <param name="argumentWidth">width</param>
        /// <param name="argumentHeight">height</param>
        /// <param name="argumentStride">stride</param>
        /// <param name="argumentPixelRepresentation">Pixel Representation</param>
        /// <param name="argumentBitsAllocated">Bits Allocated</param>
        /// <param name="argumentPlanes">Planes</param>
        /// <param name="argumentPlanarConfiguration">PlaneConfiguration</param>
        /// <param name="argumentPixelData">Pixel data stored at Stream format</param>
        /// <param name="argumentExternal">External object to be managed</param>
        public ImageExternal(Int32 argumentWidth, Int32 argumentHeight, Int32 argumentStride,
            Int32 argumentPixelRepresentation, Int32 argumentBitsAllocated, Int32 argumentPlanes, Int32 argumentPlanarConfiguration,
            Stream argumentPixelData, IDisposable argumentExternal)
        {
            try
            {
                // Set before Init so disposal knows whether it owns the buffer even when Init
                // throws.
                _needToFreePixelData = false;

                Init(argumentWidth, argumentHeight, argumentStride,
                     argumentPixelRepresentation, argumentBitsAllocated, argumentPlanes, argumentPlanarConfiguration,
                     argumentPixelData, argumentExternal);
            }
            catch (Exception)
            {
                // Frees what was acquired before the failure, then rethrows.
                base.Dispose(true);
                throw;
            }
        }

        protected ImageExternal()
        {
            try
            {
                _needToFreePixelData = false;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Free Image Pixel Data and External Object
        /// </summary>
        private unsafe void Dispose()
        {
            // The buffer is freed only when this instance owns it; the pointer is cleared so a
            // second dispose does nothing.
            if (_needToFreePixelData)
            {
                if (_pixelData != null)
                {
                    Image.delete(_pixelData);
                    _pixelData = null;
                }
            }

            // The external object is disposed once, after which the field is cleared.
            IDisposable externalObject = _externalObject;
            if (externalObject != null)
            {
                externalObject.Dispose();
                _externalObject = null;
            }
        }

        /// <summary>
        /// Get pointer to pixel data
        /// </summary>
        public override unsafe void* PixelData
        {
            get
            {
                // Falls back to the base image's buffer when no pixel pointer is held here.
                Byte* pixelData = _pixelData;
                if (pixelData != null)
                {
                    return pixelData;
                }
                else
                {
                    return base.PixelData;
                }
            }
        }

        /// <summary>
        /// Free Image Pixel Data and External Object when object is disposed.
        /// </summary>
        /// <param name="disposing">true for clear all resources. false is only to clear for unmanaged resources</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
