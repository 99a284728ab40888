/*
 * Carries the three inputs of a lookup-table pass: source image, destination image and table data.
 * They are plain settable references that start null. ImageConverter sets all three before calling
 * Execute and disposes the table and source itself afterwards.
 */
namespace DrasaBex.Aquarius.Library.ImageProcessing
{
	public partial class ImageLUT : IImageOperation
	{
		private Image srcImage;

		private Image destImage;

		private ImageLUTData lutData;

		public Image Source
		{
			get
			{
				return this.srcImage;
			}
			set
			{
				this.srcImage = value;
			}
		}

		public Image Destination
		{
			get
			{
				return this.destImage;
			}
			set
			{
				this.destImage = value;
			}
		}

		public ImageLUTData LutData
		{
			get
			{
				return this.lutData;
			}
			set
			{
				this.lutData = value;
			}
		}

		protected void ExecuteTileSet() {
		}

		public ImageLUT()
		{
			this.srcImage = null;
			this.destImage = null;
			this.lutData = null;
		}
	}
}
