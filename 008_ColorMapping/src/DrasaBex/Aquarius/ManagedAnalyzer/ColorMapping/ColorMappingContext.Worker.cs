/*
 * Fits one segment of a colour-mapping series: the segment carries the shared input, the shared
 * result arrays and its own pixel range, and the worker writes only the result entries of its own
 * pixels. Its __handle is set in the finally block whether the loop finishes, is cancelled or
 * throws, so anyone waiting on it is always released.
 */
using System;

namespace DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping
{
    public partial class ColorMappingContext
    {
        /// <summary>
        /// Fits the pixels of one segment with an engine of its own. Magnitude T1 samples have lost
        /// their sign: every count of leading negative samples the negative-index range allows is
        /// tried, and the fit with the smallest residual is kept. Noise pixels are left at 0, and no
        /// further pixel is fitted once Cancel is called.
        /// </summary>
        private unsafe static void AnalysisThreadFunc(object state)
        {
            AnalysisSegment segment = (AnalysisSegment)state;
            MappingInput param = segment.Input;
            MappingResult result = segment.Result;
            // Kept in a one-element block so the finally block can pass it to ReleaseEngines as a
            // handle array.
            uint* engines = stackalloc uint[1];
            try
            {
                engines[0] = Module1.API_Create();
                int elements = param.Time.Length;
                // The mask drops the AlgorithmOption flags, leaving only the algorithm itself.
                Algorithm algorithm = (Algorithm)((int)param.Algorithm & (int)AlgorithmOption.AlgorithmBitMask);
                // The noise test runs unless the IgnoreNoiseCheck flag is set.
                bool checkNoise = ((int)param.Algorithm & (int)AlgorithmOption.IgnoreNoiseCheck) == 0;
                bool isT2 = param.AnalysisType == AnalysisType.T2_NONE || param.AnalysisType == AnalysisType.T2_OFFSET;
                // Scratch buffers on the stack, reused for every pixel: restored has one slot per
                // sample, while fit and best each hold three parameters.
                double* restored = stackalloc double[elements];
                double* fit = stackalloc double[3];
                double* best = stackalloc double[3];
                int globalFirst, globalLast, localFirst, localLast;
                fixed (double* time = param.Time)
                {
                    // The negative-index range is found once for the whole series, then narrowed
                    // for each pixel by GetLocalNegativeIndex.
                    GetGlobalNegativeIndex(&globalFirst, &globalLast, param.ImageMode, param.AnalysisType, time, elements, time[elements - 1]);
                    // Canceled is checked only before each pixel, so the pixel in progress
                    // finishes and the remaining pixels stay 0.
                    for (int pixel = segment.First; pixel <= segment.Last && !Canceled; pixel++)
                    {
                        fixed (double* signal = param.Series[pixel])
                        {
                            // Skipped noise pixels keep 0 in every result array.
                            if (checkNoise && IsNoise(signal, elements, param.NoiseThreshold))
                            {
                                continue;
                            }
                            GetLocalNegativeIndex(&localFirst, &localLast, globalFirst, globalLast, param.ImageMode, param.AnalysisType, algorithm, signal, elements);
                            double bestResidual = double.PositiveInfinity;
                            // Samples 0..lastNegative are taken as negative; -1 takes none.
                            for (int lastNegative = localFirst; lastNegative <= localLast; lastNegative++)
                            {
                                for (int i = 0; i < elements; i++)
                                {
                                    // Example: a signal of 5, 3, 1, 4 with lastNegative 1 gives
                                    // -5, -3, 1, 4.
                                    restored[i] = (i <= lastNegative) ? -signal[i] : signal[i];
                                }
                                double residual = Module1.API_Fit(engines[0], param.AnalysisType, time, restored, elements, fit);
                                // Strict less-than keeps the first of equal residuals, so the fit
                                // with fewer flipped samples wins a tie; a NaN residual never
                                // wins.
                                if (residual < bestResidual)
                                {
                                    bestResidual = residual;
                                    best[0] = fit[0];
                                    best[1] = fit[1];
                                    best[2] = fit[2];
                                }
                            }
                            // Still infinite when the range was empty (localFirst > localLast) or
                            // no residual was finite and below infinity; the pixel is left at 0.
                            if (double.IsPositiveInfinity(bestResidual))
                            {
                                continue;
                            }
                            // Only the first M0Length pixels have M0 and M0s slots.
                            if (pixel < param.M0Length)
                            {
                                // T1 models store M0 = B - A and M0s = A, while T2 models store M0
                                // = A and M0s = B, matching the MappingResult layout.
                                result.M0[pixel] = (float)(isT2 ? best[0] : best[1] - best[0]);
                                result.M0s[pixel] = (float)(isT2 ? best[1] : best[0]);
                            }
                            if (isT2)
                            {
                                result.T2[pixel] = (float)best[2];
                            }
                            else
                            {
                                result.T1s[pixel] = (float)best[2];
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs even after an exception, releasing the engine before signalling the segment
                // as done.
                ReleaseEngines((EngineHandle**)engines, 1);
                segment.__handle.Set();
            }
        }
    }
}
