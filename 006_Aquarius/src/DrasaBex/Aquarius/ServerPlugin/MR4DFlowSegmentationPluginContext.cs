/*
 * Creates the context for plugin ID 67, version 2.0, from either a volume array or one volume,
 * with identical identity values on both paths. On termination it reports Terminated before base
 * termination. The nested classes are records without constructors, so every number starts at 0,
 * every bool at false and every list at null.
 */
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class MR4DFlowSegmentationPluginContext : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MR4DFlowSegmentationPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContextCollection">Input volume context collection.</param>
        public MR4DFlowSegmentationPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            // Set true only after setup finishes. A throw leaves it false, and the finally block
            // then disposes the base.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 67;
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

        /// <summary>
        /// OBSOLETE. Use PluginContext with multiple volumes. Kept for compatibility.
        /// Initializes a new instance of the <see cref="MR4DFlowSegmentationPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public MR4DFlowSegmentationPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 67;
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

        public class SegmentationFlags
        {
            public bool IsEnabled;
        }

        public class SegmentationSettings
        {
            public Int32 KernelSize;
            public bool UseNormalization;
            public Int32 SearchRadius;
            public bool UseBoundary;
            public Int32 MaxIterations;
            public float Threshold;
        }

        /// <summary>
        /// Count is stored alongside VoxelIndices and is not computed from the list's length.
        /// </summary>
        public class RoiLabelSet
        {
            public Int32 LabelId;
            public Int32 Count;
            public float Score;
            public List<Int32> VoxelIndices;
        }

        public class FittingResult
        {
            /// <summary>
            /// Values are implicit, 0 through 3 in declaration order, so inserting a new name
            /// earlier shifts the integers of every name after it.
            /// </summary>
            public enum FittingOption
            {
                kNCCWith27Neighbor,
                kZNCC,
                kBoundaryDetection,
                kUnknownOption
            }

            /// <summary>
            /// Defaults to kNCCWith27Neighbor because that name is the 0 value.
            /// </summary>
            public FittingOption Option;
            public Int32 Iterations;
            public List<Int32> Indices;
            public float Correlation;
            public float Residual;
            public float Confidence;
            public int ProcessedCount;
        }

        /// <summary>
        /// Positions, Velocities and Indices are separate lists with no enforced equal length, so
        /// pairing them by index assumes the writer kept them aligned.
        /// </summary>
        public class FlowSampleSet
        {
            public UInt32 TimeStep;
            public List<Vector3> Positions;
            public List<Vector3> Velocities;
            public List<Int32> Indices;
        }
    }
}
