/*
 * Extends the framework UnmanagedMemoryStream over an UnmanagedMemory block and keeps a reference
 * to that block, so the block's finalizer, which frees the memory, cannot run while the stream is
 * reachable.
 */
namespace DrasaBex.Aquarius.Library.Win32
{
    internal class UnmanagedMemoryStream : System.IO.UnmanagedMemoryStream
    {
        private UnmanagedMemory _parent;

        /// <summary>
        /// If storing the parent fails, the finally disposes the base stream before the exception
        /// leaves the constructor.
        /// </summary>
        public unsafe UnmanagedMemoryStream(UnmanagedMemory parent, byte* pointer, int length)
            : base(pointer, length)
        {
            bool initialized = false;
            try
            {
                _parent = parent;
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
        /// Both the disposing path and the finalizer path drop the parent reference, then run base
        /// cleanup in a finally, so base cleanup happens even if ReleaseParent throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseParent();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                ReleaseParent();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        private void ReleaseParent()
        {
            _parent = null;
        }
    }
}
