/*
 * Lists resampling choices numbered 0 to 7 in declaration order, from the NN method through
 * linear, cubic and Lanczos kernels to supersampling.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public enum InterpolationMethod
    {
        InterpolationNN = 0,
        InterpolationLinear = 1,
        InterpolationCubic = 2,
        InterpolationLanczos = 3,
        InterpolationCubic2P_BSpline = 4,
        InterpolationCubic2P_CatmullRom = 5,
        InterpolationCubic2P_B05C03 = 6,
        InterpolationSuperSampling = 7
    }
}
