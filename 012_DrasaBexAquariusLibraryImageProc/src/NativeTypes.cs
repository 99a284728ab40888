// Native types that Module1.cs and BitmapBuffer.cs name, declared opaque (no layout is used by managed code).
// _JPEG_ERROR lists the members Module1.cs reads.

internal enum IppStatus { }
/// <summary>
/// Each empty enum has int as its underlying type and no named members, so native values are held
/// as raw numbers and default to 0.
/// </summary>
internal enum IppiAxis { }
internal enum IppiAlphaType { }
internal enum _JPEG_COLOR { }
internal enum _JPEG_SAMPLING { }
internal enum _JPEG_MODE { }
internal enum _JPEG_DCT_SCALE { }
internal enum __scrt_native_startup_state { }
/// <summary>
/// The members take the values 0 to 3 in the order listed, so JPEG_OK is 0, and reordering them
/// changes the numbers Module1.cs reads.
/// </summary>
internal enum _JPEG_ERROR { JPEG_OK, JPEG_ERR_FILE, JPEG_ERR_BUFF, JPEG_NOT_IMPLEMENTED }
/// <summary>
/// In C# an empty struct has a sizeof of 1, so pointer arithmetic on these types moves one byte at
/// a time.
/// </summary>
internal struct IppiSize { }
internal struct IppiRect { }
internal struct _PARAMS_JPEG2K { }
internal struct _BLENDFUNCTION { }
internal struct CJPEGDecoder { }
internal struct CJPEGEncoder { }
internal struct CJPEG2KDecoder { }
internal struct IPPImageBuf { }
internal struct CBaseStreamInput { }
internal struct CBaseStreamOutput { }
internal struct CBufferInput { }
internal struct CBufferOutput { }
public struct HDC__ { }
public struct HBITMAP__ { }
internal struct HRGN__ { }
internal struct tagPOINT { }
internal struct tagBITMAPINFO { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _OVERLAPPED { }
internal struct _iobuf { }
internal struct GraphicsRoot { }
internal struct RegionRoot { }
internal struct StringRoot { }
internal struct _GUID { }
internal struct _EXCEPTION_POINTERS { }

namespace DrasaBex.Aquarius.Library.ImageProcessing
{
    internal struct RLEStream { }
}
