using System.Collections.Generic;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

// The full Start overloads the visible ones forward to: each packs its arguments into the
// command's parameter block (PluginContext.NewCommand) and sends it.
namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class BoneRemovalPluginContext
    {
        /// <summary>
        ///   Block: mask id, mipmap level, flag, label count, label ids, name length; data: name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(string anatomyName, int maskId, int mipmapLevel, List<AnatomyLabel> anatomyLabelList, [MarshalAs(UnmanagedType.U1)] bool keepLabels)
        {
            var name = Encode(anatomyName);
            var block = NewCommand(0, 0);
            block.Write(maskId);
            block.Write(mipmapLevel);
            block.Write(keepLabels ? 1 : 0);
            block.Write(anatomyLabelList == null ? 0 : anatomyLabelList.Count);
            if (anatomyLabelList != null)
                foreach (var label in anatomyLabelList)
                    block.Write(label.Id);
            block.Write(name.Length);
            return SendCommand(block, name);
        }
    }

    public partial class DualEnergyBoneRemovalPluginContext
    {
        /// <summary>
        ///   Block: processing type, object id, keV (-1: blend), blend ratio.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(ProcessingType type, int objectID, int keV, float blendRatio)
        {
            var block = NewCommand((int)type, 0);
            block.Write(objectID);
            block.Write(keV);
            block.Write(blendRatio);
            return SendCommand(block);
        }
    }

    public partial class DualEnergyHardwareRemovalPluginContext
    {
        /// <summary>
        ///   Block: processing type, object id, keV (-1: blend), blend ratio, threshold in percent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(ProcessingType type, int objectID, int keV, float blendRatio, int thresholdInPercent)
        {
            var block = NewCommand((int)type, 0);
            block.Write(objectID);
            block.Write(keV);
            block.Write(blendRatio);
            block.Write(thresholdInPercent);
            return SendCommand(block);
        }
    }

    public partial class DualEnergyCurvesPluginContext
    {
        /// <summary>
        ///   Block: centre x, y, z, inner radius, outer radius, offset.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(Vector3 center, float innerRadius, float outerRadius, float offset)
        {
            var block = NewCommand(0, 0);
            block.Write(center.X);
            block.Write(center.Y);
            block.Write(center.Z);
            block.Write(innerRadius);
            block.Write(outerRadius);
            block.Write(offset);
            return SendCommand(block);
        }
    }

    public partial class LungSegmentationPluginContext
    {
        /// <summary>
        ///   Block: lung, trachea, right and left lung mask ids, full-volume flag, first and last slice.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(int lungMaskId, int tracheaMaskId, int rightLungMaskId, int leftLungMaskId, ModeType modeType, [MarshalAs(UnmanagedType.U1)] bool fullVolumeMode, int firstSlice, int lastSlice)
        {
            var block = NewCommand((int)modeType, 0);
            block.Write(lungMaskId);
            block.Write(tracheaMaskId);
            block.Write(rightLungMaskId);
            block.Write(leftLungMaskId);
            block.Write(fullVolumeMode ? 1 : 0);
            block.Write(firstSlice);
            block.Write(lastSlice);
            return SendCommand(block);
        }
    }

    public partial class LiverSegmentationPluginContext
    {
        /// <summary>
        ///   Block: full-volume flag, seed count, seed mask ids.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(uint[] seedsMaskIds, int fullVolumeMode)
        {
            var block = NewCommand(0, 0);
            block.Write(fullVolumeMode);
            block.Write(seedsMaskIds.Length);
            foreach (var maskId in seedsMaskIds)
                block.Write(maskId);
            return SendCommand(block);
        }
    }

    public partial class ObjectBoundingBoxPluginContext
    {
        /// <summary>
        ///   Block: mask count, mask ids. The engine answers each mask's box (min and max corner).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Start(int[] maskIds)
        {
            var block = NewCommand(0, ExpectResult(OnBoundingBoxResult));
            block.Write(maskIds.Length);
            foreach (var maskId in maskIds)
                block.Write(maskId);
            return SendCommand(block);
        }

        /// <summary>
        ///   Result: box count at +24, then per box min x, y, z and max x, y, z (floats).
        /// </summary>
        private unsafe void OnBoundingBoxResult(ItemF* iResult)
        {
            var boxes = new List<Vector3>();
            var count = *(int*)((byte*)iResult + 24);
            var values = (float*)((byte*)iResult + 28);
            for (var index = 0; index < 2 * count; index++)
                boxes.Add(new Vector3(values[3 * index], values[3 * index + 1], values[3 * index + 2]));
            OnStatusUpdate(boxes);
        }
    }

    public partial class StoolSubtractionPluginContext
    {
        /// <summary>
        ///   Block: stool present, mode, threshold, colon id, stool id.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(ProcessingType processType, StoolPresent stoolPresent, int mode, float threshold, int iColonObjectID, int iStoolObjectID)
        {
            var block = NewCommand((int)processType, 0);
            block.Write((int)stoolPresent);
            block.Write(mode);
            block.Write(threshold);
            block.Write(iColonObjectID);
            block.Write(iStoolObjectID);
            return SendCommand(block);
        }
    }
}

