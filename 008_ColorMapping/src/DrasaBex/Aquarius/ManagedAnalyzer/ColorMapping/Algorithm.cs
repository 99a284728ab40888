/*
 * Enumerations for color-mapping analysis settings: the fit algorithm, bit masks that pack an
 * algorithm with option flags, the analysis type, the image mode and the LMA type.
 */
namespace DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping
{
    public enum Algorithm
    {
        LevenbergMarquardtOld,
        LevenbergMarquardt,
        LevenbergMarquardtHS,
        LevenbergMarquardtHS2,
        Linear,
        Linear2,
        Complex,
        Fill_Min,
        Fill_Max,
        Fill_Middle,
        LevenbergMarquardtCustom
    }

    public enum AlgorithmOption
    {
        /// <summary>
        /// 15 covers the low four bits, enough for all eleven Algorithm values; 240 covers the next
        /// four bits, and IgnoreNoiseCheck (16) is the lowest of those.
        /// </summary>
        AlgorithmBitMask = 15,
        AlgorithmOptionBitMask = 240,
        IgnoreNoiseCheck = 16
    }

    public enum AnalysisType
    {
        T1_IR,
        T1_LL,
        T1_MOLLI,
        T2_NONE,
        T2_OFFSET
    }

    public enum ImageMode
    {
        Magnitude,
        PhaseSensitive
    }

    public enum LMAType
    {
        Eigen,
        LMA
    }
}
