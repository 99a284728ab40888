/*
 * Inverts LUT entries against a maximum. Grayscale LUTs store the maximum minus each double entry.
 * Color LUTs flip each of the low three bytes of every 64-bit entry against 255 and keep the top
 * byte of the low 32 bits.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class ImageLUTBuilderItemInvert : ImageLUTBuilderItem
    {
        /// <summary>
        /// Two to the output bit depth minus one, e.g. 4095 for 12 bits, so a grayscale entry of
        /// 100 becomes 3995.
        /// </summary>
        private Int32 _maxOutputValue;

        public ImageLUTBuilderItemInvert(Int32 outputBitDepth)
        {
            try
            {
                _maxOutputValue = (Int32)Math.Pow(2.0, (Double)outputBitDepth) - 1;
            }
            catch (Exception)
            {
                Dispose(true);
                throw;
            }
        }

        internal override ImageLUTBuilderData Execute(ImageLUTBuilderData lutData, Int32 minPixelValue,
                                                      Int32 maxPixelValue)
        {
            if (lutData.GrayScale)
            {
                unsafe
                {
                    Double* dataPointer = (Double*)lutData.GetData()->Value;
                    {
                        var inputMaxValue = ((Int32)_maxOutputValue);
                        var numberOfInputElements = lutData.NumberOfElements;
                        var input = dataPointer + minPixelValue;

                        for (var i = minPixelValue; i <= maxPixelValue; i++)
                        {
                            *input = inputMaxValue - *input;
                            input++;
                        }
                    }
                }
            }
            else
            {
                // Process in 32-bit unit 
                unsafe
                {
                    Double* dataPointer = (Double*)lutData.GetData()->Value;
                    {
                        // The literal 0xFF selects the Int64 overload, which reads the double
                        // buffer as packed integers.
                        Process64((Int64*)dataPointer, lutData.NumberOfElements, 0x000000FF, minPixelValue, maxPixelValue);
                    }
                }
            }

            return lutData;
        }

        protected unsafe void Process64(Double* data, Int32 numberOfElements, Double maxValue, Int32 minPixelValue,
                                        Int32 maxPixelValue)
        {
            // Moves to the first entry of the inclusive range; entries outside it keep their
            // values.
            data += minPixelValue;

            for (var i = minPixelValue; i <= maxPixelValue; i++)
            {
                *data = maxValue - *data;

                data++;
            }
        }

        protected unsafe void Process64(Int64* data, Int32 numberOfElements, Int64 maxValue, Int32 minPixelValue,
                                        Int32 maxPixelValue)
        {
            data += minPixelValue;

            for (var i = minPixelValue; i <= maxPixelValue; i++)
            {
                // Only the low 32 bits are read. Adding maxValue*0x010101 (0xFFFFFF for 0xFF) and
                // subtracting the three channel bytes turns each into 255 minus itself, e.g.
                // 0x00102030 becomes 0x00EFDFCF.
                uint tmp = (uint)*(Int32*)data;
                *data = ((Int32)(tmp >> 24) << 24) - (((tmp >> 16) & 0xff) * 0x100L
                                            + ((tmp >> 8) & 0xff)) * 0x100L - (tmp & 0xff) + (maxValue*0x010101);
                
                data++;
            }
        }
    }
}
