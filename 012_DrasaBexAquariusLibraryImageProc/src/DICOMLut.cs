/*
 * Holds a lookup table's metadata (entry count, bit depths, value range, scrambled flag, and the
 * first mapped stored pixel value for unsigned and signed data) together with its raw bytes in
 * _lutData, and exposes them read-only through properties and GetLutData. Two pairs of unsafe
 * helpers work on byte or ushort tables: CheckLUTData scans a table for its extremes, its ordering
 * and zero gaps, and SmoothLutData fills runs of zeros in place by linear interpolation. Because
 * the constructor is private, new instances can be made only from within the class. Disposal,
 * whether through Dispose or the finalizer, only drops the reference to the managed byte array.
 */
using System;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public class DICOMLut : System.IDisposable
    {
        private int _numberOfEntries;
        private int _firstStoredPixelValueMappedUS;
        private int _firstStoredPixelValueMappedSS;
        private int _bitsAllocated;
        private int _bitsStored;
        private int _minValue;
        private int _maxValue;
        private bool _scrambled;

        /// <summary>
        /// Raw table bytes. GetLutData hands out this same array reference, so callers see the
        /// stored contents and can change them.
        /// </summary>
        private byte[] _lutData;

        /// <summary>
        /// Makes a single pass from index 1. It records the first position of the smallest and
        /// largest values and tracks whether every step kept non-decreasing or non-increasing
        /// order. numberOfElements must be at least 1, because data[0] seeds every output.
        /// </summary>
        private unsafe void CheckLUTData(byte* data, int numberOfElements, int* minValue, int* maxValue, int* minValuePos, int* maxValuePos, bool* isScrambled, bool* hasGaps)
        {
            bool bIncreaseOrder = true;
            bool bDecreaseOrder = true;
            *isScrambled = false;
            *hasGaps = false;
            *minValue = data[0];
            *minValuePos = 0;
            *maxValue = data[0];
            *maxValuePos = 0;
            byte previousValue = data[0];
            bool bNonNulLutFound = false;
            bool bWasALut = false;
            for (int i = 1; i < numberOfElements; i++)
            {
                byte val = data[i];
                // Strict comparisons keep the earliest index when an extreme value repeats.
                if (val < *minValue)
                {
                    *minValue = val;
                    *minValuePos = i;
                }
                if (val > *maxValue)
                {
                    *maxValue = val;
                    *maxValuePos = i;
                }
                // A table that both rises and falls somewhere clears both flags, which is what
                // marks it scrambled at the end. A constant table keeps both flags true and is not
                // scrambled.
                bIncreaseOrder = bIncreaseOrder && (val >= previousValue);
                bDecreaseOrder = bDecreaseOrder && (val <= previousValue);
                previousValue = val;

                // Gap detection works as follows: a zero after some nonzero entry arms bWasALut,
                // and any later nonzero entry then sets hasGaps. For [0,5,0,7], index 2 arms it
                // and index 3 reports the gap. Leading zeros never arm it, and because the loop
                // starts at 1, a nonzero data[0] does not either, so [5,0,7] reports no gap.
                if (val == 0)
                {
                    if (bNonNulLutFound)
                    {
                        bWasALut = true;
                    }
                }
                else
                {
                    bNonNulLutFound = true;
                    if (bWasALut)
                    {
                        *hasGaps = true;
                    }
                }
            }
            if (!bIncreaseOrder && !bDecreaseOrder)
            {
                *isScrambled = true;
            }
        }

        /// <summary>
        /// Same scan as the byte overload, for 16-bit entries. The int outputs hold the full ushort
        /// range without loss.
        /// </summary>
        private unsafe void CheckLUTData(ushort* data, int numberOfElements, int* minValue, int* maxValue, int* minValuePos, int* maxValuePos, bool* isScrambled, bool* hasGaps)
        {
            bool bIncreaseOrder = true;
            bool bDecreaseOrder = true;
            *isScrambled = false;
            *hasGaps = false;
            *minValue = data[0];
            *minValuePos = 0;
            *maxValue = data[0];
            *maxValuePos = 0;
            ushort previousValue = data[0];
            bool bNonNulLutFound = false;
            bool bWasALut = false;
            for (int i = 1; i < numberOfElements; i++)
            {
                ushort val = data[i];
                if (val < *minValue)
                {
                    *minValue = val;
                    *minValuePos = i;
                }
                if (val > *maxValue)
                {
                    *maxValue = val;
                    *maxValuePos = i;
                }
                bIncreaseOrder = bIncreaseOrder && (val >= previousValue);
                bDecreaseOrder = bDecreaseOrder && (val <= previousValue);
                previousValue = val;

                if (val == 0)
                {
                    if (bNonNulLutFound)
                    {
                        bWasALut = true;
                    }
                }
                else
                {
                    bNonNulLutFound = true;
                    if (bWasALut)
                    {
                        *hasGaps = true;
                    }
                }
            }
            if (!bIncreaseOrder && !bDecreaseOrder)
            {
                *isScrambled = true;
            }
        }

        /// <summary>
        /// Fills each run of zeros that lies between two nonzero entries with values on the
        /// straight line between them, in place. Zeros before the first or after the last nonzero
        /// entry are left unchanged. For [10,0,0,40], the run is bounded by 10 at index 0 and 40 at
        /// index 3, so coef is 30/3 = 10 and indices 1 and 2 become 20 and 30.
        /// </summary>
        private unsafe void SmoothLutData(byte* data, int numberOfElements)
        {
            int i, j;
            int gap_start = -1;
            byte gap_startValue = 0;
            byte val;
            bool bHasEmpty = false;

            double valj;
            for (i = 0; i < numberOfElements; i++)
            {
                val = data[i];
                if (val == 0)
                {
                    bHasEmpty = true;
                }
                else
                {
                    if (gap_start == -1)
                    {
                        gap_startValue = val;
                        gap_start = i;
                    }
                    else
                    {
                        if (bHasEmpty)
                        {
                            // Slope per index across the span from the last nonzero anchor to this
                            // one. Values are accumulated in a double and cut to an int when
                            // stored, so any fractional part is dropped.
                            double coef = ((double)(val - gap_startValue)) / (i - gap_start);
                            valj = gap_startValue;
                            j = gap_start + 1;
                            while (j < i)
                            {
                                valj += coef;
                                data[j] = (byte)((int)valj & 0xff);
                                j++;
                            }
                            bHasEmpty = false;
                        }
                        // Every nonzero entry becomes the new anchor, so the next run of zeros is
                        // interpolated from here.
                        gap_startValue = val;
                        gap_start = i;
                    }
                }
            }
        }

        /// <summary>
        /// 16-bit version of the byte routine. Stored values keep the low 16 bits of the truncated
        /// result.
        /// </summary>
        private unsafe void SmoothLutData(ushort* data, int numberOfElements)
        {
            int i, j;
            int gap_start = -1;
            ushort gap_startValue = 0;
            ushort val;
            bool bHasEmpty = false;

            double valj;
            for (i = 0; i < numberOfElements; i++)
            {
                val = data[i];
                if (val == 0)
                {
                    bHasEmpty = true;
                }
                else
                {
                    if (gap_start == -1)
                    {
                        gap_startValue = val;
                        gap_start = i;
                    }
                    else
                    {
                        if (bHasEmpty)
                        {
                            double coef = ((double)(val - gap_startValue)) / (i - gap_start);
                            valj = gap_startValue;
                            j = gap_start + 1;
                            while (j < i)
                            {
                                valj += coef;
                                data[j] = (ushort)((int)valj & 0xffff);
                                j++;
                            }
                            bHasEmpty = false;
                        }
                        gap_startValue = val;
                        gap_start = i;
                    }
                }
            }

        }

        #region properties
        public int NumberOfEntries
        {
            get
            {
                return _numberOfEntries;
            }
        }

        public int BitsAllocated
        {
            get
            {
                return _bitsAllocated;
            }
        }

        public int BitsStored
        {
            get
            {
                return _bitsStored;
            }
        }

        public int MinValue
        {
            get
            {
                return _minValue;
            }
        }

        public int MaxValue
        {
            get
            {
                return _maxValue;
            }
        }

        public bool IsScrambled
        {
            // Marshals the bool as a single byte when the getter is used across interop.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _scrambled;
            }
        }

        public int FirstStoredPixelValueMappedUnsigned
        {
            get
            {
                return _firstStoredPixelValueMappedUS;
            }
        }

        public int FirstStoredPixelValueMappedSigned
        {
            get
            {
                return _firstStoredPixelValueMappedSS;
            }
        }

        internal byte[] GetLutData()
        {
            return _lutData;
        }
        #endregion

        #region constructor/destructor
        /// <summary>
        /// Private, so code outside this class cannot create instances with new.
        /// </summary>
        private DICOMLut()
        {
        }

        ~DICOMLut()
        {
            DisposeLutData();
        }

        /// <summary>
        /// The disposing flag is ignored. The explicit path and the finalizer path both just clear
        /// the managed array reference.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            DisposeLutData();
        }

        public void Dispose()
        {
            Dispose(true);
            // Prevents the finalizer from running DisposeLutData again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Handle memory

        /// <summary>
        /// Only releases this object's reference. The garbage collector reclaims the array once
        /// nothing else, such as a caller of GetLutData, still holds it.
        /// </summary>
        private void DisposeLutData()
        {
            if (_lutData != null)
            {
                _lutData = null;
            }
        }

        #endregion
    }
}
