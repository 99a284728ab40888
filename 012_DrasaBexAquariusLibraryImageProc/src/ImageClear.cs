/*
 * Sets up an ImageClear with a source image and an int Value (0 by default) and runs it. The
 * static Execute takes either an Image, which is used as is, or any other object converted with
 * Image.Create. Only the image created here is disposed, in the finally block, even if the
 * operation throws.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    public partial class ImageClear
    {
        private Image srcImage;
        private int _value;

        #region constructors
        public ImageClear()
        {
            _value = 0;
        }
        #endregion

        #region properties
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

        public int Value
        {
            set
            {
                _value = value;
            }
            get
            {
                return _value;
            }
        }
        #endregion

        public static void Execute(object image, int value)
        {
            ImageClear imageClear;
            Image img = null;

            try
            {
                imageClear = new ImageClear();
                if (image is Image)
                {
                    Image itkImage = image as Image;
                    imageClear.Source = itkImage;
                }
                else
                {
                    // img is assigned only on this path, so the caller's own Image is never
                    // disposed here.
                    img = Image.Create(image);
                    imageClear.Source = img;
                }
                imageClear.Value = value;
                imageClear.Execute();
            }
            finally
            {
                if (img != null)
                {
                    img.Dispose();
                }
            }
        }

        /// <summary>
        /// Shortcut that passes 0 as the value.
        /// </summary>
        public static void Execute(object image)
        {
            Execute(image, 0);
        }
    }
}
