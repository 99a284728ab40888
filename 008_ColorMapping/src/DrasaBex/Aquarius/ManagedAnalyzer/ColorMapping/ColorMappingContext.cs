using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Security.Permissions;
using System.Security;
using System.Security.Policy;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping
{
    public partial class ColorMappingContext
    {
        /// <summary>
        /// Optional; when set, it is invoked from the calling thread while Analysis waits on
        /// segments, never from the worker threads.
        /// </summary>
        public ProgressCallback Progress;

        /// <summary>
        /// Static, so one Cancel call is seen by every context and every queued segment; Analysis
        /// clears it again on entry.
        /// </summary>
        private static volatile bool Canceled;

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Analysis(MappingInput param, MappingResult result, int progressTotal)
        {
            ColorMappingContext.Canceled = false;
            int num = param.Series.Length;
            result.Initialize(num, param.M0Length);
            // Always at least 100 segments. num / 100 is integer division before Ceiling, so
            // 25,000 pixels gives 250 segments and 150 pixels still gives 100.
            int num2 = Math.Max(100, (int)Math.Ceiling((double)(num / 100)));
            ManualResetEvent[] array = new ManualResetEvent[num2];
            int num3;
            for (int i = 0; i < num2; i = num3 + 1)
            {
                // Base segment size, e.g. 1,000 pixels over 100 segments gives 10. When there are
                // fewer pixels than segments this is 0.
                int num4 = (int)Math.Floor((double)num / (double)num2);
                // The last segment always ends at the final pixel, so the remainder left by
                // flooring falls to it.
                int num5 = (i == num2 - 1) ? (num - 1) : ((i + 1) * num4);
                // Bounds are inclusive: segment 0 covers 0..10, segment 1 covers 11..20 and
                // segment 99 covers 991..999.
                int num6 = (i == 0) ? 0 : (num4 * i + 1);
                AnalysisSegment analyzer = new AnalysisSegment(param, result, num6, num5);
                array[i] = analyzer.__handle;
                // Segments run on the thread pool; each signals its own event through __handle.
                ThreadPool.QueueUserWorkItem(new WaitCallback(ColorMappingContext.AnalysisThreadFunc), analyzer);
                num3 = i;
            }
            // Progress is reported on every num7-th segment, e.g. 100 segments give a step of 5
            // and about 20 reports.
            int num7 = 1;
            if (num2 > 20)
            {
                num7 = num2 / 20;
            }
            else if (num2 > 10)
            {
                num7 = num2 / 10;
            }
            int num8 = 0;
            if (0 < num2)
            {
                do
                {
                    ManualResetEvent manualResetEvent = array[num8];
                    if (manualResetEvent != null)
                    {
                        // Waits in segment order, so progress only counts segments that are done
                        // and finished in order. The method returns only after every segment has
                        // signalled.
                        manualResetEvent.WaitOne();
                        if (this.Progress != null && num8 % num7 == 0)
                        {
                            this.Progress(num8, num2);
                        }
                    }
                    num8++;
                }
                while (num8 < num2);
            }
            // Returns true even when Cancel was called partway through.
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Analysis(MappingInput param, MappingResult result)
        {
            // progressTotal is not read by the three-argument overload, so 0 has no effect.
            return this.Analysis(param, result, 0);
        }

        public void Cancel()
        {
            ColorMappingContext.Canceled = true;
        }

        public unsafe static float[] GetT1_T1LL(MappingResult result)
        {
            int seriesLength = result.SeriesLength;
            float[] array = new float[seriesLength];
            int num = 0;
            if (0 < seriesLength)
            {
                do
                {
                    // Uses M0, M0s and T1s at the same index, so all three must hold at least
                    // SeriesLength entries.
                    float num2 = (float)Module1.t1((double)result.M0[num], (double)result.M0s[num], (double)result.T1s[num]);
                    array[num] = num2;
                    num++;
                }
                while (num < result.SeriesLength);
            }
            return array;
        }

        public unsafe static float[] GetTn_T1LL(MappingResult result)
        {
            int seriesLength = result.SeriesLength;
            float[] array = new float[seriesLength];
            int num = 0;
            if (0 < seriesLength)
            {
                do
                {
                    float num2 = (float)Module1.tn((double)result.M0[num], (double)result.M0s[num], (double)result.T1s[num]);
                    array[num] = num2;
                    num++;
                }
                while (num < result.SeriesLength);
            }
            return array;
        }

        /// <summary>
        /// Gives one modelled signal value per entry in t. An empty t yields an empty array.
        /// </summary>
        public unsafe static float[] GetSI_T1LL(float[] t, float a, float b, float t1s)
        {
            int num = t.Length;
            float[] array = new float[num];
            int num2 = 0;
            if (0 < num)
            {
                do
                {
                    float num3 = (float)Module1.signal_T1_LL((double)a, (double)b, (double)t1s, (double)t[num2]);
                    array[num2] = num3;
                    num2++;
                }
                while (num2 < t.Length);
            }
            return array;
        }

        public unsafe static float[] GetSI_T2(float[] t, float a, float b, float t2)
        {
            int num = t.Length;
            float[] array = new float[num];
            int num2 = 0;
            if (0 < num)
            {
                do
                {
                    float num3 = (float)Module1.signal_T2((double)a, (double)b, (double)t2, (double)t[num2]);
                    array[num2] = num3;
                    num2++;
                }
                while (num2 < t.Length);
            }
            return array;
        }

        /// <summary>
        /// Only magnitude images in the T1_IR, T1_LL or T1_MOLLI modes get a range. The first index
        /// stays -1, and the last index is that of the final sample whose time is below 67% of
        /// maxRange. When there is none, both remain -1.
        /// </summary>
        private unsafe static void GetGlobalNegativeIndex(int* globalFirstNegativeIndex, int* globalLastNegativeIndex, ImageMode imageMode, AnalysisType analysisType, double* time, int elements, double maxRange)
        {
            *globalLastNegativeIndex = -1;
            *globalFirstNegativeIndex = -1;
            bool flag = imageMode != ImageMode.Magnitude;
            if (!flag)
            {
                switch (analysisType)
                {
                    case AnalysisType.T1_IR:
                    case AnalysisType.T1_LL:
                    case AnalysisType.T1_MOLLI:
                        {
                            int num = 0;
                            if (0 < elements)
                            {
                                double num2 = maxRange * 0.67;
                                // Assumes that time is in ascending order, since the scan stops at
                                // the first sample at or past the cutoff.
                                while (!(time[num] >= num2))
                                {
                                    *globalLastNegativeIndex = num;
                                    num++;
                                    bool flag2 = num >= elements;
                                    if (flag2)
                                    {
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Narrows the global range to about the sample with the lowest signal, from two before it
        /// to one after it, clamped to the global bounds. With a minimum at index 5 and global
        /// bounds -1..8, the result is 3..6.
        /// </summary>
        private unsafe static void GetLocalNegativeIndex(int* localFirstNegativeIndex, int* localLastNegativeIndex, int globalFirstNegativeIndex, int globalLastNegativeIndex, ImageMode imageMode, AnalysisType analysisType, Algorithm algorithm, double* signal, int elements)
        {
            *localFirstNegativeIndex = globalFirstNegativeIndex;
            *localLastNegativeIndex = globalLastNegativeIndex;
            bool flag = imageMode != ImageMode.Magnitude;
            if (!flag)
            {
                bool flag2 = analysisType == AnalysisType.T1_LL || (analysisType == AnalysisType.T1_MOLLI && (algorithm == Algorithm.Linear2 || algorithm == Algorithm.LevenbergMarquardtHS2));
                if (flag2)
                {
                    double num = 1.7976931348623157E+308;
                    // A first index of -1 is clamped to 0 for the scan. A last index of -1 skips
                    // the loop and leaves the global values unchanged.
                    int num2 = Math.Max(0, globalFirstNegativeIndex);
                    int num3 = globalLastNegativeIndex;
                    if (num2 <= num3)
                    {
                        do
                        {
                            // Uses strict <, so on a tie the earliest minimum is kept.
                            bool flag3 = signal[num2] < num;
                            if (flag3)
                            {
                                *localFirstNegativeIndex = Math.Max(num2 - 2, globalFirstNegativeIndex);
                                *localLastNegativeIndex = Math.Min(num2 + 1, globalLastNegativeIndex);
                                num = signal[num2];
                            }
                            num2++;
                        }
                        while (num2 <= num3);
                    }
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe static bool IsNoise(double* signal, int elements, double threshold)
        {
            int num = 0;
            if (0 < elements)
            {
                do
                {
                    bool flag = Math.Abs(signal[num]) > threshold;
                    if (flag)
                    {
                        return false;
                    }
                    num++;
                }
                while (num < elements);
            }
            return true;
        }

        private unsafe static void ReleaseEngines(EngineHandle** engines, int numEngine)
        {
            bool flag = engines != null;
            if (flag)
            {
                int num = 0;
                if (0 < numEngine)
                {
                    do
                    {
                        // Reads each handle as a 4-byte slot. This ties the array layout to 32-bit
                        // handles.
                        uint num2 = (uint)(*(int*)((byte*)engines + num * 4));
                        bool flag2 = num2 != 0U;
                        if (flag2)
                        {
                            Module1.API_Release(num2);
                            *(int*)((byte*)engines + num * 4) = 0;
                        }
                        num++;
                    }
                    while (num < numEngine);
                }
            }
        }
    }
}
