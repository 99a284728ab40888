// Stand-in for the native client library of the render/database server (the C++ 'nvli' client
// that the original mixed-mode assembly linked in). Opaque native record types: managed code only
// handles them through pointers and reads them at byte offsets; the stand-in allocates them.
// The names are those the build of 010 reported missing (CS0246), plus the nested enums its casts use.

#pragma warning disable 0169
public struct AnalyzerHandle { }
public struct CameraHandle { }
public struct ColorMapHandle { }
public struct CursorHandle { }
public struct CurveHandle { }
public struct CurveModelHandle { }
public struct DbTableHandle { }
public struct DiscBurnerHandle { }
public struct DiscInfoHandle { }
public struct EntryHandle { }
public struct EntryPointer { }
public struct ExporterHandle { }
public struct FeatureTableHandle { }
public struct FilmingHandle { }
public struct HistogramHandle2 { }
public struct ImageViewHandle { }
public struct LayoutHandle { }
public struct NativeAsyncTaskStatus { }
public struct NativeBlockHandle { }
public struct NativeBuffer { }
public struct ExporterBase { }
public struct NativeColorData { }
public struct NativeFieldDescriptor { }
public struct NativeFloatPair { }
public struct NativeLineEntry { }
public struct NativeMonitor { }
public struct NativeNodeHeader { }
public struct NativeNormalData { }
public struct NativeNotification { }
public struct NativeRibCage { }
public struct NativeRoiEntry { }
public struct NativeUserSource { }
public struct NativeVoxelStatistics { }
public struct PaletteEntry { }
public struct Pixel24 { }
public struct RenderTarget { }
public struct a60 { }
public struct NativeImage { }
public struct NativePolygonNode { }
public struct BoundsBuffer { }
public struct NativeBufferHandle { }
public struct NativeConnectionInfo { }
public struct NativeDeviceId { }
public struct NativeDicomServer { }
public struct NativeGeometry { }
public struct NativeHl7NodeList { }
public struct NativeParameters { }
public struct NativePolygonSet { }
public struct NativeProgram { }
public struct NativeRecord { }
public struct NativeServerStatus { }
public struct NativeServerStatusEx { }
public struct NativeSurface { }
public struct NativeVectorHeader { }
public struct NativeVersion { }
public struct NvrHandle { }
public struct ParameterHandle { }
public struct QueryHandle { }
public struct RecordHandle { }
public struct RecordItemHandle { }
public struct RegionHandle { }
public struct RenderHandle { }
public struct RenderOptionsHandle { }
public struct ResourceHandle { }
public struct ResponseHandle { }
public struct SliceRecord { }
public struct ValueAdjusterHandle { }
public struct VliContextHandle { }
public struct VolumeHandle { }
public struct NativeServerConfiguration { }
public struct NativePoint2D { }
public struct a2f { }
public struct NativeCmpr { }
public struct NativeRoi { }
public struct NativeMarSettings { }
public struct NativeSlicer { }
public struct a35 { }
public struct NativeMatrix4x4 { }
public struct NativeCropBox { }
public struct a3u { }
public struct a6b { }
public struct NativeContourPointList { }
public struct NativeContourList { }
public struct NativeCenterPoint { }
public struct NativeContourTree { }
public struct NativeMultiContourList { }
public struct a8z { }
public struct a9e { }
public struct a9f { }
public struct a9g { }
public struct a9h { }
public struct a9m { }
public struct a9o { }
public struct a9v { }
public struct a9w { }
public struct a9z { }
public struct NativeClassifierOperation { }
public struct NativePatientStudyList { public enum Field { } }
public struct a9n { public enum Life { } }
public struct NativeDepthTarget { public enum DepthFormat { kDepth24Low } }

namespace nvli
{
    public struct VLIContext
    {
        public enum VLIROIOperation { }
        public enum VLIThresholdOperation { }
    }
    public enum VLIMajorPlane { }
    public enum VLIOpcode { }
    public enum VLIBlendMode { }
}
