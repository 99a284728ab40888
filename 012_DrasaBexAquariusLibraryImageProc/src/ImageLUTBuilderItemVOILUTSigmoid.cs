/*
 * Windows LUT entries with a logistic curve: the output maximum divided by one plus e to the power
 * of minus four times the offset from the level over the width. It is applied in place to an index
 * range and then to the LUT's output bounds.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class ImageLUTBuilderItemVOILUTSigmoid : ImageLUTBuilderItemVOILUT
    {
        private Double _windowLevel;
        private Double _windowWidth;
        /// <summary>
        /// Two to the output bit depth minus one.
        /// </summary>
        private Int32 _maxOutputValue;

        public ImageLUTBuilderItemVOILUTSigmoid(Double windowLevel, Double windowWidth, Int32 outputBitDepth)
        {
            _windowLevel = windowLevel;
            _windowWidth = windowWidth;
            _maxOutputValue = (Int32)Math.Pow(2.0, (Double)outputBitDepth) - 1;
        }

        private void Dispose()
        {
        }

        /// <summary>
        /// The parameterless Dispose does nothing, so both paths only reach the base class.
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

        internal override ImageLUTBuilderData Execute(ImageLUTBuilderData lutData, Int32 minPixelValue, Int32 maxPixelValue)
        {
            unsafe
            {
                Double* lutDataPointer = (Double*)lutData.GetData()->Value;
                {
                    Double ymax = ((Double)_maxOutputValue);

                    for (Int32 i = minPixelValue; i <= maxPixelValue; i++)
                    {
                        // At the level the result is half the maximum, 127.5 for 8 bits; half a
                        // width above it the result is 255/(1+e^-2) ≈ 224.7. Finite inputs never
                        // reach 0 or the maximum exactly.
                        lutDataPointer[i] = ymax / (Math.Exp((lutDataPointer[i] - _windowLevel) / _windowWidth * -4.0) + 1.0);
                    }

                    // Adjust output min and max values

                    Double v = lutData.OutputMinValue - _windowLevel;
                    lutData.OutputMinValue = ymax / (Math.Exp((v)
                                                              / _windowWidth * -4.0) + 1.0);

                    v = lutData.OutputMaxValue - _windowLevel;
                    lutData.OutputMaxValue = ymax / (Math.Exp((v)
                                                              / _windowWidth * -4.0) + 1.0);
                }
            }

            return lutData;
        }
    }
}
