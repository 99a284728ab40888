/*
 * Declares one parameterless Execute contract for an image operation.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public interface IImageOperation
    {
        void Execute();
    }
}
