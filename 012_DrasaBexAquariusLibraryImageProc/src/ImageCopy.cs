/*
 * Copies image data from the Image set as Source to the one set as Destination. The first static
 * Execute allocates a new image with the source's width, height and format, copies into it and
 * returns it, optionally disposing the source. The second copies a rectangle. It clips the
 * requested size against the right and bottom edges of both images, then moves negative start
 * points to 0 on both sides together so source and destination stay aligned. It then wraps the two
 * regions in ImageArea objects and copies only if a positive area remains.
 */
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class ImageCopy : IImageOperation
    {
        private Image srcImage;
        private Image destImage;

        public ImageCopy()
        {
            srcImage  = null;
            destImage = null;
        }

        public Image Source 
        {
            set 
            {
                srcImage = value;
            }
            get
            {
                return srcImage;
            }
        }

        public Image Destination 
        {
            set 
            {
                destImage = value;
            }
            get
            {
                return destImage;
            }
        }

        public static Image Execute(Image source, [MarshalAs(UnmanagedType.U1)] bool autoDispose)
        {
            // The caller owns the returned image. With autoDispose true, the source is disposed
            // only after the copy has run.
            Image res = new Image(source.Width, source.Height, 0, source.Format);

            ImageCopy imageCopy = new ImageCopy();
            imageCopy.Source = source;
            imageCopy.Destination = res;
            imageCopy.Execute();

            if (autoDispose)
            {
                source.Dispose();
            }
            return res;
        }

        public static void Execute(
            Image              source,
            System.Drawing.Point          sourceStartPoint,
            Image              destination,
            System.Drawing.Point          destinationStartPoint,
            System.Drawing.Size           size,
            [MarshalAs(UnmanagedType.U1)] bool  autoDispose)
        {
            // Null images throw before any clipping. Other geometry is not rejected but clipped,
            // possibly down to an empty area.
            if (source == null)
            {
                throw new InvalidSourceImageException();
            }
            if (destination == null)
            {
                throw new InvalidDestinationImageException();
            }

            int width = size.Width;
            if (sourceStartPoint.X + size.Width > source.Width)
            {
                width = source.Width - sourceStartPoint.X;
            }
            if (destinationStartPoint.X + width > destination.Width)
            {
                width = destination.Width - destinationStartPoint.X;
            }
            int height = size.Height;
            if (sourceStartPoint.Y + size.Height > source.Height)
            {
                height = source.Height - sourceStartPoint.Y;
            }
            if (destinationStartPoint.Y + height > destination.Height)
            {
                height = destination.Height - destinationStartPoint.Y;
            }
            // A negative source start shifts the destination start by the same amount and shrinks
            // the area. For source X -10, destination X 0 and width 50, the destination starts at
            // 10, the width becomes 40, and copying starts at source column 0.
            if (sourceStartPoint.X < 0)
            {
                destinationStartPoint.X -= sourceStartPoint.X;
                width += sourceStartPoint.X;
                sourceStartPoint.X = 0;
            }
            if (sourceStartPoint.Y < 0)
            {
                destinationStartPoint.Y -= sourceStartPoint.Y;
                height += sourceStartPoint.Y;
                sourceStartPoint.Y = 0;
            }

            // The same shift applies the other way: a negative destination start advances the
            // source start instead.
            if (destinationStartPoint.X < 0)
            {
                sourceStartPoint.X -= destinationStartPoint.X;
                width += destinationStartPoint.X;
                destinationStartPoint.X = 0;
            }
            if (destinationStartPoint.Y < 0)
            {
                sourceStartPoint.Y -= destinationStartPoint.Y;
                height += destinationStartPoint.Y;
                destinationStartPoint.Y = 0;
            }

            ImageArea sourceArea = null;
            ImageArea destinationArea = null;
            try
            {              
                sourceArea = new ImageArea(
                  sourceStartPoint.X, sourceStartPoint.Y, width, height, source, autoDispose);
                // Both areas are built even when width or height is not positive, so the finally
                // block disposes them in every case.
                destinationArea = new ImageArea(
                  destinationStartPoint.X, destinationStartPoint.Y, width, height, destination, autoDispose);
                if ((width > 0) && (height > 0))
                {
                    ImageCopy imageCopy = new ImageCopy();
                    imageCopy.Source = sourceArea;
                    imageCopy.Destination = destinationArea;
                    imageCopy.Execute();
                    // Clearing the references before the areas are disposed leaves this ImageCopy
                    // holding no disposed image.
                    imageCopy.Source = null;
                    imageCopy.Destination = null;
                }
            }
            finally
            {
                if (sourceArea != null)
                {
                    sourceArea.Dispose();
                }
                if (destinationArea != null)
                {
                    destinationArea.Dispose();
                }
            }
        }
    }
}
