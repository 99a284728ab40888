/*
 * Creates the context for plugin ID 58, version 3.0, from either a volume array or a single
 * volume. Both constructors store identical identity values. Start proceeds only when the context
 * is neither terminated nor running, then dispatches on FiberTrackingParams.Mode to one of four
 * computation starters. The nested classes are field records for regions of interest, tracking
 * parameters, pathlines, velocity ranges and wall-shear samples.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class MR4DFlowPluginContext : PluginContext
    {
        /// <summary>
        /// Neither constructor sets these, so phaseNumber starts at 0, triggerTimeList at null and
        /// isSupportedPathlineConnection at false.
        /// </summary>
        private uint phaseNumber;
        private List<float> triggerTimeList;
        private bool isSupportedPathlineConnection;

        /// <summary>
        /// Initializes a new instance of the <see cref="MR4DFlowPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContextCollection">Input volume context collection.</param>
        public MR4DFlowPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            // True only after all three identity assignments succeed. Otherwise the finally block
            // disposes the base before the exception leaves.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 58;
                m_clientPluginMajorVersion = 3;
                m_clientPluginMinorVersion = 0;

                callBaseDispose = true;
            }
            finally 
            {
                if (!callBaseDispose)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// OBSOLETE. Use PluginContext with multiple volumes. Kept for compatibility.
        /// Initializes a new instance of the <see cref="MR4DFlowPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public MR4DFlowPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            // Stores the same identity values as the array constructor, so both construction paths
            // report ID 58, version 3.0.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 58;
                m_clientPluginMajorVersion = 3;
                m_clientPluginMinorVersion = 0;

                callBaseDispose = true;
            }
            finally 
            {
                if (!callBaseDispose)
                    base.Dispose(true);
            }
        }
        /// <summary>
        /// Starts the computation selected by the analysis mode.
        /// </summary>
        /// <returns>false if an error.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(FiberTrackingParams fiberTrackingParams)
        {
            // A terminated or busy context returns false before Mode is read, so a null argument
            // throws only when the context is idle.
            if (false == this.IsTerminated && false == isRunning)
            {
                // A false result from any starter is passed straight back. A Mode outside the four
                // listed values matches no branch and falls through to return true without
                // starting anything; for example, (AnalysisMode)7 yields true.
                if (fiberTrackingParams.Mode == FiberTrackingParams.AnalysisMode.kStreamlineComputation)
                {
                    if (false == StartStreamLineComputation(fiberTrackingParams))
                        return false;
                }
                else if (fiberTrackingParams.Mode == FiberTrackingParams.AnalysisMode.kPathlineComputation)
                {
                    if (false == StartPathLineComputation(fiberTrackingParams))
                        return false;
                }
                else if (fiberTrackingParams.Mode == FiberTrackingParams.AnalysisMode.kRoiAnalysisComputation)
                {
                    if (false == StartROIAnalysisComputation(fiberTrackingParams))
                        return false;
                }
                else if (fiberTrackingParams.Mode == FiberTrackingParams.AnalysisMode.kWssComputation)
                {
                    if (false == StartWssComputation(fiberTrackingParams))
                        return false;
                }
                return true;
            }
            return false;
        }

        public override void OnTermination()
        {
            // Send the Terminated message.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));

            base.OnTermination();
        }

        /// <summary>
        /// Base ROI record. The constructor marks it kROIUnknown with Id 0, and StartSlice and
        /// EndSlice are left at 0.
        /// </summary>
        public class RoiBase
        {
            public enum ROIType
            {
                kROISeed = 0,
                kROISeedEnd = 1,
                kROIInclude = 2,
                kROIExclude = 3,
                kROIUnknown = 4
            }

            public RoiBase()
            {
                Type = ROIType.kROIUnknown;
                Id = 0;
            }

            public ROIType Type;

            public UInt32 Id;

            public Int32 StartSlice;

            public Int32 EndSlice;
        }

        public class RoiSphere : RoiBase
        {
            /// <summary>
            /// Center and Extent are typed ValueType, so the stored struct is boxed and must be
            /// unboxed to its exact type when read.
            /// </summary>
            public ValueType Center;

            public ValueType Extent;

            public float Radius;
        }

        /// <summary>
        /// Points starts null. Start2 and End are boxed values like the sphere's fields.
        /// </summary>
        public class RoiPolyline : RoiBase
        {
            public ValueType Start2;

            public ValueType End;

            public List<Vector3> Points;
        }

        public class RoiBounds
        {
            public ValueType Min;

            public ValueType Max;
        }

        /// <summary>
        /// No constructor, so Mode defaults to kStreamlineComputation, the enum's 0 value, and an
        /// untouched instance passed to Start takes the streamline branch. Every list field starts
        /// null and every number at 0.
        /// </summary>
        public class FiberTrackingParams
        {
            public enum AnalysisMode
            {
                kStreamlineComputation = 0,
                kPathlineComputation = 1,
                kRoiAnalysisComputation = 2,
                kWssComputation = 3,
            }
            public AnalysisMode Mode;

            public List<List<RoiSphere>> RoiSeedGroups;

            public List<List<RoiPolyline>> RoiIncludeGroups;

            public UInt32 PhaseIndex;

            public float StepSize;

            public Int32 MinLength;

            public Int32 MaxLength;

            public Int32 SeedCount;

            public float MinSpeed;

            public float MaxSpeed;

            public Int32 Iterations;

            public float Tolerance;

            public float AngleThreshold;

            public float Curvature;

            public bool UseSmoothing;

            public float TimeOffset;

            public List<float> TriggerTimes;

            public List<List<Vector3>> Pathlines;

            public List<RoiBounds> ExclusionRois;
        };

        public class PathlineSample
        {
            public List<Vector3> Positions;
            public List<float> Times;
        };

        /// <summary>
        /// SampleCount is a separate field, and nothing here keeps it equal to Samples.Count.
        /// </summary>
        public class PathlineGroup
        {
            public UInt32 Id;
            public List<PathlineSample> Samples;
            public UInt32 SampleCount;
        };

        /// <summary>
        /// Count, like PathlineGroup.SampleCount, is stored separately from Groups and not derived
        /// from it.
        /// </summary>
        public class PathlineSet
        {
            public List<PathlineGroup> Groups;
            public Int32 Count;
        };

        public class VelocityRange
        {
            public float MinVelocity;
            public float MaxVelocity;
            public float MeanVelocity;
            public float PeakVelocity;
            public float StdDevVelocity;
        };

        /// <summary>
        /// Range starts null until assigned.
        /// </summary>
        public class WallShearSample
        {
            public UInt32 Id;
            public Int32 Index;
            public float Value;
            public VelocityRange Range;
        };
    }
}
