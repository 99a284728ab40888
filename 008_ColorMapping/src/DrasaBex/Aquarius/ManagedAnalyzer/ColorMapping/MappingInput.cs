namespace DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping
{
    /// <summary>
    /// One series to map: the signal of every pixel over the sample times, and how to fit it.
    /// </summary>
    public class MappingInput
    {
        /// <summary>One signal array per pixel, each with one value per entry of Time.</summary>
        public double[][] Series;

        /// <summary>Sample times (inversion or echo times) in ascending order.</summary>
        public double[] Time;

        /// <summary>Number of pixels whose M0 and M0s are kept in the result.</summary>
        public int M0Length;

        public ImageMode ImageMode;

        public AnalysisType AnalysisType;

        /// <summary>An Algorithm value, optionally combined with AlgorithmOption flags.</summary>
        public Algorithm Algorithm;

        /// <summary>A pixel whose every |signal| is at or below this is noise and is not fitted.</summary>
        public double NoiseThreshold;
    }
}