namespace DrasaBex.Aquarius.ServerPlugin
{
    using System;

    public partial class DynamicRegionGrowingPluginContext
    {
        /// <summary>
        ///   Block: mask ids, seed, box, box flag, the five growth weights, visible HU range, kernel,
        ///   engine, distance, increment, strictness, the three flags, then the rendering options
        ///   (version, samples per ray; 0, 0 without). The engine calls Render as the region grows.
        /// </summary>
        public void Start(int maskId, int currentMaskId, int useOrNot,
            float x0, float y0, float z0,
            float boxXMin, float boxYMin, float boxZMin,
            float boxXMax, float boxYMax, float boxZMax,
            [MarshalAs(UnmanagedType.U1)] bool useBoundingBox, float minThreshold, float maxThreshold, float weight, float gradientWeight, float curvatureWeight,
            int lowVisibleHU, int highVisibleHU,
            int kernelType, int engineType,
            float maxDistance, float increment, int strictness,
            [MarshalAs(UnmanagedType.U1)] bool useMaxHighHUThresh,
            [MarshalAs(UnmanagedType.U1)] bool useHighGradThresh,
            [MarshalAs(UnmanagedType.U1)] bool oddVoxelRenderingMode,
            RenderingOptions renderingOptions)
        {
            m_regionGrowType = useOrNot;
            m_RGStrictness = strictness;
            m_maxDistance = maxDistance;
            eventWaitHandlePaused.Reset();
            var block = NewCommand(useOrNot, 0);
            block.Write(maskId);
            block.Write(currentMaskId);
            foreach (var value in new[] { x0, y0, z0, boxXMin, boxYMin, boxZMin, boxXMax, boxYMax, boxZMax })
                block.Write(value);
            block.Write(useBoundingBox ? 1 : 0);
            foreach (var value in new[] { minThreshold, maxThreshold, weight, gradientWeight, curvatureWeight })
                block.Write(value);
            block.Write(lowVisibleHU);
            block.Write(highVisibleHU);
            block.Write(kernelType);
            block.Write(engineType);
            block.Write(maxDistance);
            block.Write(increment);
            block.Write(strictness);
            block.Write(useMaxHighHUThresh ? 1 : 0);
            block.Write(useHighGradThresh ? 1 : 0);
            block.Write(oddVoxelRenderingMode ? 1 : 0);
            block.Write(renderingOptions == null ? 0u : renderingOptions.Version);
            block.Write(renderingOptions == null ? 0u : renderingOptions.SamplesPerRay);
            SendCommand(block);
        }

        /// <summary>
        ///   The engine's call as the region grows: iterations at +24, voxel count at +28, grown
        ///   distance at +32 (float), mean HU at +40 (double). The answer at +24 is 1 when the host
        ///   has paused the growth.
        /// </summary>
        private unsafe void Render(IntPtr request, IntPtr response)
        {
            var iRequest = (byte*)request;
            var result = new GrowthResult
            {
                Iterations = *(int*)(iRequest + 24),
                VoxelCount = *(int*)(iRequest + 28),
                Volume = *(float*)(iRequest + 32),
                MeanHU = *(double*)(iRequest + 40),
                RegionId = m_regionGrowType
            };
            OnStatusUpdate(result);
            *(int*)((byte*)response + 24) = eventWaitHandlePaused.WaitOne(0) ? 1 : 0;
        }
    }

    public partial class TdaPluginContext
    {
        /// <summary>
        ///   Block of every TDA command: computation mode, result id, start index, smoothing window,
        ///   matrix size, slice range, artery and vein thresholds, frame count, frame times.
        /// </summary>
        private bool SendTdaCommand(TdaStartParams startParams, ResultCallback callback)
        {
            var block = NewCommand(startParams.ComputationMode, callback == null ? 0 : ExpectResult(callback));
            block.Write(startParams.StartIndex);
            block.Write(startParams.SmoothingWindow);
            block.Write(startParams.MatrixWidth);
            block.Write(startParams.MatrixHeight);
            block.Write(startParams.MatrixDepth);
            block.Write(startParams.SliceStart);
            block.Write(startParams.SliceEnd);
            block.Write(startParams.ArteryThreshold);
            block.Write(startParams.VeinThreshold);
            block.Write(startParams.FrameTimestamps.Count);
            foreach (var time in startParams.FrameTimestamps)
                block.Write(time);
            return SendCommand(block);
        }

