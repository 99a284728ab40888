/*
 * Resamples one-dimensional int, double, byte and ushort arrays to a new length through raw
 * pointers. Each driver (ScaleInt, ScaleDouble and the two LutLinearTransform overloads) computes
 * ratio = source length / destination length. Below 1 it enlarges by linear interpolation at
 * positions 0, ratio, 2*ratio and so on. Otherwise it shrinks by reducing each window [i*ratio,
 * (i+1)*ratio) with the Mean or Max helper chosen by InterpolationTypes. The helpers weight the
 * partly covered first and last source elements by how much of each falls inside the window.
 * Callers must supply pointers to buffers of at least the stated lengths.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class DataInterpolation
    {
        /// <summary>
        /// Chooses how a window of source samples is reduced when shrinking. It has no effect when
        /// enlarging, where linear interpolation is always used.
        /// </summary>
        public enum InterpolationTypes
        {
            Mean,
            Max
        }

        /// <summary>
        /// Blends the two samples around position by their distance from it. For position 2.25 with
        /// data[2]=10 and data[3]=20, the result is 0.75*10 + 0.25*20 = 17.5, rounded away from
        /// zero to 18. At or past the last index it returns data[iFirstElement] unblended, which
        /// clamps the final positions of an enlargement.
        /// </summary>
        protected static unsafe int InterpolationLinear(int* data, int datalen, double position)
        {
            int iFirstElement = (int)position;
            if (iFirstElement >= (datalen - 1))
            {
                return data[iFirstElement];
            }

            double dRes = (position - iFirstElement)*data[iFirstElement + 1] + (iFirstElement + 1 - position)*data[iFirstElement];
            return (int)Math.Round(dRes, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Double version of the same blend, returned without rounding.
        /// </summary>
        protected static unsafe double InterpolationLinear(double* data, int datalen, double position)
        {
            int iFirstElement = (int)position;
            if (iFirstElement >= (datalen - 1))
            {
                return data[iFirstElement];
            }

            double dRes = (position - iFirstElement) * data[iFirstElement + 1] + (iFirstElement + 1 - position) * data[iFirstElement];
            return dRes;
        }

        /// <summary>
        /// Averages the window [startPos, startPos+len). The element at (int)startPos is weighted
        /// by the part of it inside the window, whole elements in between are added, and data[end]
        /// is weighted by the fraction of the window past end. For startPos 1.5 and len 2 with
        /// data[1..3] = 10, 20, 30, this gives (0.5*10 + 20 + 0.5*30) / 2 = 20. The int cast
        /// truncates toward zero instead of rounding.
        /// </summary>
        protected static unsafe int InterpolationMeanInt(int* data, double startPos, double len)
        {
            int i;
            double dSum;
            int start, end;
            double prec = startPos + len;
            
            start = (int)startPos;
            end   = (int)prec;

            // start now indexes the element after (int)startPos. The weight start - startPos is 1
            // when startPos is a whole number.
            start++;

            dSum = (start - startPos) * (data[(int)startPos]) + 0;
            for (i = (int)start; i < end; i++)
            {
                dSum = data[i] + dSum;
            }

            // When prec is a whole number, data[end] is read with weight 0.
            return (int)((((prec - end) * (data[end])) + dSum) / len);
        }

        /// <summary>
        /// Same weighted mean for doubles, without truncation.
        /// </summary>
        protected static unsafe double InterpolationMeanDouble(double* data, double startPos, double len)
        {
            int i;
            double dSum;
            int start, end;
            double prec = startPos + len;
            
            start = (int)startPos;
            end   = (int)prec;

            start++;

            dSum = (start - startPos) * (data[(int)startPos]) + 0;
            for (i = (int)start; i < end; i++)
            {
                dSum = data[i] + dSum;
            }

            return (((prec - end) * (data[end])) + dSum) / len;
        }

        /// <summary>
        /// Returns whichever of the window's smallest and largest weighted samples has the greater
        /// magnitude, so a strongly negative sample can win over a smaller positive one. The ends
        /// enter scaled by their coverage. With startPos 2.5 and len 2.5, the candidates are
        /// 0.5*data[2], then data[3] and data[4], then data[5]*0, so a 0 joins the comparison in
        /// that window.
        /// </summary>
        protected static unsafe int InterpolationMaxInt(int* data, double startPos, double len)
        {
            int i;
            double minValue, maxValue;
            int start, end;
            double tmpValue;

            double prec = startPos + len;
            
            start = (int)startPos;
            end   = (int)prec;

            start++;

            minValue = maxValue = (double)(data[(int)startPos] * (start - startPos));
            for (i = (int)start; i < end; i++)
            {
                tmpValue = data[i];
                if (minValue > tmpValue)
                {
                    minValue = tmpValue;
                }
                if (maxValue < tmpValue)
                {
                    maxValue = tmpValue;
                }
            }

            tmpValue = (double)((data[end] * (prec - end)));

            if (minValue > tmpValue)
            {
                minValue = tmpValue;
            }
            if (maxValue < tmpValue)
            {
                maxValue = tmpValue;
            }

            // On equal magnitudes, maxValue is returned.
            if (System.Math.Abs(minValue) > System.Math.Abs(maxValue))
            {
                return (int)(minValue);
            }
            return (int)(maxValue);
        }

        /// <summary>
        /// Double version of the magnitude-based pick, without the final int truncation.
        /// </summary>
        protected static unsafe double InterpolationMaxDouble(double* data, double startPos, double len)
        {
            int i;
            double minValue, maxValue;
            int start, end;
            double tmpValue;

            double prec = startPos + len;
            
            start = (int)startPos;
            end   = (int)prec;

            start++;

            minValue = maxValue = (double)(data[(int)startPos] * (start - startPos));
            for (i = (int)start; i < end; i++)
            {
                tmpValue = data[i];
                if (minValue > tmpValue)
                {
                    minValue = tmpValue;
                }
                if (maxValue < tmpValue)
                {
                    maxValue = tmpValue;
                }
            }

            tmpValue = (double)((data[end] * (prec - end)));

            if (minValue > tmpValue)
            {
                minValue = tmpValue;
            }
            if (maxValue < tmpValue)
            {
                maxValue = tmpValue;
            }

            if (System.Math.Abs(minValue) > System.Math.Abs(maxValue))
            {
                return (minValue);
            }
            return (maxValue);
        }

        /// <summary>
        /// Uses Mean as the default reduction.
        /// </summary>
        public static double[] Scale(double[] sourceData, int newWidth)
        {
            return Scale(sourceData, newWidth, InterpolationTypes.Mean);
        }

        /// <summary>
        /// Uses Mean as the default reduction.
        /// </summary>
        public static unsafe int[] Scale(int[] sourceData, int newWidth)
        {

            return Scale(sourceData, newWidth, InterpolationTypes.Mean);
        }

        /// <summary>
        /// Walks the destination once. With 10 source and 4 destination values, the ratio is 2.5
        /// and destination 1 reduces window [2.5, 5.0). With 3 source and 6 destination values, the
        /// ratio is 0.5 and positions 0, 0.5, up to 2.5 are sampled, the last two clamping to
        /// data[2]. A ratio of exactly 1 takes the reduction branch, where Mean with len 1 returns
        /// each data[i] unchanged.
        /// </summary>
        internal static unsafe void ScaleInt(int* pSourceData, int sourceDataLen, int* pDestData, int destDataLen, InterpolationTypes type)
        {
            double dRatio = (double)sourceDataLen / (double)destDataLen;
            int i;

            if (dRatio < 1)
            {
                int j;
                double iSrc = 0;
                for (j = 0; j < destDataLen; j++)
                {
                    pDestData[j] = DataInterpolation.InterpolationLinear(pSourceData, sourceDataLen, iSrc);
                    iSrc = iSrc + dRatio;
                }
            }
            else
            {
                // Any InterpolationTypes value other than Mean or Max matches no case and leaves
                // the destination unwritten.
                switch (type)
                {
                    case InterpolationTypes.Mean:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = DataInterpolation.InterpolationMeanInt(pSourceData, i * dRatio, dRatio);
                        }
                        break;

                    case InterpolationTypes.Max:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = DataInterpolation.InterpolationMaxInt(pSourceData, i * dRatio, dRatio);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Double counterpart of ScaleInt, with the same enlarge and shrink branches.
        /// </summary>
        internal static unsafe void ScaleDouble(double* pSourceData, int sourceDataLen, double* pDestData, int destDataLen, InterpolationTypes type)
        {
            double dRatio = (double)sourceDataLen / (double)destDataLen;
            int i;

            if (dRatio < 1)
            {
                int j;
                double iSrc = 0;
                for (j = 0; j < destDataLen; j++)
                {
                    pDestData[j] = DataInterpolation.InterpolationLinear(pSourceData, sourceDataLen, iSrc);
                    iSrc = iSrc + dRatio;
                }
            }
            else
            {
                switch (type)
                {
                    case InterpolationTypes.Mean:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = DataInterpolation.InterpolationMeanDouble(pSourceData, i * dRatio, dRatio);
                        }
                        break;

                    case InterpolationTypes.Max:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = DataInterpolation.InterpolationMaxDouble(pSourceData, i * dRatio, dRatio);
                        }
                        break;
                }
            }
        }

        #region InterpolationLinear

        /// <summary>
        /// Byte blend. A blend of two byte samples always lies in 0..255, so after rounding the
        /// 0xff mask leaves it unchanged.
        /// </summary>
        protected static unsafe byte InterpolationLinear(byte* data, int datalen, double position)
        {
            int iFirstElement = (int)position;
            if (iFirstElement >= (datalen - 1))
            {
                return data[iFirstElement];
            }

            double dRes = (position - iFirstElement) * data[iFirstElement + 1] + (iFirstElement + 1 - position) * data[iFirstElement];
            return (byte)((int)Math.Round(dRes, MidpointRounding.AwayFromZero) & 0xff);
        }

        /// <summary>
        /// 16-bit blend. A result between two ushort samples is likewise unchanged by the 0xffff
        /// mask.
        /// </summary>
        protected static unsafe ushort InterpolationLinear(ushort* data, int datalen, double position)
        {
            int iFirstElement = (int)position;
            if (iFirstElement >= (datalen - 1))
            {
                return data[iFirstElement];
            }

            double dRes = (position - iFirstElement) * data[iFirstElement + 1] + (iFirstElement + 1 - position) * data[iFirstElement];
            return (ushort)((int)Math.Round(dRes, MidpointRounding.AwayFromZero) & 0xffff);
        }

        #endregion

        #region InterpolationMean

        /// <summary>
        /// Byte version of the weighted mean. The weights add up to len, so the average stays
        /// within the samples' range and the 0xff mask does not alter it.
        /// </summary>
        protected static unsafe byte InterpolationMean(byte* data, double startPos, double len)
        {
            int i;
            double dSum;
            int start, end;
            double prec = startPos + len;
            start = (int)startPos;
            end = (int)prec;

            start++;

            dSum = (start - startPos) * (data[(int)startPos]) + 0;
            for (i = (int)start; i < end; i++)
            {
                dSum = data[i] + dSum;
            }

            return (byte)((int)(((prec - end) * (data[end]) + dSum) / len) & 0xff);
        }

        /// <summary>
        /// 16-bit version of the weighted mean, with the same weighting and truncation as the byte
        /// overload.
        /// </summary>
        protected static unsafe ushort InterpolationMean(ushort* data, double startPos, double len)
        {
            int i;
            double dSum;
            int start, end;
            double prec = startPos + len;
            start = (int)startPos;
            end = (int)prec;

            start++;

            dSum = (start - startPos) * (data[(int)startPos]) + 0;
            for (i = (int)start; i < end; i++)
            {
                dSum = data[i] + dSum;
            }

            return (ushort)((int)(((prec - end) * (data[end]) + dSum) / len) & 0xffff);
        }

        #endregion

        #region InterpolationMax

        /// <summary>
        /// Byte version of the magnitude pick. Samples and weights are never negative, so it always
        /// returns the largest weighted sample, truncated to an int before the mask.
        /// </summary>
        protected static unsafe byte InterpolationMax(byte* data, double startPos, double len)
        {
            int i;

            double minValue, maxValue;
            int start, end;
            double tmpValue;
            double prec = startPos + len;
            start = (int)startPos;
            end = (int)prec;

            start++;

            minValue = maxValue = (double)(data[(int)startPos] * (start - startPos));
            for (i = (int)start; i < end; i++)
            {
                tmpValue = data[i];
                if (minValue > tmpValue)
                {
                    minValue = tmpValue;
                }
                if (maxValue < tmpValue)
                {
                    maxValue = tmpValue;
                }
            }

            tmpValue = (data[end] * (prec - end));

            if (minValue > tmpValue)
            {
                minValue = tmpValue;
            }
            if (maxValue < tmpValue)
            {
                maxValue = tmpValue;
            }

            if (System.Math.Abs(minValue) > System.Math.Abs(maxValue))
            {
                return (byte)((int)(minValue) & 0xff);
            }
            return (byte)((int)(maxValue) & 0xff);
        }

        /// <summary>
        /// 16-bit version of the magnitude pick, which likewise always reduces to the largest
        /// weighted sample.
        /// </summary>
        protected static unsafe ushort InterpolationMax(ushort* data, double startPos, double len)
        {
            int i;

            double minValue, maxValue;
            int start, end;
            double tmpValue;
            double prec = startPos + len;
            start = (int)startPos;
            end = (int)prec;

            start++;

            minValue = maxValue = (double)(data[(int)startPos] * (start - startPos));
            for (i = (int)start; i < end; i++)
            {
                tmpValue = data[i];
                if (minValue > tmpValue)
                {
                    minValue = tmpValue;
                }
                if (maxValue < tmpValue)
                {
                    maxValue = tmpValue;
                }
            }

            tmpValue = (double)((data[end] * (prec - end)));

            if (minValue > tmpValue)
            {
                minValue = tmpValue;
            }
            if (maxValue < tmpValue)
            {
                maxValue = tmpValue;
            }

            if (System.Math.Abs(minValue) > System.Math.Abs(maxValue))
            {
                return (ushort)((int)(minValue) & 0xffff);
            }
            return (ushort)((int)(maxValue) & 0xffff);
        }

        #endregion

        /// <summary>
        /// Resamples 8-bit table entries with the same enlarge and shrink split as ScaleInt, using
        /// the byte overloads of the helpers.
        /// </summary>
        unsafe internal static void LutLinearTransform(byte* pSourceData, int sourceDataLen, byte* pDestData, int destDataLen, DataInterpolation.InterpolationTypes type)
        {
            double dRatio = (double)sourceDataLen / (double)destDataLen;
            int i;

            if (dRatio < 1)
            {
                int j;
                double iSrc = 0;
                for (j = 0; j < destDataLen; j++)
                {
                    pDestData[j] = InterpolationLinear(pSourceData, sourceDataLen, iSrc);
                    iSrc = iSrc + dRatio;
                }
            }
            else
            {
                switch (type)
                {
                    case DataInterpolation.InterpolationTypes.Mean:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = InterpolationMean(pSourceData, i * dRatio, dRatio);
                        }
                        break;

                    case DataInterpolation.InterpolationTypes.Max:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = InterpolationMax(pSourceData, i * dRatio, dRatio);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 16-bit counterpart of the byte table resampler, dispatching to the ushort helper
        /// overloads.
        /// </summary>
        unsafe internal static void LutLinearTransform(ushort* pSourceData, int sourceDataLen, ushort* pDestData, int destDataLen, DataInterpolation.InterpolationTypes type)
        {
            double dRatio = (double)sourceDataLen / (double)destDataLen;
            int i;

            if (dRatio < 1)
            {
                int j;
                double iSrc = 0;
                for (j = 0; j < destDataLen; j++)
                {
                    pDestData[j] = InterpolationLinear(pSourceData, sourceDataLen, iSrc);
                    iSrc = iSrc + dRatio;
                }
            }
            else
            {
                switch (type)
                {
                    case DataInterpolation.InterpolationTypes.Mean:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = InterpolationMean(pSourceData, i * dRatio, dRatio);
                        }
                        break;

                    case DataInterpolation.InterpolationTypes.Max:
                        for (i = 0; i < destDataLen; i++)
                        {
                            pDestData[i] = InterpolationMax(pSourceData, i * dRatio, dRatio);
                        }
                        break;
                }
            }
        }
    }
}
