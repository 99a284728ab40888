/*
 * Abstract ImageLUTBuilderItem base shared by the linear and sigmoid window steps.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public abstract class ImageLUTBuilderItemVOILUT : ImageLUTBuilderItem
    {
        public ImageLUTBuilderItemVOILUT()
        {
        }
    }
}
