// Stand-in for Managed DirectX (Microsoft.DirectX.Direct3D), which no package registry serves:
// only the members 010's BitmapConverter calls, a texture being a plain in-memory pixel array.
using System;

namespace Microsoft.DirectX.Direct3D
{
    public enum Format
    {
        Unknown = 0,
        A8R8G8B8 = 21,
        X8R8G8B8 = 22
    }

    [Flags]
    public enum LockFlags
    {
        None = 0
    }

    public struct SurfaceDescription
    {
        public Format Format;
        public int Width;
        public int Height;
    }

    public class Surface
    {
        private readonly int[] pixels;

        internal Surface(SurfaceDescription description)
        {
            Description = description;
            pixels = new int[description.Width * description.Height];
        }

        public SurfaceDescription Description { get; private set; }

        /// <summary>
        /// Ignores typeLock, flags and ranks and returns the backing int array itself, unlike
        /// Managed DirectX, which builds an array of the requested type and ranks.
        /// </summary>
        public Array LockRectangle(Type typeLock, LockFlags flags, params int[] ranks)
        {
            return pixels;
        }

        public void UnlockRectangle()
        {
        }
    }

    public class Texture
    {
        private readonly Surface level0;

        public Texture(int width, int height, Format format)
        {
            level0 = new Surface(new SurfaceDescription { Format = format, Width = width, Height = height });
        }

        public Surface GetSurfaceLevel(int level)
        {
            return (level == 0) ? level0 : null;
        }
    }
}
