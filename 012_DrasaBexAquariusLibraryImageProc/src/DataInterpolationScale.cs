using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class DataInterpolation
    {
        /// <summary>
        /// Resamples the data to newWidth elements: linear when enlarging, the window mean or the
        /// value farthest from zero (type) when shrinking. The helpers read one element past the
        /// last window, so the source is copied with the last value repeated once.
        /// </summary>
        public static unsafe double[] Scale(double[] sourceData, int newWidth, InterpolationTypes type)
        {
            double[] source = new double[sourceData.Length + 1];
            Array.Copy(sourceData, source, sourceData.Length);
            source[sourceData.Length] = sourceData[sourceData.Length - 1];
            double[] result = new double[newWidth];
            fixed (double* pSource = source, pResult = result)
            {
                ScaleDouble(pSource, sourceData.Length, pResult, newWidth, type);
            }
            return result;
        }

        public static unsafe int[] Scale(int[] sourceData, int newWidth, InterpolationTypes type)
        {
            int[] source = new int[sourceData.Length + 1];
            Array.Copy(sourceData, source, sourceData.Length);
            source[sourceData.Length] = sourceData[sourceData.Length - 1];
            int[] result = new int[newWidth];
            fixed (int* pSource = source, pResult = result)
            {
                ScaleInt(pSource, sourceData.Length, pResult, newWidth, type);
            }
            return result;
        }
    }
}
