// Native records of the engine's messages and results that the plug-in contexts read through
// pointers at fixed offsets. Opaque here: the readers use byte offsets only.

/// <summary>A call from the engine: id (tagged value) at +8, parameters from +24.</summary>
public struct ItemA
{
}

/// <summary>A result from the engine: id (tagged value) at +8, result from +24.</summary>
public struct ItemF
{
}

/// <summary>An error from the engine: id at +8, code at +24, text (small string) at +28.</summary>
public struct ErrorMessage
{
}

/// <summary>A tagged value: tag at +0 (0 null, 1 true, 2 double, 3 int, 4 long, 5 string,
/// 6 list), payload at +8.</summary>
public struct NativeHandle
{
}

public struct CharBuffer2
{
}

public struct NativeBlock
{
}

public struct AqTreeList
{
}

public struct ElementRef2
{
}

public struct NativeContourSet
{
}

public struct NativeContour
{
}

public struct NativePolarMap
{
}

public struct NativeBufferHeader
{
}

public struct AutoLabelsResult
{
}

public struct RVVolumeResult
{
}

public struct InnerOuterWallResult
{
}

public struct PolarMapResult
{
}

public struct PapillaryMusclesWall
{
}

public struct ArteryVeinLocations
{
}

public struct RescaleParameters
{
}

public partial struct WallAnalysisInput
{
}
