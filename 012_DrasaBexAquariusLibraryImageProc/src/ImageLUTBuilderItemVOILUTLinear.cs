/*
 * Windows LUT entries linearly. Values at or below the window's low edge map to 0, values above
 * its high edge map to the output maximum, and values in between follow a straight line through
 * the window centre. Execute applies this in place to an index range and to the LUT's output
 * bounds. CalcWindowLevel performs the same mapping with constants the caller supplies.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class ImageLUTBuilderItemVOILUTLinear : ImageLUTBuilderItemVOILUT
    {
        private Double _windowLevel;
        private Double _windowWidth;
        /// <summary>
        /// Two to the output bit depth minus one, the top of the output range.
        /// </summary>
        private Int32 _maxOutputValue;

        public ImageLUTBuilderItemVOILUTLinear(Double windowLevel, Double windowWidth, Int32 outputBitDepth)
        {
            _windowLevel = windowLevel;
            _windowWidth = windowWidth;
            _maxOutputValue = (Int32)Math.Pow(2.0, (Double)outputBitDepth) - 1;
        }

        ///
        /// Calculate the window value from the input
        ///
        protected static Double CalcWindowLevel(Double ymin, Double ymax, Double yrange, Double c, Double w, Double w2, Double x, Double low, Double high)
        {
            // The divisor is w2, and c must already be the shifted centre; x equal to low maps to
            // ymin, while x equal to high still goes through the formula.
            if (x <= low)
            {
                x = ymin;
            }
            else if (x > high)
            {
                x = ymax;
            }
            else
            {
                x = (((x - c) / w2 + 0.5f) * yrange + ymin);
            }

            return x;
        }

        private void Dispose()
        {
        }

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
                    Double ymax = _maxOutputValue, ymin = 0.0;
                    Double yrange = ymax - ymin;
                    // The centre is shifted by a half and the width reduced by one: level 40 and
                    // width 400 give c 39.5, w 399, low -160 and high 239.
                    Double c = _windowLevel - 0.5;
                    Double w2 = _windowWidth - 1.0;
                    Double hw = w2 * 0.5;
                    Double w = w2;
                    Double l = c - hw;

                    Double h = hw + c;

                    Double v;

                    for (Int32 i = minPixelValue; i <= maxPixelValue; i++ )
                    {
                        v = lutDataPointer[i];

                        // For 8-bit output that example maps 39.5 to 127.5 and 239 to 255. With
                        // width 1, w is 0 but low equals high, so every value takes a clamp branch
                        // and no division by zero occurs.
                        if (v <= l)
                        {
                            v = ymin;
                        }
                        else if (v > h)
                        {
                            v = ymax;
                        }
                        else
                        {
                            v = (((v - c) / w + 0.5f) * yrange + ymin);
                        }

                        lutDataPointer[i] = v;
                    }

                    // Adjust output min and max values

                    v = lutData.OutputMaxValue;

                    // The bounds go through the same mapping, so the output range recorded in the
                    // LUT matches the windowed values.
                    if (v <= l)
                    {
                        v = ymin;
                    }
                    else if (v > h)
                    {
                        v = ymax;
                    }
                    else
                    {
                        v = (((v - c) / w + 0.5f) * yrange + ymin);
                    }
                    
                    lutData.OutputMaxValue = v;

                    v = lutData.OutputMinValue;

                    if (v <= l)
                    {
                        v = ymin;
                    }
                    else if (v > h)
                    {
                        v = ymax;
                    }
                    else
                    {
                        v = (((v - c) / w + 0.5f) * yrange + ymin);
                    }

                    lutData.OutputMinValue = v;
                }
            }

            return lutData;
        }
    }
}
