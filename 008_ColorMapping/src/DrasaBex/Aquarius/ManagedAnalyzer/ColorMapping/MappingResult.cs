namespace DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping
{
    /// <summary>
    /// Fit results per pixel; pixels not fitted (noise, cancelled) stay 0. T1 types: M0s = A, M0 = B - A
    /// and T1s = T1* of S(t) = A - B·exp(-t/T1*) (T1_IR: T1s is T1). T2 types: M0 = A, M0s = B and T2
    /// of S(t) = A·exp(-t/T2) + B.
    /// </summary>
    public class MappingResult
    {
        public int SeriesLength;

        public float[] M0;

        public float[] M0s;

        public float[] T1s;

        public float[] T2;

        public void Initialize(int seriesLength, int m0Length)
        {
            SeriesLength = seriesLength;
            M0 = new float[m0Length];
            M0s = new float[m0Length];
            T1s = new float[seriesLength];
            T2 = new float[seriesLength];
        }
    }
}
