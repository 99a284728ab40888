/*
 * Sets up a region-growing plugin context. The constructor creates a manual-reset pause event and
 * routes the RPC command "Render" to this instance's Render method. The short Start overload
 * forwards to the longer one, filling six extra arguments with fixed values. Pause signals the
 * event only while a computation is running, and IsRunning reports the same flag Pause checks. The
 * nested classes are plain field records for growth parameters, region statistics, voxel ranges,
 * growth results and rendering options, each with constructor-set starting values.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class DynamicRegionGrowingPluginContext : PluginContext
    {
        /// <summary>
        /// Starts false; the constructor also assigns it explicitly before the RPC handler is
        /// registered.
        /// </summary>
        private bool m_applyRequested;
        private int m_regionGrowType;
        private int m_RGStrictness;
        private float m_maxDistance;

        /// <summary>
        /// Created unsignaled in manual-reset mode, so once Pause sets it, it stays signaled for
        /// every waiter until something calls Reset.
        /// </summary>
        private EventWaitHandle eventWaitHandlePaused;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicRegionGrowingPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContextCollection">Input volume context collection.</param>
        public DynamicRegionGrowingPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            // Becomes true only after every setup step has succeeded. If any step throws, the
            // finally block sees false and disposes the base before the exception leaves the
            // constructor, so a half-built instance does not keep base resources.
            bool callBaseDispose = false;
            try
            {
                eventWaitHandlePaused = new EventWaitHandle(false, EventResetMode.ManualReset);
                m_applyRequested = false;

                // Identity and version values stored in base fields for this plugin type: ID 0,
                // version 2.1.
                m_clientPluginID = 0;
                m_clientPluginMajorVersion = 2;
                m_clientPluginMinorVersion = 1;

                // Maps the RPC command name "Render" to this instance's Render method. It sits
                // inside the try, so a failure here also triggers the base disposal.
                m_clientRPC.Register("Render", new CommandHandler(Render));

                callBaseDispose = true;
            }
            finally
            {
                if (!callBaseDispose)
                    base.Dispose(true);
            }
        }


        /// <summary>
        /// U1 marshaling makes each bool cross interop as a single byte. Every argument is
        /// forwarded in order to the longer Start, with the fixed values false, 0, 0, 1, 0, 0
        /// inserted after the bounding-box corners and null passed as the last argument.
        /// </summary>
        public void Start(int maskId, int currentMaskId, int useOrNot,
            float x0, float y0, float z0,
            float boxXMin, float boxYMin, float boxZMin,
            float boxXMax, float boxYMax, float boxZMax,
            int lowVisibleHU, int highVisibleHU,
            int kernelType, int engineType,
            float maxDistance, float increment, int strictness,
            [MarshalAs(UnmanagedType.U1)] bool useMaxHighHUThresh,
            [MarshalAs(UnmanagedType.U1)] bool useHighGradThresh,
            [MarshalAs(UnmanagedType.U1)] bool oddVoxelRenderingMode)
        {
            Start(maskId, currentMaskId, useOrNot,
                x0, y0, z0,
                boxXMin, boxYMin, boxZMin,
                boxXMax, boxYMax, boxZMax,
                false, 0.0f, 0.0f, 1.0f, 0.0f, 0.0f,
                lowVisibleHU, highVisibleHU,
                kernelType, engineType,
                maxDistance, increment, strictness,
                 useMaxHighHUThresh, useHighGradThresh,
                oddVoxelRenderingMode, null);
        }

        /// <summary>
        /// Tell the server to pause the current computation at the next convenient time.
        /// </summary>
        public void Pause()
        {
            if (AQiLogger.LogVerboseEnabled)
                AQiLogger.LogVerbose(LogCategory, MethodBase.GetCurrentMethod(), "DRG_Client");

            // Pause only signals while a computation is running. Otherwise it logs (when verbose
            // logging is on) and returns without touching the event.
            if (false == isRunning)
            {
                if (AQiLogger.LogVerboseEnabled)
                {
                    string message = "return, Because isRunning == false";
                    AQiLogger.LogVerbose(LogCategory, MethodBase.GetCurrentMethod(), message);
                }
                return;
            }

            // Setting an already signaled manual-reset event changes nothing, so repeated Pause
            // calls during one run have no further effect.
            eventWaitHandlePaused.Set();
        }

        /// <summary>
        /// Indicates if the server is processing a request.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRunning()
        {
            // A caller that sees false here would get a no-op from Pause.
            return isRunning;
        }

        public override void OnTermination()
        {
            if (AQiLogger.LogVerboseEnabled)
                AQiLogger.LogVerbose(LogCategory, MethodBase.GetCurrentMethod(), "DRG_Client <- Server");

            // Base termination runs first, and the Terminated status is reported only after it
            // returns; the other plugin contexts here use the reverse order.
            base.OnTermination();

            // And last, send the Terminate message.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
        }

        /// <summary>
        /// Container for region-growing inputs. Fields the constructor does not touch (MaskId,
        /// CurrentMaskId, SeedMode, GrowType, BoxZMax and the three threshold/rendering bools)
        /// start at zero or false by language default.
        /// </summary>
        public class RegionGrowingParameters
        {
            public RegionGrowingParameters()
            {
                KernelType = 1;
                EngineType = 0;
                Strictness = 0;
                // The default visible window runs from -1024 to 3072, a span of 4096 values.
                LowVisibleHU = -1024;
                HighVisibleHU = 3072;
                OriginX = 0.0f;
                BoxXMin = 0.0f;
                OriginY = 0.0f;
                BoxYMin = 0.0f;
                OriginZ = 0.0f;
                BoxZMin = 0.0f;
                UseBoundingBox = false;

                // SeedPoint is typed ValueType, so this Vector3 is boxed. Readers must unbox it to
                // the exact struct type or get an InvalidCastException.
                SeedPoint = new Vector3(0.0f, 0.0f, 0.0f);
                MinThreshold = 0.0f;
                MaxThreshold = 0.0f;
                BoxXMax = 0.0f;
                BoxYMax = 0.0f;
                MaxDistance = 0.0f;
                Increment = 0.0f;
            }
            public bool UseMaxHighHUThreshold;
            public bool UseHighGradThreshold;
            public bool OddVoxelRenderingMode;
            public bool UseBoundingBox;
            public int MaskId;
            public int CurrentMaskId;
            public int SeedMode;
            public int LowVisibleHU;
            public int HighVisibleHU;
            public int EngineType;
            public int KernelType;
            public int Strictness;
            public int GrowType;
            public float Increment;
            public float MaxDistance;
            public float BoxYMax;
            public float OriginX;
            public float OriginY;
            public float OriginZ;
            public float BoxXMin;
            public float BoxYMin;
            public float BoxZMin;
            public float BoxXMax;
            public float BoxZMax;
            public ValueType SeedPoint;
            public float MinThreshold;
            public float MaxThreshold;
        }

        /// <summary>
        /// Statistics record. A new instance reports all zeros, including SampleCount, which is the
        /// same as the fields' language defaults.
        /// </summary>
        public class RegionStatistics
        {
            public RegionStatistics()
            {
                Mean = 0.0;
                Deviation = 0.0;
                Minimum = 0.0;
                Maximum = 0.0;
                Sum = 0.0;
                SumOfSquares = 0.0;
                Weight = 0.0;
                Gradient = 0.0;
                Curvature = 0.0;
                Energy = 0.0;
                Entropy = 0.0;
                Coverage = 0.0;
                Ratio = 0.0;
                SampleCount = 0;
            }
            public Double Mean;
            public Double Deviation;
            public Double Minimum;
            public Double Maximum;
            public Double Sum;
            public Double SumOfSquares;
            public Double Weight;
            public Double Gradient;
            public Double Curvature;
            public Double Energy;
            public Double Entropy;
            public Double Coverage;
            public Double Ratio;
            public Int32 SampleCount;
        }

        /// <summary>
        /// Index and value range record; every field starts at zero.
        /// </summary>
        public class VoxelRange
        {
            public VoxelRange()
            {
                LowerValue = 0.0;
                UpperValue = 0.0;
                Tolerance = 0.0;
                StartIndex = 0;
                EndIndex = 0;
                SliceIndex = 0;
                ComponentId = 0;
            }
            public Double LowerValue;
            public Double UpperValue;
            public Double Tolerance;
            public Int32 StartIndex;
            public Int32 EndIndex;
            public Int32 SliceIndex;
            public Int32 ComponentId;
        }

        /// <summary>
        /// Result record for one growth run. A new instance is all zeros, so a zero Iterations or
        /// VoxelCount cannot be told apart from an unfilled result.
        /// </summary>
        public class GrowthResult
        {
            public GrowthResult()
            {
                Iterations = 0;
                VoxelCount = 0;
                LabelCount = 0;
                RegionId = 0;
                Width = 0;
                Height = 0;
                MeanHU = 0.0;
                StdDevHU = 0.0;
                MinHU = 0.0;
                MaxHU = 0.0;
                MeanGradient = 0.0;
                StdDevGradient = 0.0;
                Volume = 0.0;
                Surface = 0.0;
                Compactness = 0.0;
            }
            public Int32 Iterations;
            public Int32 VoxelCount;
            public Int32 LabelCount;
            public Int32 RegionId;
            public Int32 Width;
            public Int32 Height;
            public Double MeanHU;
            public Double StdDevHU;
            public Double MinHU;
            public Double MaxHU;
            public Double MeanGradient;
            public Double StdDevGradient;
            public Double Volume;
            public Double Surface;
            public Double Compactness;
        }

        /// <summary>
        /// Rendering settings whose only non-zero defaults are Version 1, SamplesPerRay 5,
        /// DepthLayers 1 and the three index fields set to the maximum; all float fields start at
        /// 0.
        /// </summary>
        public class RenderingOptions
        {
            public RenderingOptions()
            {
                Version = 1;
                Flags = 0;
                SamplesPerRay = 5;
                DepthLayers = 1;
                TileIndex = 0;
                // MinIndex, MaxIndex and ExitIndex start at UInt32.MaxValue (4294967295) instead
                // of zero, unlike TileIndex, Offset and StepIndex.
                MinIndex = UInt32.MaxValue;
                Offset = 0;
                MaxIndex = UInt32.MaxValue;
                StepIndex = 0;
                ExitIndex = UInt32.MaxValue;
                Padding = 0;
                Opacity = 0.0f;
                Brightness = 0.0f;
                Contrast = 0.0f;
                Gamma = 0.0f;
                ClipNear = 0.0f;
                ClipFar = 0.0f;
                ScaleX = 0.0f;
                ScaleY = 0.0f;
                ScaleZ = 0.0f;
                OffsetX = 0.0f;
                OffsetY = 0.0f;
                OffsetZ = 0.0f;
                RotationX = 0.0f;
                RotationY = 0.0f;
                RotationZ = 0.0f;
            }
            public UInt32 Version;
            public UInt32 Flags;
            public UInt32 SamplesPerRay;
            public UInt32 DepthLayers;
            public UInt32 TileIndex;
            public UInt32 MinIndex;
            public UInt32 Offset;
            public UInt32 MaxIndex;
            public UInt32 StepIndex;
            public UInt32 ExitIndex;
            public UInt32 Padding;
            public Single Opacity;
            public Single Brightness;
            public Single Contrast;
            public Single Gamma;
            public Single ClipNear;
            public Single ClipFar;
            public Single ScaleX;
            public Single ScaleY;
            public Single ScaleZ;
            public Single OffsetX;
            public Single OffsetY;
            public Single OffsetZ;
            public Single RotationX;
            public Single RotationY;
            public Single RotationZ;
        }
    }
}
