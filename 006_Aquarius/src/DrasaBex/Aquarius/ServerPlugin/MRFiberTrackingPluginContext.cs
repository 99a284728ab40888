/*
 * Creates the context for plugin ID 51, version 2.0, over one volume, and reports Terminated
 * before base termination. The nested types model fiber-tracking input. A base ROI record has six
 * shape subclasses whose coordinates are boxed ValueType fields. Fiber paths are point lists
 * grouped into bundles. An options record gathers numeric settings, three enums and one list per
 * ROI subclass.
 */
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class MRFiberTrackingPluginContext : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MRFiberTrackingPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public MRFiberTrackingPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            // Becomes true only after every identity value is stored. Otherwise the finally block
            // disposes the base as the exception leaves.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 51;
                m_clientPluginMajorVersion = 2;
                m_clientPluginMinorVersion = 0;

                callBaseDispose = true;
            }
            finally 
            {
                if (!callBaseDispose)
                    base.Dispose(true);
            }
        }

        public override void OnTermination()
        {
            // Send the Terminated message.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));

            base.OnTermination();
        }

        public class FiberRoiBase
        {
            public enum ROIType
            {
                kROISeed = 0,
                kROISeedEnd = 1,
                kROIInclude = 2,
                kROIExclude = 3,
                kROIUnknown = 4
            }

            /// <summary>
            /// A new ROI is kROIUnknown with Id 0 until a caller sets both.
            /// </summary>
            public FiberRoiBase()
            {
                Type = ROIType.kROIUnknown;
                Id = 0;
            }

            public ROIType Type;

            public UInt32 Id;
        }

        public class FiberRoiSphere : FiberRoiBase
        {
            public ValueType Center;

            public ValueType Extent;

            public float Radius;
        }

        public class FiberRoiPoint : FiberRoiBase
        {
            public ValueType Position;

            public float Weight;
        }

        /// <summary>
        /// Min, Max and Rotation are boxed ValueType values, so reading them means unboxing to the
        /// exact struct type stored.
        /// </summary>
        public class FiberRoiBox : FiberRoiBase
        {
            public ValueType Min;

            public ValueType Max;

            public ValueType Rotation;
        }

        public class FiberRoiCylinder : FiberRoiBase
        {
            public ValueType Start;

            public ValueType End;

            public ValueType Normal;

            public ValueType Extent;
        }

        public class FiberRoiMask : FiberRoiBase
        {
            public UInt32 MaskId;
        }

        public class FiberRoiPolyline : FiberRoiBase
        {
            public ValueType Start;

            public ValueType End;

            public List<Vector3> Points;
        }
 
        /// <summary>
        /// A fiber path is itself a List&lt;Vector3&gt;, so list members apply directly and the
        /// class adds nothing of its own.
        /// </summary>
        public class FiberPath : List<Vector3>
        {
        }

        public class FiberBundle
        {
            public UInt32 Id;

            public List<FiberPath> Paths;
        }

        /// <summary>
        /// No constructor, so SamplingMode starts at NearestNeighbour, Method at FACT and
        /// StopCondition at None, each being its enum's 0 value. All six ROI lists start null.
        /// </summary>
        public class FiberTrackingOptions
        {
            public enum SamplingType
            {
                NearestNeighbour = 0,
                LinearInterpolation = 1,
                UnknownSampling = 2
            };

            public enum TrackingMethod
            {
                FACT = 0,
                FACTInterpolated = 1,
                BruteForce = 2,
                TensorLine = 3,
                UnknownTracking = 4
            }

            /// <summary>
            /// Values 6 and 7 have no name. Casting an int to this enum does not validate it, so 6
            /// becomes an unnamed value rather than an error.
            /// </summary>
            public enum TrackingStopCondition
            {
                None = 0,
                OutsideVolume = 1,
                OutsideMask = 2,
                MinAnistropyThreshold = 3,
                MaxAngleThreshold = 4,
                MaxFiberLength = 5,
                UnknownTrackingStopCondition = 8 // to be compatible with tensor tracking.
            }

            public float StepSize;

            public float MaxAngle;

            public float MinFA;

            public Int32 MinFiberLength;

            public Int32 MaxFiberLength2;

            public Int32 SeedsPerVoxel;

            public float AnisotropyThreshold;

            public SamplingType SamplingMode;

            public TrackingMethod Method;

            public TrackingStopCondition StopCondition;

            public Int32 MaxIterations;

            public float Tolerance;

            public float MaxCurvature;

            public float Smoothing;

            public List<FiberRoiSphere> SeedRois;

            public List<FiberRoiPoint> IncludeRois;

            public List<FiberRoiBox> ExcludeRois;

            public List<FiberRoiCylinder> EndRois;

            public List<FiberRoiMask> MaskRois;

            public List<FiberRoiPolyline> PolylineRois;
        };
    }

}
