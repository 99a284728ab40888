// Native types the part handles through pointers. The handles (HWND, HDC, HGLRC, HBITMAP) are opaque;
// BITMAPINFOHEADER and PIXELFORMATDESCRIPTOR are filled in by Context.Initialize, so they carry their
// Windows layout.
#pragma warning disable 0649 // layout fields that only native code reads
internal struct NativeWindow {
}

internal struct NativeDeviceContext {
}

internal struct NativeRenderContext {
}

internal struct NativeBitmap {
}

internal struct NativeBitmapInfoHeader {
  internal uint biSize;
  internal int biWidth;
  internal int biHeight;
  internal ushort biPlanes;
  internal ushort biBitCount;
  internal uint biCompression;
  internal uint biSizeImage;
  internal int biXPelsPerMeter;
  internal int biYPelsPerMeter;
  internal uint biClrUsed;
  internal uint biClrImportant;
}

internal struct PixelFormatDescriptor {
  internal ushort nSize;
  internal ushort nVersion;
  internal uint dwFlags;
  internal byte iPixelType;
  internal byte cColorBits;
  internal byte cRedBits;
  internal byte cRedShift;
  internal byte cGreenBits;
  internal byte cGreenShift;
  internal byte cBlueBits;
  internal byte cBlueShift;
  internal byte cAlphaBits;
  internal byte cAlphaShift;
  internal byte cAccumBits;
  internal byte cAccumRedBits;
  internal byte cAccumGreenBits;
  internal byte cAccumBlueBits;
  internal byte cAccumAlphaBits;
  internal byte cDepthBits;
  internal byte cStencilBits;
  internal byte cAuxBuffers;
  internal byte iLayerType;
  internal byte bReserved;
  internal uint dwLayerMask;
  internal uint dwVisibleMask;
  internal uint dwDamageMask;
}