        private bool StartComputeAuto(TdaStartParams startParams)
        {
            return SendTdaCommand(startParams, null);
        }

        private unsafe bool StartComputeAutoArteryVein(TdaStartParams startParams)
        {
            return SendTdaCommand(startParams, result => UpdateArteryVeinLocation((ArteryVeinLocations*)result));
        }

        private bool StartQuickComputeArbitraryCurve(TdaStartParams startParams)
        {
            return SendTdaCommand(startParams, null);
        }

        private unsafe bool StartQuickComputeArteryVeinCurve(TdaStartParams startParams)
        {
            return SendTdaCommand(startParams, result => UpdateArteryVeinLocation((ArteryVeinLocations*)result));
        }

        /// <summary>
        ///   Result: Tmax hypoperfusion ratio at +24, then BF volume, Tmax volume, difference and
        ///   ratio of the mismatch at +28..+40.
        /// </summary>
        private unsafe bool StartMapsComputation(TdaStartParams startParams)
        {
            return SendTdaCommand(startParams, result =>
            {
                var values = (float*)((byte*)result + 24);
                UpdateTmaxHypoPerfusionRatio(values[0]);
                UpdateBFTMaxMismatch(values[1], values[2], values[3], values[4]);
            });
        }

        protected bool StartRegistrationRun()
        {
            return SendCommand(NewCommand(7, 0));
        }

        private bool StartCurveComputation(TdaStartParams startParams)
        {
            return SendTdaCommand(startParams, null);
        }

        private bool StartSaveToDicom(TdaStartParams startParams)
        {
            return SendTdaCommand(startParams, null);
        }
    }

    public partial class Perfusion4DPluginContext
    {
        /// <summary>
        ///   Block: row, result id, column, page, scale, value count, values. A curve result holds
        ///   its point count at +24 and the points from +28.
        /// </summary>
        private unsafe bool SendDisplayCommand(TdaDisplayOptions options, bool expectCurve)
        {
            ResultCallback callback = null;
            if (expectCurve)
                callback = result =>
                {
                    var curve = new List<float>();
                    ReadCurve((sbyte*)result + 28, *(int*)((byte*)result + 24), curve);
                    OnStatusUpdate(curve);
                };
            var block = NewCommand(options.Row, callback == null ? 0 : ExpectResult(callback));
            block.Write(options.Column);
            block.Write(options.Page);
            block.Write(options.Scale);
            var values = options.Values ?? new List<float>();
            block.Write(values.Count);
            foreach (var value in values)
                block.Write(value);
            return SendCommand(block);
        }

        private bool StartCurveMeasurement(TdaDisplayOptions options)
        {
            return SendDisplayCommand(options, true);
        }

        private bool StartCurveComputation(TdaDisplayOptions options)
        {
            return SendDisplayCommand(options, true);
        }

        private bool StartMapsComputation(TdaDisplayOptions options)
        {
            return SendDisplayCommand(options, false);
        }
    }

    public partial class MR4DFlowPluginContext
    {
        /// <summary>
        ///   Block: mode, phase, step size, length range, seed count, speed range, iterations,
        ///   tolerance, angle threshold, seed group count.
        /// </summary>
        private bool SendFlowCommand(FiberTrackingParams parameters)
        {
            var block = NewCommand((int)parameters.Mode, 0);
            block.Write(parameters.PhaseIndex);
            block.Write(parameters.StepSize);
            block.Write(parameters.MinLength);
            block.Write(parameters.MaxLength);
            block.Write(parameters.SeedCount);
            block.Write(parameters.MinSpeed);
            block.Write(parameters.MaxSpeed);
            block.Write(parameters.Iterations);
            block.Write(parameters.Tolerance);
            block.Write(parameters.AngleThreshold);
            block.Write(parameters.RoiSeedGroups == null ? 0 : parameters.RoiSeedGroups.Count);
            return SendCommand(block);
        }

        private bool StartStreamLineComputation(FiberTrackingParams parameters)
        {
            return SendFlowCommand(parameters);
        }

        private bool StartPathLineComputation(FiberTrackingParams parameters)
        {
            return SendFlowCommand(parameters);
        }

        private bool StartROIAnalysisComputation(FiberTrackingParams parameters)
        {
            return SendFlowCommand(parameters);
        }

        private bool StartWssComputation(FiberTrackingParams parameters)
        {
            return SendFlowCommand(parameters);
        }
    }
}
