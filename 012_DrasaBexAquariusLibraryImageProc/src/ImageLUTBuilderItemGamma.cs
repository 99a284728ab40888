/*
 * Applies gamma correction: each value is normalised to the output maximum, raised to one over the
 * given gamma and rescaled. It works either in place on a range of double LUT entries or on packed
 * 32-bit pixels. Both paths cache the last input and its result, so runs of equal values compute
 * the power only once.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    /// 
    /// Apply Gamma Correction from LUT Data
    ///
    public class ImageLUTBuilderItemGamma : ImageLUTBuilderItem
    {
        /// <summary>
        /// Holds the reciprocal of the constructor's gamma, so gamma 2.0 is stored as 0.5 and lifts
        /// mid values.
        /// </summary>
        private Double _gamma;
        /// <summary>
        /// Two to the output bit depth minus one, e.g. 255 for 8 bits; it is the normalising
        /// divisor.
        /// </summary>
        private Double _maxOutputValue;

        protected byte GammaCorrect(byte i, byte maxValue)
        {
            // Integer casts truncate and only the low eight bits are kept: _gamma 0.5,
            // _maxOutputValue 255, i 64 and maxValue 255 give sqrt(64/255)*255 ≈ 127.7, stored as
            // 127.
            return (byte)((uint)(Math.Pow(((uint)i) / _maxOutputValue, _gamma) * (uint)maxValue) & 0xFFU);
        }

        protected Double GammaCorrect(Double i, Double maxValue)
        {
            return Math.Pow(i / _maxOutputValue, _gamma) * maxValue;
        }

        public ImageLUTBuilderItemGamma(Double gamma, Int32 outputBitDepth)
        {
            try
            {
                _gamma = 1.0 / gamma;
                _maxOutputValue = (Int32)Math.Pow(2.0, (Double)outputBitDepth) - 1;
            }
            catch (Exception)
            {
                // Releases what the base class holds before rethrowing any failure from
                // construction.
                Dispose(true);
                throw;
            }
        }

        protected unsafe void Process32(UInt32* data, Int32 numberOfElements)
        {
            Byte prevIndex = 0;
            // Seeds the cache with input 0, so a first channel of 0 skips the power call.
            Byte gammaIndex = GammaCorrect((Byte)0, (Byte)0xFF);

            if (0 < numberOfElements)
            {
                UInt32 c;
                Int32 i = numberOfElements;
                
                do
                {
                    c = (UInt32)(*(Int32*)data);

                    UInt32 a0 = c & 0xFFU;
                    UInt32 a1 = (c >> 8) & 0xFFU;
                    UInt32 a2 = (c >> 16) & 0xFFU;

                    // Bytes 0 to 2 are corrected; the top byte is passed through in its position.
                    UInt32 a3 = c & 0xFF000000U; // keep the upper 8 bits

                    if (a0 != prevIndex)
                    {								
                        prevIndex = (Byte) a0;
                        gammaIndex = GammaCorrect((Byte) prevIndex, (Byte)((UInt32)_maxOutputValue & 0xFFU));
                    }

                    UInt32 g0 = gammaIndex;

                    if (a1 != prevIndex)
                    {
                        prevIndex = (Byte) a1;
                        gammaIndex = GammaCorrect((Byte) prevIndex, (Byte)((UInt32)_maxOutputValue & 0xFFU));
                    }

                    UInt32 g1 = gammaIndex;
                        
                    if (a2 != prevIndex)
                    {
                        prevIndex = (Byte)a2;
                        gammaIndex = GammaCorrect((Byte) prevIndex, (Byte)((UInt32)_maxOutputValue & 0xFFU));
                    }

                    *data = ((((UInt32)gammaIndex << 8) + g1) << 8) + g0 + a3;

                    data++;

                    i--;
                }
                while(i>0);
            }
        }

        internal override ImageLUTBuilderData Execute(ImageLUTBuilderData lutData, Int32 minPixelValue,
                                                        Int32 maxPixelValue)
        {
            unsafe
            {
                // Entries are read as doubles and rewritten in place, from minPixelValue to
                // maxPixelValue inclusive; the caller must keep that range inside the buffer.
                double* dataPointer = (double*)lutData.GetData()->Value;
                {
                    var prevValue = 0.0;
                    var gammaValue = GammaCorrect(0.0, _maxOutputValue);

                    for (var i = minPixelValue; i <= maxPixelValue; i++)
                    {
                        var value = *(dataPointer + i);

                        if (value != prevValue)
                        {
                            prevValue = value;
                            gammaValue = GammaCorrect(value, _maxOutputValue);
                        }

                        *(dataPointer + i) = gammaValue;
                    }
                }
            }

            return lutData;
        }
    }
}
