/*
 * Resamples a source image into a destination of a possibly different size but the same format.
 * Execute checks the two images, works out the channel count and channel width from the format,
 * and asks Taps once for the columns and once for the rows which source positions each destination
 * position reads and with what weights. Each destination pixel and channel is then a weighted sum
 * over the product of its row taps and column taps, clamped to the format's range and rounded.
 * Taps takes its weights from Kernel, which uses KernelRadius for the support and Cubic2P for the
 * two-parameter cubics.
 */
using System;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class ImageResize
    {
        /// <summary>
        /// Resamples Source to the size of Destination (ippiResizeSqrPixel_8u_C1R, _8u_C3R, _8u_C4R,
        /// _16u_C1R, _16s_C1R with the factors destination / source and no shift). Pixel centres map
        /// as (x + 0.5) / factor - 0.5; edge pixels repeat outside the image; results are rounded and
        /// saturated. Both images must have the same format.
        /// </summary>
        public unsafe void Execute()
        {
            Image source = srcImage;
            Image destination = destImage;
            if (source == null || !source.IsValid)
            {
                throw new InvalidSourceImageException();
            }
            // Only the format has to match; unlike a copy, the sizes are free, because they set
            // the scale factors.
            if (destination == null || !destination.IsValid || destination.Format != source.Format)
            {
                throw new InvalidDestinationImageException();
            }
            int channels;
            int channelBytes;
            // Sets the pixel layout; for example, Color32BitPixelOrder gives 4 one-byte channels,
            // so pixelBytes is 4 and channel c sits at byte offset c.
            switch (source.Format)
            {
            case ImageFormat.GrayscaleUnsigned8Bit:
                channels = 1;
                channelBytes = 1;
                break;
            case ImageFormat.Color24BitPixelOrder:
                channels = 3;
                channelBytes = 1;
                break;
            case ImageFormat.Color32BitPixelOrder:
                channels = 4;
                channelBytes = 1;
                break;
            case ImageFormat.GrayscaleUnsigned16Bit:
            case ImageFormat.GrayscaleSigned16Bit:
                channels = 1;
                channelBytes = 2;
                break;
            default:
                throw new InvalidImageFormatException();
            }
            bool signed16 = source.Format == ImageFormat.GrayscaleSigned16Bit;
            // Clamp range per format: 0..255 for 8-bit channels, -32768..32767 for signed 16-bit,
            // 0..65535 for unsigned 16-bit.
            double low = channelBytes == 1 ? 0 : (signed16 ? short.MinValue : 0);
            double high = channelBytes == 1 ? byte.MaxValue : (signed16 ? short.MaxValue : ushort.MaxValue);

            int[][] xIndex, yIndex;
            double[][] xWeight, yWeight;
            // The filter is separable: the weight of source (column, row) is xWeight times
            // yWeight. Building the taps once per axis avoids recomputing the kernel for every
            // pixel.
            Taps(source.Width, destination.Width, interpolationMethod, out xIndex, out xWeight);
            Taps(source.Height, destination.Height, interpolationMethod, out yIndex, out yWeight);

            int pixelBytes = channels * channelBytes;
            for (int y = 0; y < destination.Height; y++)
            {
                byte* d = (byte*)destination.PixelData + (long)y * destination.Stride;
                for (int x = 0; x < destination.Width; x++)
                {
                    for (int c = 0; c < channels; c++)
                    {
                        double sum = 0.0;
                        for (int j = 0; j < yIndex[y].Length; j++)
                        {
                            // yIndex and xIndex are already clamped into the image, so taps that
                            // fall outside read the edge row or column.
                            byte* row = (byte*)source.PixelData + (long)yIndex[y][j] * source.Stride;
                            for (int i = 0; i < xIndex[x].Length; i++)
                            {
                                byte* p = row + xIndex[x][i] * pixelBytes + c * channelBytes;
                                double v = channelBytes == 1 ? *p : (signed16 ? *(short*)p : *(ushort*)p);
                                sum += yWeight[y][j] * xWeight[x][i] * v;
                            }
                        }
                        // Cubic, Lanczos and Catmull-Rom have negative lobes and can overshoot the
                        // range, so the sum is clamped before the cast, which would otherwise
                        // wrap. AwayFromZero rounds 2.5 to 3 and -2.5 to -3.
                        sum = Math.Round(Math.Min(high, Math.Max(low, sum)), MidpointRounding.AwayFromZero);
                        byte* q = d + x * pixelBytes + c * channelBytes;
                        if (channelBytes == 1)
                        {
                            *q = (byte)sum;
                        }
                        else if (signed16)
                        {
                            *(short*)q = (short)sum;
                        }
                        else
                        {
                            *(ushort*)q = (ushort)sum;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each destination position along one axis: the source positions it reads and their
        /// weights (normalised to a sum of 1).
        /// </summary>
        private static void Taps(int sourceLength, int destinationLength, InterpolationMethod method, out int[][] index, out double[][] weight)
        {
            // Example: source 4 and destination 8 give factor 2, and k = 0 has centre 0.5 / 2 -
            // 0.5 = -0.25.
            double factor = (double)destinationLength / sourceLength;
            index = new int[destinationLength][];
            weight = new double[destinationLength][];
            for (int k = 0; k < destinationLength; k++)
            {
                double centre = (k + 0.5) / factor - 0.5;
                int first, last;
                if (method == InterpolationMethod.InterpolationNN)
                {
                    // Single tap at the nearest source position: a centre of -0.25 gives
                    // floor(0.25) = 0.
                    first = last = (int)Math.Floor(centre + 0.5);
                }
                else if (method == InterpolationMethod.InterpolationSuperSampling)
                {
                    // The destination pixel covers source [k / factor, (k + 1) / factor).
                    first = (int)Math.Floor(k / factor);
                    // Example: source 8 to destination 4 (factor 0.5), k = 1 covers [2, 4), so
                    // first 2 and last ceil(4) - 1 = 3.
                    last = (int)Math.Ceiling((k + 1) / factor) - 1;
                }
                else
                {
                    double radius = KernelRadius(method);
                    // Takes the positions p with centre - radius < p <= centre + radius. With a
                    // linear kernel and centre -0.25, that gives first floor(-1.25) + 1 = -1 and
                    // last floor(0.75) = 0.
                    first = (int)Math.Floor(centre - radius) + 1;
                    last = (int)Math.Floor(centre + radius);
                }
                int count = last - first + 1;
                index[k] = new int[count];
                weight[k] = new double[count];
                double total = 0.0;
                for (int n = 0; n < count; n++)
                {
                    int position = first + n;
                    double w;
                    if (method == InterpolationMethod.InterpolationNN)
                    {
                        w = 1.0;
                    }
                    else if (method == InterpolationMethod.InterpolationSuperSampling)
                    {
                        // Overlap of source cell [p, p + 1) with the covered span. In the 8-to-4
                        // example, positions 2 and 3 each get 1, which normalises to 0.5 each.
                        w = Math.Min(position + 1, (k + 1) / factor) - Math.Max(position, k / factor);
                    }
                    else
                    {
                        w = Kernel(method, Math.Abs(position - centre));
                    }
                    // Only the index is clamped and the weight is kept. In the linear example,
                    // position -1 (weight 0.25) and position 0 (weight 0.75) both read source 0,
                    // so the edge value is repeated.
                    index[k][n] = Math.Min(sourceLength - 1, Math.Max(0, position));
                    weight[k][n] = w;
                    total += w;
                }
                for (int n = 0; n < count; n++)
                {
                    // Dividing by the total makes the weights sum to 1, so a flat area keeps its
                    // value even where the kernel samples do not sum to 1, as with Lanczos or a
                    // supersampling span cut by a fractional edge.
                    weight[k][n] /= total;
                }
            }
        }

        /// <summary>
        /// Support half-width of the kernels: linear 1, Lanczos 3, and 2 for the cubic and the
        /// two-parameter cubics, which are 0 from t = 2 on.
        /// </summary>
        private static double KernelRadius(InterpolationMethod method)
        {
            switch (method)
            {
            case InterpolationMethod.InterpolationLinear:
                return 1.0;
            case InterpolationMethod.InterpolationLanczos:
                return 3.0;
            default:
                return 2.0;
            }
        }

        /// <summary>
        /// The interpolation kernel at distance t (t >= 0): linear; cubic through four points
        /// (Lagrange); Lanczos with 3 lobes; the two-parameter cubics with (B, C) = (1, 0) B-spline,
        /// (0, 1/2) Catmull-Rom and (1/2, 3/10).
        /// </summary>
        private static double Kernel(InterpolationMethod method, double t)
        {
            switch (method)
            {
            case InterpolationMethod.InterpolationLinear:
                return t < 1.0 ? 1.0 - t : 0.0;
            case InterpolationMethod.InterpolationCubic:
                if (t < 1.0)
                {
                    // Lagrange cubic: t = 0 gives (-2)(1)(-1) / 2 = 1 and t = 1 gives 0, so the
                    // kernel passes through the sample values.
                    return (t - 2.0) * (t + 1.0) * (t - 1.0) / 2.0;
                }
                return t < 2.0 ? -(t - 1.0) * (t - 2.0) * (t - 3.0) / 6.0 : 0.0;
            case InterpolationMethod.InterpolationLanczos:
                // At t = 0 the formula is 0 / 0; its limit is 1.
                if (t < 1e-9)
                {
                    return 1.0;
                }
                return t < 3.0 ? 3.0 * Math.Sin(Math.PI * t) * Math.Sin(Math.PI * t / 3.0) / (Math.PI * Math.PI * t * t) : 0.0;
            case InterpolationMethod.InterpolationCubic2P_BSpline:
                return Cubic2P(1.0, 0.0, t);
            case InterpolationMethod.InterpolationCubic2P_CatmullRom:
                return Cubic2P(0.0, 0.5, t);
            default:
                // Any method not named above falls through to the cubic with B = 1/2, C = 3/10.
                return Cubic2P(0.5, 0.3, t);
            }
        }

        private static double Cubic2P(double b, double c, double t)
        {
            if (t < 1.0)
            {
                // At t = 0 this gives (6 - 2B) / 6: 1 for Catmull-Rom, which interpolates, and 4/6
                // for the B-spline, which smooths.
                return ((12 - 9 * b - 6 * c) * t * t * t + (-18 + 12 * b + 6 * c) * t * t + (6 - 2 * b)) / 6.0;
            }
            if (t < 2.0)
            {
                return ((-b - 6 * c) * t * t * t + (6 * b + 30 * c) * t * t + (-12 * b - 48 * c) * t + (8 * b + 24 * c)) / 6.0;
            }
            return 0.0;
        }
    }
}
