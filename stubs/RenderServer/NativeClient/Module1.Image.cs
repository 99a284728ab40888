// Stand-in for the native client of the render/database server: the fetched image record
// (ints width 0, height 4, pointer to RGB24 rows at 8).
using System;

internal static partial class Module1
{
    internal static unsafe NativeImage* NewNativeImage(int width, int height, byte[] rgb)
    {
        NativeImage* image = (NativeImage*)aao(16);
        *(int*)image = width;
        *(int*)((byte*)image + 4) = height;
        byte* pixels = (byte*)aam((uint)(width * height * 3));
        System.Runtime.InteropServices.Marshal.Copy(rgb, 0, (IntPtr)pixels, Math.Min(rgb.Length, width * height * 3));
        *(byte**)((byte*)image + 8) = pixels;
        return image;
    }

    internal static unsafe void FreeNativeImage(NativeImage* image)
    {
        if (image != null)
        {
            c(*(byte**)((byte*)image + 8));
            c(image);
        }
    }

    internal static unsafe int NativeImage_GetWidth(NativeImage* image) { return *(int*)image; }
    internal static unsafe int NativeImage_GetHeight(NativeImage* image) { return *(int*)((byte*)image + 4); }
    internal static unsafe byte* NativeImage_GetPixels(NativeImage* image) { return *(byte**)((byte*)image + 8); }
}
