/*
 * Builds 8-bit maps from 16-bit grayscale images. One map scales the relative rise from the pre
 * image to the early image; the other scales the ratio of post-minus-pre to early-minus-pre. Both
 * walk rows by each image's own stride and columns element by element. The instance properties
 * only hold images and thresholds, and the static calculators do not read them.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class ImageParametricMap
    {
        private Image _uptakeImage;
        private Image _enhancementImage;
        private Double _uptakeThreshold;
        private Double _uptakeShadeLimit;
        private Double _dataMin;
        private Double _dataMax;
       
        public ImageParametricMap()
        {
        }

        public Image UptakeImage
        {
            get { return this._uptakeImage; }
            set { this._uptakeImage = value; }
        }

        public Image EnhancementImage
        {
            get { return this._enhancementImage; }
            set { this._enhancementImage = value; }
        }

        public Double DataMin
        {
            get { return this._dataMin; }
            set { this._dataMin = value; }
        }

        public Double DataMax
        {
            get { return this._dataMax; }
            set { this._dataMax = value; }
        }

        public Double UptakeThreshold
        {
            get { return this._uptakeThreshold; }
            set { this._uptakeThreshold = value; }
        }

        public Double UptakeShadeLimit
        {
            get { return this._uptakeShadeLimit; }
            set { this._uptakeShadeLimit = value; }
        }

        public static unsafe Image CalculateUptakeImage(Image imgEarly, Image imgPre)
        {
            // The output takes imgEarly's size, which also bounds the loops, so imgPre must be at
            // least as large.
            var uptake = new Image(imgEarly.Width, imgEarly.Height, 0, ImageFormat.GrayscaleUnsigned8Bit);

            var uptakeValuePointer = (Byte*)uptake.PixelData;
            var earlyValuePointer = (Byte*)imgEarly.PixelData;
            var preValuePointer = (Byte*)imgPre.PixelData;

            for (var row = 0; row < imgEarly.Height; row++)
            {
                var uptakeValuePointerRowBegin = uptakeValuePointer;
                var preValuePointerRowBegin = (UInt16*)preValuePointer;

                for (var col = 0; col < imgEarly.Width; col++)
                {
                    // Pre 100 and early 250 give a rise of 1.5, scaled to 1.5/3*255 = 127.5, which
                    // Math.Round rounds to even as 128; rises of 3 or more give 255 and falls give
                    // 0.
                    var da = (UInt32)(*preValuePointerRowBegin);
                    // Adding the early row start minus the pre row start to the current pre
                    // pointer reaches the matching early pixel, so one column pointer serves both
                    // images.
                    var outDouble = ((Int32)(*((UInt16*)(earlyValuePointer - preValuePointer + (Int64)preValuePointerRowBegin))) - (Int32)da) / (Double)da;

                    // Clamped before the cast: a zero pre value gives infinity (full uptake), or NaN
                    // (none) when early is zero too.
                    *uptakeValuePointerRowBegin = (Byte)(outDouble > 0 ? Math.Round(Math.Min(255, outDouble / 3.0 * 255)) : 0);

                    uptakeValuePointerRowBegin++;
                    preValuePointerRowBegin++;
                }

                // Strides are in bytes, so each row pointer is advanced as an integer address.
                uptakeValuePointer = (Byte*)(uptake.Stride + (Int64)uptakeValuePointer);
                earlyValuePointer = (Byte*)(imgEarly.Stride + (Int64)earlyValuePointer);
                preValuePointer = (Byte*)(imgPre.Stride + (Int64)preValuePointer);
            }

            return uptake;
        }

        public static unsafe Image CalculateEnhancementImage(Image imgEarly, Image imgPre, Image imgPost)
        {
            // Sized from imgEarly; imgPre and imgPost must be at least as large.
            var enhance = new Image(imgEarly.Width, imgEarly.Height, 0, ImageFormat.GrayscaleUnsigned8Bit);

            var enhanceValuePointer = (Byte*)enhance.PixelData;
            var earlyValuePointer = (Byte*)imgEarly.PixelData;
            var preValuePointer = (Byte*)imgPre.PixelData;
            var postValuePointer = (Byte*)imgPost.PixelData;

            for (var row = 0; row < imgEarly.Height; row++)
            {
                var enhanceValuePointerRowBegin = enhanceValuePointer;
                var preValuePointerRowBegin = (UInt16*)preValuePointer;

                for (var col = 0; col < imgEarly.Width; col++)
                {
                    Double outDouble = 0;

                    var da = *preValuePointerRowBegin;
                    var da2 = (UInt16*)((Int64)(preValuePointerRowBegin) + (Int64)earlyValuePointer - (Int64)preValuePointer);
                    // Early minus pre is the divisor; when it is zero the pixel is 0.
                    var denominator = (Int32)(*da2) - (Int32)da;

                    if (denominator != 0)
                    {
                        // The post pixel lies at the early pixel's address shifted by the post row
                        // start minus the early row start.
                        var numerator = (Int32)(*((UInt16*)((postValuePointer - earlyValuePointer) + (Int64)da2))) - (Int32)da;
                        // Pre 100, early 200 and post 150 give 0.5, then 0.5*0.5*255 = 63.75,
                        // rounded to 64; ratios of 2 or more clamp to 255 and negative ones to 0.
                        outDouble = (Double)numerator / (Double)denominator;
                    }
                    else
                    {
                        outDouble = 0;
                    }

                    *enhanceValuePointerRowBegin = (Byte)Math.Max(0, Math.Min(255, (Int32)Math.Round(outDouble * 0.5 * 255)));

                    enhanceValuePointerRowBegin++;
                    preValuePointerRowBegin++;
                }

                enhanceValuePointer = (Byte*)(enhance.Stride + (Int64)enhanceValuePointer);
                earlyValuePointer = (Byte*)(imgEarly.Stride + (Int64)earlyValuePointer);
                preValuePointer = (Byte*)(imgPre.Stride + (Int64)preValuePointer);
                postValuePointer = (Byte*)(imgPost.Stride + (Int64)postValuePointer);
            }

            return enhance;
        }
    }
}
