/*
 * Runs a per-pixel analysis in parallel. Analysis sizes the result and splits the pixel series
 * into contiguous segments. It queues one AnalysisSegment per segment on the thread pool, then
 * blocks on each segment's event in index order while reporting progress. Canceled is one static
 * flag for all contexts; each Analysis call clears it and Cancel sets it. The static helpers map
 * Module1 functions over result arrays or time points, pick index windows of samples, test a
 * signal for noise and release engine handles.
 */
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
        /// Invoked on the thread that called Analysis, from inside its wait loop, with the index of
        /// the segment just awaited and the segment count.
        /// </summary>
        public ProgressCallback Progress;

        /// <summary>
        /// Static and volatile, so a write from any thread is seen by other threads that read it;
        /// because it is shared, a new Analysis call also clears a cancel meant for another.
        /// </summary>
        private static volatile bool Canceled;

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Analysis(MappingInput param, MappingResult result, int progressTotal)
        {
            ColorMappingContext.Canceled = false;
            int pixelCount = param.Series.Length;
            result.Initialize(pixelCount, param.M0Length);
            // Always at least 100 segments. pixelCount / 100 is integer division before Ceiling, so
            // 25,000 pixels gives 250 segments and 150 pixels still gives 100.
            int segmentCount = Math.Max(100, (int)Math.Ceiling((double)(pixelCount / 100)));
            ManualResetEvent[] events = new ManualResetEvent[segmentCount];
            for (int i = 0; i < segmentCount; i++)
            {
                // Boundaries chain so each first is one past the previous last, and the last
                // segment runs to pixelCount - 1, taking any remainder: 25,000 pixels in 250
                // segments of 100 give 0..100, 101..200, up to 24,901..24,999; 150 pixels in
                // segments of 1 give 0..1, 2..2, ..., 99..99, then 100..149.
                int segmentSize = (int)Math.Floor((double)pixelCount / segmentCount);
                int last = (i == segmentCount - 1) ? (pixelCount - 1) : ((i + 1) * segmentSize);
                int first = (i == 0) ? 0 : (segmentSize * i + 1);
                AnalysisSegment analyzer = new AnalysisSegment(param, result, first, last);
                // The event is the segment's own __handle, so the wait loop below finishes only if
                // each segment sets it.
                events[i] = analyzer.__handle;
                ThreadPool.QueueUserWorkItem(new WaitCallback(ColorMappingContext.AnalysisThreadFunc), analyzer);
            }
            // Progress is reported on every progressStep-th segment, e.g. 100 segments give a step of 5
            // and about 20 reports.
            int progressStep = 1;
            if (segmentCount > 20)
            {
                progressStep = segmentCount / 20;
            }
            else if (segmentCount > 10)
            {
                progressStep = segmentCount / 10;
            }
            int segment = 0;
            if (0 < segmentCount)
            {
                do
                {
                    // Events are awaited strictly in index order, so a segment that finishes early
                    // is counted only after all earlier ones; the loop ends only when every
                    // segment has signaled.
                    ManualResetEvent manualResetEvent = events[segment];
                    if (manualResetEvent != null)
                    {
                        manualResetEvent.WaitOne();
                        if (this.Progress != null && segment % progressStep == 0)
                        {
                            this.Progress(segment, segmentCount);
                        }
                    }
                    segment++;
                }
                while (segment < segmentCount);
            }
            // No path in this method returns false.
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Analysis(MappingInput param, MappingResult result)
        {
            return this.Analysis(param, result, 0);
        }

        /// <summary>
        /// Only sets the shared flag; it neither stops nor waits for queued segments.
        /// </summary>
        public void Cancel()
        {
            ColorMappingContext.Canceled = true;
        }

        /// <summary>
        /// Passes each pixel's M0, M0s and T1s entries, which must hold at least SeriesLength
        /// items, to Module1.t1 and narrows each result to float.
        /// </summary>
        public unsafe static float[] GetT1_T1LL(MappingResult result)
        {
            int seriesLength = result.SeriesLength;
            float[] array = new float[seriesLength];
            int index = 0;
            if (0 < seriesLength)
            {
                do
                {
                    array[index] = (float)Module1.t1(result.M0[index], result.M0s[index], result.T1s[index]);
                    index++;
                }
                while (index < result.SeriesLength);
            }
            return array;
        }

        /// <summary>
        /// Same per-pixel walk as GetT1_T1LL, but through Module1.tn.
        /// </summary>
        public unsafe static float[] GetTn_T1LL(MappingResult result)
        {
            int seriesLength = result.SeriesLength;
            float[] array = new float[seriesLength];
            int index = 0;
            if (0 < seriesLength)
            {
                do
                {
                    array[index] = (float)Module1.tn(result.M0[index], result.M0s[index], result.T1s[index]);
                    index++;
                }
                while (index < result.SeriesLength);
            }
            return array;
        }

        /// <summary>
        /// Evaluates signal_T1_LL once per time in t with a, b and t1s held fixed; an empty t gives
        /// an empty array.
        /// </summary>
        public unsafe static float[] GetSI_T1LL(float[] t, float a, float b, float t1s)
        {
            int count = t.Length;
            float[] array = new float[count];
            int index = 0;
            if (0 < count)
            {
                do
                {
                    array[index] = (float)Module1.signal_T1_LL(a, b, t1s, t[index]);
                    index++;
                }
                while (index < t.Length);
            }
            return array;
        }

        public unsafe static float[] GetSI_T2(float[] t, float a, float b, float t2)
        {
            int count = t.Length;
            float[] array = new float[count];
            int index = 0;
            if (0 < count)
            {
                do
                {
                    array[index] = (float)Module1.signal_T2(a, b, t2, t[index]);
                    index++;
                }
                while (index < t.Length);
            }
            return array;
        }

        /// <summary>
        /// The first index always stays -1. The last index is set only for magnitude images with a
        /// T1 type, to the end of the leading run of times below 67% of maxRange. With maxRange
        /// 1000 the cutoff is 670, so times 100, 300, 700, 200 give 1, because the scan stops at
        /// 700.
        /// </summary>
        private unsafe static void GetGlobalNegativeIndex(int* globalFirstNegativeIndex, int* globalLastNegativeIndex, ImageMode imageMode, AnalysisType analysisType, double* time, int elements, double maxRange)
        {
            *globalLastNegativeIndex = -1;
            *globalFirstNegativeIndex = -1;
            if (imageMode == ImageMode.Magnitude)
            {
                switch (analysisType)
                {
                    case AnalysisType.T1_IR:
                    case AnalysisType.T1_LL:
                    case AnalysisType.T1_MOLLI:
                        {
                            int index = 0;
                            if (0 < elements)
                            {
                                double cutoff = maxRange * 0.67;
                                while (!(time[index] >= cutoff))
                                {
                                    *globalLastNegativeIndex = index;
                                    index++;
                                    if (index >= elements)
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
        /// Only for magnitude T1_LL, or T1_MOLLI with Linear2 or LevenbergMarquardtHS2, narrows the
        /// global window around the smallest signal in it. The new window runs from two samples
        /// before that signal to one after, clamped to the global bounds. With globals -1..5 and
        /// the minimum at 3 this gives 1..4, and a minimum at 0 gives -1..1. Strict less-than keeps
        /// the first of equal minima.
        /// </summary>
        private unsafe static void GetLocalNegativeIndex(int* localFirstNegativeIndex, int* localLastNegativeIndex, int globalFirstNegativeIndex, int globalLastNegativeIndex, ImageMode imageMode, AnalysisType analysisType, Algorithm algorithm, double* signal, int elements)
        {
            *localFirstNegativeIndex = globalFirstNegativeIndex;
            *localLastNegativeIndex = globalLastNegativeIndex;
            if (imageMode == ImageMode.Magnitude)
            {
                if (analysisType == AnalysisType.T1_LL || (analysisType == AnalysisType.T1_MOLLI && (algorithm == Algorithm.Linear2 || algorithm == Algorithm.LevenbergMarquardtHS2)))
                {
                    double minimum = double.MaxValue;
                    int index = Math.Max(0, globalFirstNegativeIndex);
                    int last = globalLastNegativeIndex;
                    if (index <= last)
                    {
                        do
                        {
                            if (signal[index] < minimum)
                            {
                                *localFirstNegativeIndex = Math.Max(index - 2, globalFirstNegativeIndex);
                                *localLastNegativeIndex = Math.Min(index + 1, globalLastNegativeIndex);
                                minimum = signal[index];
                            }
                            index++;
                        }
                        while (index <= last);
                    }
                }
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe static bool IsNoise(double* signal, int elements, double threshold)
        {
            int index = 0;
            if (0 < elements)
            {
                do
                {
                    if (Math.Abs(signal[index]) > threshold)
                    {
                        return false;
                    }
                    index++;
                }
                while (index < elements);
            }
            return true;
        }

        /// <summary>
        /// Reads engines as 4-byte handles, passes each non-zero one to API_Release and zeroes its
        /// slot, so a repeat call skips it; a null pointer does nothing.
        /// </summary>
        private unsafe static void ReleaseEngines(EngineHandle** engines, int numEngine)
        {
            if (engines != null)
            {
                int index = 0;
                if (0 < numEngine)
                {
                    do
                    {
                        uint engine = (uint)(*(int*)((byte*)engines + index * 4));
                        if (engine != 0U)
                        {
                            Module1.API_Release(engine);
                            *(int*)((byte*)engines + index * 4) = 0;
                        }
                        index++;
                    }
                    while (index < numEngine);
                }
            }
        }
    }
}
