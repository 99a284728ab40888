/*
 * Abstract base for modality LUT steps, sharing a range-snapping helper.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public abstract class ImageLUTBuilderItemModalityLUT : ImageLUTBuilderItem
    {
        public ImageLUTBuilderItemModalityLUT()
        {
        }

        /// <summary>
        /// Changes min and max only when the helpers' bounds differ; max becomes the upper bound
        /// minus one, and both inputs are truncated to int first.
        /// </summary>
        public static void AdjustWindowLevelRangeToPow2(ref double min, ref double max)
        {
            //
            // Get down to range which is power of 2
            //
            int start = ImageLUTBuilder.prev_power2_even((int)min);
            int end = ImageLUTBuilder.next_power2_even((int)max);

            if (start != end)
            {
                min = start;
                max = end - 1;
            }
        }
    }
}
