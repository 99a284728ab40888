/*
 * Maps LUT entries through slope times value plus intercept, using in-place vector calls over the
 * chosen index range. It then maps the LUT's output bounds the same way, so later steps see the
 * rescaled range.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class ImageLUTBuilderItemModalityLUTRescaleSlopeIntercept : ImageLUTBuilderItemModalityLUT
    {
        /// <summary>
        /// Set once by the constructor and applied unchanged by Execute.
        /// </summary>
        private Double _rescaleSlope;
        private Double _rescaleIntercept;

        public ImageLUTBuilderItemModalityLUTRescaleSlopeIntercept(Double rescaleSlope, Double rescaleIntercept)
        {
            _rescaleSlope = rescaleSlope;
            _rescaleIntercept = rescaleIntercept;
        }

        internal override ImageLUTBuilderData Execute(ImageLUTBuilderData lutData, Int32 minPixelValue, Int32 maxPixelValue)
        {
            unsafe
            {
                Double* lutDataPointer = (Double*)lutData.GetData()->Value;
                {
                    Double rescaleSlope = _rescaleSlope;

                    // A slope of 1 or an intercept of 0 leaves values unchanged, so that pass is
                    // skipped; the length is inclusive, e.g. 0..4095 gives 4096.
                    if (rescaleSlope != 1.0)
                    {
                        Int32 length = maxPixelValue - minPixelValue + 1;
                        Module1.ippsMulC_64f_I(rescaleSlope, lutDataPointer + minPixelValue, length );
                    }

                    Double rescaleIntercept = _rescaleIntercept;

                    if (rescaleIntercept != 0.0)
                    {
                        Int32 length = maxPixelValue - minPixelValue + 1;
                        Module1.ippsAddC_64f_I(rescaleIntercept, lutDataPointer + minPixelValue, length);
                    }

                    // We also need to adjust output min and max values too

                    Double outputMax = lutData.OutputMinValue * _rescaleSlope;
                    // Slope 2 with intercept -1024 turns bounds 0 and 4095 into -1024 and 7166; a
                    // negative slope leaves the minimum above the maximum.
                    lutData.OutputMinValue = _rescaleIntercept + outputMax;

                    Double outputMin = lutData.OutputMaxValue * _rescaleSlope;
                    lutData.OutputMaxValue = _rescaleIntercept + outputMin;
                }
            }

            return lutData;
        }

        private void Dispose()
        {
        }

        /// <summary>
        /// The parameterless Dispose is empty, so both paths only forward to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Dispose();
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
