/*
 * Declares native allocation through ipps.dll and a reusable native buffer for resize work.
 * ImageResizeWorkingBuffer keeps one block and replaces it only when asked for more than it holds,
 * freeing the old block first, so contents are not kept across growth. ImageResize stores the
 * source, the destination, the interpolation method (InterpolationNN by default) and an optional
 * working buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    internal static partial class NativeMethods
    {
        [DllImport("ipps.dll")]
        internal static extern unsafe byte* ippsMalloc_8u(int len);

        [DllImport("ipps.dll")]
        internal static extern unsafe void ippsFree(void* ptr);
    }

    public class ImageResizeWorkingBuffer : System.IDisposable
    {
        unsafe private byte* m_data;
        int   m_dataSize;

        unsafe public ImageResizeWorkingBuffer()
        {
            m_data = null;
            m_dataSize=0;
        }

        #region Dispose
        ~ImageResizeWorkingBuffer()
        {
            Free();
        }

        /// <summary>
        /// The disposing flag is ignored. The native block is released either here or by the
        /// finalizer if Dispose is never called.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            Free();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Returns a block of at least size bytes. A request no larger than the current block
        /// reuses it, so asking for 100 bytes after 400 returns the 400-byte block unchanged.
        /// </summary>
        unsafe internal byte* Allocate(int size)
        {
            if (m_dataSize < size)
            {
                Free();

                m_data = NativeMethods.ippsMalloc_8u(size);
                m_dataSize = size;

                return m_data;
            }
            else
            {
                return m_data;
            }
        }

        unsafe internal void Free()
        {
            byte* m_buffer = m_data;

            if (m_buffer != null)
            {
                NativeMethods.ippsFree(m_buffer);
            }
            // m_dataSize is reset here, so the next Allocate after a Free gets a new block.
            m_data = null;
            m_dataSize = 0;
        }
    }

    public partial class ImageResize : IImageOperation
    {
        private Image srcImage;
        private Image destImage;

        private InterpolationMethod interpolationMethod;

        /// <summary>
        /// The constructor leaves this null until WorkingBuffer is assigned.
        /// </summary>
        protected ImageResizeWorkingBuffer _imageResizeWorkingBuffer;

        public ImageResize()
        {
            srcImage  = null;
            destImage = null;
            interpolationMethod = InterpolationMethod.InterpolationNN;
        }

        public ImageResizeWorkingBuffer WorkingBuffer
        {
            get
            {
                return _imageResizeWorkingBuffer;
            }
            set
            {
                _imageResizeWorkingBuffer = value;
            }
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

        public InterpolationMethod InterpolationMethod
        {
            set 
            {
                interpolationMethod = value;
            }
            get
            {
                return interpolationMethod;
            }
        }
    }
}
