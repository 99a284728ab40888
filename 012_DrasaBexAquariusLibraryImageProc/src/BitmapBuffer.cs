/*
 * Wraps pixel memory from System.Drawing bitmaps and GDI bitmap buffers as Image objects, and
 * draws into a BitmapBuffer through those wrappers. ImageBitmap keeps a Bitmap locked for the life
 * of the wrapper, so its Scan0 pointer can serve as pixel data. ImageArea is a rectangular view
 * whose pixel pointer is an offset into another Image. BitmapBuffer's copy, blend and clear calls
 * first clip the destination to the viewport. They then build ImageAreas over the source and over
 * Image.Create(this) and hand them to ImageCopy, ImageAlphaBlend or ImageClear. The autoDispose
 * flag decides whether disposing an area also disposes the image under it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    /// <summary>
    /// Keeps the bitmap locked in read-write mode from construction until disposal, so the pointer
    /// from PixelData stays fixed; it disposes the Bitmap itself only when built with disposeBitmap
    /// true.
    /// </summary>
    public class ImageBitmap : Image
    {
        private bool _disposeBitmap;

        private Bitmap bitmap;

        /// <summary>
        /// Lock handle from LockBits; it is null once ReleaseBitmap has unlocked the bitmap.
        /// </summary>
        private BitmapData bitmapData;

        private void Init(Bitmap argumentBitmap)
        {
            // Because the constructors convert with as, any object that is not a Bitmap also
            // arrives here as null and throws.
            if (argumentBitmap == null)
            {
                throw new ArgumentException("Argument must be a valid System::Drawing::Bitmap object.");
            }
            bitmap = argumentBitmap;
            width = argumentBitmap.Width;
            height = bitmap.Height;
            // Only these five GDI+ formats are accepted. The three 32-bit variants share one
            // format, and 8-bit indexed is read as plain 8-bit grayscale without its palette. Any
            // other format throws before the bitmap is locked.
            switch (bitmap.PixelFormat)
            {
            case PixelFormat.Format32bppArgb:
            case PixelFormat.Format32bppRgb:
            case PixelFormat.Format32bppPArgb:
                format = ImageFormat.Color32BitPixelOrder;
                break;
            case PixelFormat.Format24bppRgb:
                format = ImageFormat.Color24BitPixelOrder;
                break;
            case PixelFormat.Format8bppIndexed:
                format = ImageFormat.GrayscaleUnsigned8Bit;
                break;
            case PixelFormat.Format16bppGrayScale:
                format = ImageFormat.GrayscaleUnsigned16Bit;
                break;
            default:
                throw new InvalidImageFormatException();
            }
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // Locks the whole bitmap in its own pixel format and holds the lock until
            // ReleaseBitmap; stride is taken from the lock because rows may be padded beyond width
            // times bytes per pixel.
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, bitmap.PixelFormat);
            this.bitmapData = bitmapData;
            stride = bitmapData.Stride;
        }

        public ImageBitmap(object argumentBitmap, bool disposeBitmap)
        {
            // If Init throws, initialized stays false and the finally releases the base Image
            // state before the exception leaves the constructor; ownership is recorded only after
            // a successful lock.
            bool initialized = false;
            try
            {
                Init(argumentBitmap as Bitmap);
                _disposeBitmap = disposeBitmap;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Wraps without taking ownership: disposing this object unlocks the bitmap but leaves it
        /// alive for the caller, which is the form Image.Create uses.
        /// </summary>
        public ImageBitmap(object argumentBitmap)
        {
            bool initialized = false;
            try
            {
                Init(argumentBitmap as Bitmap);
                _disposeBitmap = false;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        private void ReleaseBitmap()
        {
            // Unlocks before any dispose, since UnlockBits needs the bitmap still alive; clearing
            // bitmapData makes a second call skip the unlock.
            BitmapData bitmapData = this.bitmapData;
            if (bitmapData != null)
            {
                bitmap.UnlockBits(bitmapData);
                this.bitmapData = null;
            }
            if (_disposeBitmap)
            {
                IDisposable disposable = bitmap;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                bitmap = null;
            }
        }

        /// <summary>
        /// Valid only while the lock from Init is held; after disposal bitmapData is null and this
        /// getter cannot be used.
        /// </summary>
        public override unsafe void* PixelData
        {
            get
            {
                IntPtr scan = bitmapData.Scan0;
                return scan.ToPointer();
            }
        }

        /// <summary>
        /// On the disposing path the finally still runs base cleanup even if ReleaseBitmap throws,
        /// and the return only skips the finalizer branch. From a finalizer only base state is
        /// freed and the Bitmap is not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseBitmap();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }

    public partial class BitmapBuffer : IDisposable
    {
		protected unsafe HDC__* hDC;

		protected unsafe HBITMAP__* hBitmap;

		/// <summary>
		/// Bitmap the device context held before hBitmap was selected. DeleteBitmap and Free select
		/// it back in before deleting hBitmap, since a bitmap still selected into a context cannot
		/// be deleted.
		/// </summary>
		protected unsafe HBITMAP__* hOriginalBitmap;

		protected int _bitmapWidth;

		protected int _bitmapHeight;

		protected int _width;

		protected int _height;

		protected Graphics graphics;

		/// <summary>
		/// Region of the buffer that drawing calls target. BltImage and BlendImage add its origin
		/// to destination coordinates and clip to it, and Clear fills exactly this region.
		/// </summary>
		protected Rectangle viewport;

		/// <summary>
		/// Cached scratch bitmap and its locked wrapper, kept by CreateWorkerBitmap so that
		/// repeated requests of the same or smaller size reuse them.
		/// </summary>
		protected Bitmap workerBitmap;

		protected ImageBitmap workerImageBitmap;

		/// <summary>
		/// A zero handle means no bitmap, so calls after the first do nothing.
		/// </summary>
		protected unsafe void DeleteBitmap()
		{
			if(hBitmap != (HBITMAP__*)0)
			{
				if (graphics != null)
				{
					((IDisposable)graphics).Dispose();
					graphics = null;
				}
				NativeMethods.SelectObject(hDC, (void*)hOriginalBitmap);
				NativeMethods.DeleteObject((void*)hBitmap);
				hBitmap = (HBITMAP__*)0;
			}
		}

		protected unsafe void DeleteDC()
		{
			if(hDC != (HDC__*)0)
			{
				NativeMethods.DeleteDC(hDC);
				hDC = (HDC__*)0;
			}
		}

		internal unsafe HBITMAP__* GetHBitmap()
		{
			return hBitmap;
		}

		/// <summary>
		/// All handles start at zero, which DeleteBitmap, DeleteDC and Free read as nothing to
		/// release.
		/// </summary>
		public unsafe BitmapBuffer()
		{
			hDC = (HDC__*)0;
			hBitmap = (HBITMAP__*)0;
			hOriginalBitmap = (HBITMAP__*)0;
			_bitmapWidth = 0;
			_bitmapHeight = 0;
			_width = 0;
			_height = 0;
			workerBitmap = null;
			workerImageBitmap = null;
		}

		/// <summary>
		/// The finalizer frees only the GDI handles; managed members such as graphics and the
		/// worker bitmaps are left to their own finalizers.
		/// </summary>
		~BitmapBuffer()
		{
			Free();
		}

		/// <summary>
		/// Managed cleanup for the Dispose path: the Graphics and the worker bitmaps go first, then
		/// Free releases the GDI bitmap and the device context.
		/// </summary>
		private void ReleaseAll()
		{
			if(graphics != null)
			{
				((IDisposable)graphics).Dispose();
				graphics = null;
			}
			ClearWorkerBitmap();
			Free();
		}

		/// <summary>
		/// Unlike DeleteBitmap it does not touch graphics, so the finalizer, which calls it, never
		/// reaches managed objects; it also deletes the device context.
		/// </summary>
		private unsafe void Free()
		{
			if(hBitmap != (HBITMAP__*)0)
			{
				NativeMethods.SelectObject(hDC, (void*)hOriginalBitmap);
				NativeMethods.DeleteObject((void*)hBitmap);
				hBitmap = (HBITMAP__*)0;
			}
			DeleteDC();
		}

		public Size Size
		{
			get
			{
				return new Size(_width, _height);
			}
		}

        public Graphics Graphics
		{
			get
			{
				return graphics;
			}
		}

		public Rectangle Viewport
		{
			get
			{
				return viewport;
			}
			set
			{
				viewport = value;
			}
		}

        /// <summary>
        /// Clips the destination to the viewport, then alpha-blends image onto that part of the
        /// buffer through ImageAlphaBlend.
        /// </summary>
        public void BlendImage(Image image, Rectangle dstRect, Rectangle srcRect)
		{
            ImageArea sourceArea = null, destArea = null;
			try
			{
				int srcX = srcRect.X;
			    int srcY = srcRect.Y;

			    // dstRect is relative to the viewport, so its origin is first shifted into buffer
			    // coordinates; a negative dstRect.X is the only way dstX ends up left of the
			    // viewport.
			    int dstX = this.viewport.X + dstRect.X;
			    int dstY = this.viewport.Y + dstRect.Y;

                // Left clipping moves the source start right by the overhang and shrinks the width
                // by the same amount. For example, viewport X 10 and dstRect X -5 give dstX 5, so
                // srcX grows by 5, the width drops by 5 and dstX becomes 10.
                if (dstX < this.viewport.X)
			    {
			        srcX = this.viewport.X - dstX + srcX;

			        int deltaX = dstX - this.viewport.X;

			        dstRect.Width = dstRect.Width + deltaX;

			        dstX = this.viewport.X;
			    }
			    if (dstY < this.viewport.Y)
			    {
			        srcY = this.viewport.Y - dstY + srcY;

			        int deltaY = dstY - this.viewport.Y;

			        dstRect.Height = dstRect.Height + deltaY;

			        dstY = this.viewport.Y;
			    }
			    // Right clipping sets the width to viewport.Right minus dstX, since offsetWidth -
			    // dstRect.Width is just -dstX. With viewport Right 100, dstX 90 and width 20, the
			    // width becomes 10.
			    if (dstRect.Width + dstX > this.viewport.Right)
			    {
			        int offsetWidth = dstRect.Width - dstX;

			        dstRect.Width = this.viewport.Right + (offsetWidth - dstRect.Width);
			    }
			    if (dstRect.Height + dstY > this.viewport.Bottom)
			    {
			        int offsetHeight = dstRect.Height - dstY;

			        dstRect.Height = this.viewport.Bottom + (offsetHeight - dstRect.Height);
			    }
			    // srcRect contributes only its origin and this positivity check. The blended size
			    // is the clipped destination size, so the source must hold at least that many
			    // pixels from (srcX, srcY).
			    if ((dstRect.Height > 0) && (srcRect.Height > 0) && (dstRect.Width > 0) && (srcRect.Width > 0))
			    {
			        sourceArea = new ImageArea(srcX, srcY, dstRect.Width, dstRect.Height, image, false);
			        // The buffer wrapper is passed with autoDispose set, so disposing destArea
			        // also disposes the buffer image made by Create.
			        destArea = new ImageArea(dstX, dstY, dstRect.Width, dstRect.Height, Image.Create(this), true);
			        ImageAlphaBlend imageAlphaBlend = new ImageAlphaBlend();
			        imageAlphaBlend.SourceDestImage = destArea;
			        imageAlphaBlend.BlendImage = sourceArea;
			        imageAlphaBlend.Execute();
			        // The operation is disposed only when it implements IDisposable.
			        IDisposable disposable = imageAlphaBlend as IDisposable;
			        if (disposable != null)
			            disposable.Dispose();
			    }
			}
			finally
			{
                // sourceArea was made without autoDispose, so disposing it here leaves the
                // caller's image alive.
                if (sourceArea != null)
				    ((IDisposable)sourceArea).Dispose();

			    if (destArea != null)
                    ((IDisposable)destArea).Dispose();
			}
		}

		/// <summary>
		/// Image.Create locks the bitmap for the duration of the call. Disposing the wrapper
		/// afterwards unlocks the bitmap without disposing it.
		/// </summary>
		public void BlendImage(Bitmap bitmap, Rectangle dstRect, Rectangle srcRect)
		{
			Image image = Image.Create(bitmap);
			try
			{
				this.BlendImage(image, dstRect, srcRect);
			}
			finally
			{
				if (image != null)
					((IDisposable)image).Dispose();
			}
		}


        /// <summary>
        /// Uses the same viewport clipping as BlendImage, but the source pixels replace the buffer
        /// pixels through ImageCopy instead of being blended.
        /// </summary>
        public void BltImage(Image image, Rectangle dstRect, Rectangle srcRect)
		{
			try
			{
				int srcX = srcRect.X;
			    int srcY = srcRect.Y;

			    int dstX = this.viewport.X + dstRect.X;
			    int dstY = this.viewport.Y + dstRect.Y;
			    if (dstX < this.viewport.X)
			    {
			        srcX = this.viewport.X - dstX + srcX;

			        int deltaX = dstX - this.viewport.X;

			        dstRect.Width = dstRect.Width + deltaX;

			        dstX = this.viewport.X;
			    }
			    if (dstY < this.viewport.Y)
			    {
			        srcY = this.viewport.Y - dstY + srcY;

			        int deltaY = dstY - this.viewport.Y;

			        dstRect.Height = dstRect.Height + deltaY;

			        dstY = this.viewport.Y;
			    }
			    if (dstRect.Width + dstX > this.viewport.Right)
			    {
			        int offsetWidth = dstRect.Width - dstX;

			        dstRect.Width = this.viewport.Right + (offsetWidth - dstRect.Width);
			    }
			    if (dstRect.Height + dstY > this.viewport.Bottom)
			    {
			        int offsetHeight = dstRect.Height - dstY;

			        dstRect.Height = this.viewport.Bottom + (offsetHeight - dstRect.Height);
			    }
			    // Nothing is copied when clipping leaves an empty region. Any negative width or
			    // height is skipped here.
			    if ((dstRect.Height > 0) && (srcRect.Height > 0) && (dstRect.Width > 0) && (srcRect.Width > 0))
			    {
			        ImageArea sourceArea = new ImageArea(srcX, srcY, dstRect.Width, dstRect.Height, image, false);
			        ImageArea destArea = new ImageArea(dstX, dstY, dstRect.Width, dstRect.Height, Image.Create(this), true);
			        Size size = destArea.Size;
			        // With autoDispose set, the copy disposes both areas, and destArea the buffer wrapper.
			        ImageCopy.Execute(sourceArea, Point.Empty, destArea, Point.Empty, size, true);
			    }
			}
			finally
			{
			}
		}

		public void BltImage(Bitmap bitmap, Rectangle dstRect, Rectangle srcRect)
		{
			Image image = Image.Create(bitmap);
			try
			{
				this.BltImage(image, dstRect, srcRect);
			}
			finally
			{
				if (image != null)
					((IDisposable)image).Dispose();
			}
		}

		/// <summary>
		/// Fills the whole viewport with the ARGB value of color. The area is made with
		/// autoDispose, so disposing it also releases the buffer wrapper from Image.Create.
		/// </summary>
		public void Clear(Color color)
		{
			ImageArea imageArea = new ImageArea(this.viewport.Left, this.viewport.Top, this.viewport.Width, this.viewport.Height, Image.Create(this), true);
			ImageClear.Execute(imageArea, color.ToArgb());

			if (imageArea != null)
				((IDisposable)imageArea).Dispose();
		}

		public void AlphaBlend(Graphics destination, Image image, Rectangle dstRect, Rectangle srcRect, float constantAlpha)
		{
			if (destination != null && image != null)
			{
				// Builds a Bitmap from image with constantAlpha folded into its per-pixel alpha.
				// That Bitmap goes to the four-argument Bitmap overload and is disposed
				// afterwards.
				Bitmap bitmap = ApplyConstantAlphaToSourceAlpha(image, constantAlpha);
				try
				{
					this.AlphaBlend(destination, bitmap, dstRect, srcRect);
				}
				finally
				{
				    if (bitmap != null)
                        ((IDisposable)bitmap).Dispose();
				}
			}
		}


		/// <summary>
		/// Wraps the bitmap so the constant-alpha path above can run, then releases the wrapper;
		/// the caller keeps the bitmap.
		/// </summary>
		public void AlphaBlend(Graphics destination, Bitmap bitmap, Rectangle dstRect, Rectangle srcRect, float constantAlpha)
		{
			if (destination != null && bitmap != null)
			{
				Image image = Image.Create(bitmap);
				try
				{
					this.AlphaBlend(destination, image, dstRect, srcRect, constantAlpha);
				}
				finally
				{
					if (image != null)
						((IDisposable)image).Dispose();
				}
			}
		}

		/// <summary>
		/// Converts the Bitmap to an Image wrapper and forwards to the four-argument Image
		/// overload; a null destination or bitmap does nothing.
		/// </summary>
		public void AlphaBlend(Graphics destination, Bitmap bitmap, Rectangle dstRect, Rectangle srcRect)
		{
			if (destination != null && bitmap != null)
			{
				Image image = Image.Create(bitmap);
				try
				{
					this.AlphaBlend(destination, image, dstRect, srcRect);
				}
				finally
				{
					if (image != null)
						((IDisposable)image).Dispose();
				}
			}
		}

		/// <summary>
		/// A null bitmap returns null without using constantAlpha. The temporary wrapper is
		/// disposed even when the conversion throws.
		/// </summary>
		public static Bitmap ApplyConstantAlphaToSourceAlpha(Bitmap bitmap, float constantAlpha)
		{
			if (bitmap != null)
			{
				Image image = Image.Create(bitmap);
				Bitmap result = null;
				try
				{
					result = ApplyConstantAlphaToSourceAlpha(image, constantAlpha);
				}
				finally
				{
				    if (image != null)
						((IDisposable)image).Dispose();
				}
				return result;
			}
			return null;
		}

		/// <summary>
		/// Reuses the cached worker only when both width and height fit. A request for 100x50 after
		/// 200x40 allocates anew at exactly 100x50. The returned wrapper stays owned by this buffer
		/// and is disposed by ClearWorkerBitmap.
		/// </summary>
		protected ImageBitmap CreateWorkerBitmap(Size size)
		{
			if (workerBitmap != null && size.Width <= workerBitmap.Width && size.Height <= workerBitmap.Height && workerImageBitmap != null && size.Width <= workerImageBitmap.Width && size.Height <= workerImageBitmap.Height)
			{
				return workerImageBitmap;
			}
			ClearWorkerBitmap();
			Bitmap bitmap = workerBitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            ImageBitmap imageBitmap = workerImageBitmap = new ImageBitmap(bitmap);
            return imageBitmap;
		}

		/// <summary>
		/// The wrapper goes first because its disposal unlocks the bitmap, which must still exist.
		/// The wrapper was made without ownership, so the bitmap needs its own Dispose.
		/// </summary>
		protected void ClearWorkerBitmap()
		{
			if (workerImageBitmap != null)
                ((IDisposable)workerImageBitmap).Dispose();
			workerImageBitmap = null;
			if (workerBitmap != null)
				((IDisposable)workerBitmap).Dispose();
			workerBitmap = null;
		}

		/// <summary>
		/// Dispose passes true and runs ReleaseAll. The finalizer calls Free directly, which is the
		/// same work as the false branch.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ReleaseAll();
			}
			else
			{
				this.Free();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
    }

    /// <summary>
    /// A window into another Image that owns no pixels. It shares the parent's stride and format
    /// and reads the parent's pixel pointer plus a fixed byte offset. The constructor does not
    /// check the window against the parent's size, so callers must keep it inside.
    /// </summary>
    public class ImageArea : Image
    {
        /// <summary>
        /// Hides Image.dataOffset: only this class's PixelData reads it, and the base Free resets
        /// the hidden base field instead.
        /// </summary>
        protected new int dataOffset;

        protected Image referencedImage;

        protected bool _autoDispose;

        public ImageArea(int startX, int startY, int argWidth, int argHeight, Image argImage, bool autoDispose)
        {
            bool initialized = false;
            try
            {
                referencedImage = argImage;
                width = argWidth;
                height = argHeight;
                stride = referencedImage.Stride;
                format = referencedImage.Format;
                _autoDispose = autoDispose;
                // Byte offset of the first pixel. For stride 64, four bytes per pixel and start
                // (3, 2), it is 64*2 + 4*3 = 140. BytePerPixel throws for an Unknown parent
                // format, and the finally then cleans up.
                int columnOffset = argImage.BytePerPixel * startX;
                dataOffset = argImage.Stride * startY + columnOffset;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Disposes the parent only when autoDispose was set; the reference is cleared either way,
        /// so the area no longer reaches the parent.
        /// </summary>
        private void ReleaseReferencedImage()
        {
            if (_autoDispose)
            {
                IDisposable disposable = referencedImage;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            referencedImage = null;
        }

        /// <summary>
        /// Adds the offset to the parent's current pointer on every read, so it follows the
        /// parent's own PixelData rather than caching an address.
        /// </summary>
        public unsafe override void* PixelData
        {
            get
            {
                byte* parentData = (byte*)(referencedImage.PixelData);
                return (void*)((long)dataOffset + (long)parentData);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseReferencedImage();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }

    public partial class ImageAlphaBlend : IImageOperation
    {
        private Image _srcDestImage;

        private Image _blendImage;

        public Image SourceDestImage
        {
            get
            {
                return _srcDestImage;
            }
            set
            {
                _srcDestImage = value;
            }
        }

        public Image BlendImage
        {
            get
            {
                return _blendImage;
            }
            set
            {
                _blendImage = value;
            }
        }
    }
}
