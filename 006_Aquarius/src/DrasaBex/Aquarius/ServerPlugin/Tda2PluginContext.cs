/*
 * Registers the TDA client and dispatches a start request to one of several Start methods chosen
 * by its ComputationMode. It relays native and scalar results to OnStatusUpdate as a float, a
 * vector list or a float list. Start refuses to run while the context is terminated or busy, and
 * only then picks a method by mode. The top-level classes that follow are plain data holders:
 * TdaStartParams carries the start request, and the rest hold curves, labels, points and display
 * settings whose defaults are set at declaration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///  Partial class TdaPluginContext.
    /// </summary>
    public partial class TdaPluginContext : PluginContext
    {
        /// <summary>
        ///  TdaPluginContext Constructor
        /// </summary>
        /// <param name="volumeContextCollection">data volume and/or mask collection</param>
        /// <param name="pluginInfo">plugin's information (ex: name, version, etc.)</param>
        public TdaPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            bool cleanupNecessary = false;
            try
            {
                // Register client plugin ID
                m_clientPluginID = 37;
                // The comparison is exact and case-sensitive, so only the name "PluginNeuro.exe"
                // switches the ID from 37 to 71. If reading Name throws, the flag is still false
                // and the finally disposes the base.
                if (pluginInfo.Name == "PluginNeuro.exe")
                {
                    m_clientPluginID = 71;
                }
                m_clientPluginMajorVersion = 2;  // set initial versions
                m_clientPluginMinorVersion = 2;  // set initial versions
                cleanupNecessary = true;
            }
            finally
            {
                if (!cleanupNecessary)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Starts the processing selected by the computation mode of the start parameters.
        /// </summary>
        /// <returns>True if the processing was started.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(TdaStartParams startParams, [MarshalAs(UnmanagedType.U1)] bool enableSaveTDAMapToDICOM)
        {
            const bool v = true;
            // This check runs before the switch, so a terminated or running context returns false
            // for every mode, including valid ones.
            if (IsTerminated == v || isRunning)
            {
                return false;
            }

            switch (startParams.ComputationMode)
            {
                // Mode 2 has no case and falls to default, as does any value below 0 or above 9,
                // while modes 4 and 5 share one method. For example, ComputationMode 5 runs
                // StartQuickComputeArteryVeinCurve, and the default 0 of a new TdaStartParams runs
                // StartComputeAuto.
                case 0:
                    return StartComputeAuto(startParams);
                case 1:
                    return StartComputeAutoArteryVein(startParams);
                case 3:
                    return StartQuickComputeArbitraryCurve(startParams);
                case 4:
                case 5:
                    return StartQuickComputeArteryVeinCurve(startParams);
                case 6:
                    return StartMapsComputation(startParams);
                case 7:
                    return StartRegistrationRun();
                case 8:
                    return StartCurveComputation(startParams);
                case 9:
                    return StartSaveToDicom(startParams);
                default:
                    return false;
            }
        }

        public override void OnTermination()
        {
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        protected virtual unsafe void UpdateArteryVeinLocation(ArteryVeinLocations* iLocations)
        {
            var locations = new List<Vector3>();
            // Reads two points, each made of three consecutive 4-byte floats, at offsets 24 to 32
            // and 68 to 76. The list is published with the artery point at index 0 and the vein
            // point at index 1.
            Vector3 arteryLocation = new Vector3(*(float*)((IntPtr)iLocations + 24), *(float*)((IntPtr)iLocations + 28), *(float*)((IntPtr)iLocations + 32));
            locations.Add(arteryLocation);
            Vector3 veinLocation = new Vector3(*(float*)((IntPtr)iLocations + 68), *(float*)((IntPtr)iLocations + 72), *(float*)((IntPtr)iLocations + 76));
            locations.Add(veinLocation);
            OnStatusUpdate(locations);
        }

        protected virtual void UpdateTmaxHypoPerfusionRatio(float ratio)
        {
            OnStatusUpdate(ratio);
        }

        protected virtual void UpdateBFTMaxMismatch(float bfVolume, float tmaxVolume, float difference, float ratio)
        {
            // Receivers read the values by position: 0 is bfVolume, 1 is tmaxVolume, 2 is
            // difference and 3 is ratio. The list always holds exactly four entries.
            var values = new List<float>();
            values.Add(bfVolume);
            values.Add(tmaxVolume);
            values.Add(difference);
            values.Add(ratio);
            OnStatusUpdate(values);
        }
    }  // class TdaPluginContext
}

public class TextLabel
{
    /// <summary>
    /// Copies every field. The Label string reference is shared, which is harmless because strings
    /// are immutable, and a null argument throws NullReferenceException.
    /// </summary>
    public TextLabel(TextLabel textLabel)
    {
        this.Label = textLabel.Label;
        this.X = textLabel.X;
        this.Y = textLabel.Y;
        this.Z = textLabel.Z;
        this.Width = textLabel.Width;
        this.Height = textLabel.Height;
    }

    public TextLabel()
    {
        // Label starts empty rather than null, so callers can use it without a null check.
        this.Label = "";
        this.Z = 0;
        this.Y = 0;
        this.X = 0;
        this.Height = 0;
        this.Width = 0;
    }

    public string Label;
    public float X;
    public float Y;
    public float Z;
    public uint Width;
    public uint Height;
}

public class Point2D
{
    /// <summary>
    /// This is a field-by-field copy, and a null argument throws NullReferenceException.
    /// </summary>
    public Point2D(Point2D point)
    {
        this.X = point.X;
        this.Y = point.Y;
    }

    public Point2D()
    {
        this.X = 0;
        this.Y = 0;
    }

    public float X;
    public float Y;
}

public class NamedSeries
{
    public string Name = "";
    public List<float> Values = new List<float>();
    public int Channel = 0;
}

public class TdaStartParams
{
    /// <summary>
    /// FrameTimestamps, TextLabels and ReferenceCurve start as empty lists. SampleValues,
    /// NamedSeriesList, ContourPolygons and CurvePoints start null and must be assigned or
    /// null-checked before use.
    /// </summary>
    public List<long> FrameTimestamps = new List<long>();
    public List<short> SampleValues;
    /// <summary>
    /// This value selects the branch in TdaPluginContext.Start, where 0, 1 and 3 to 9 are handled
    /// and the default 0 runs StartComputeAuto.
    /// </summary>
    public int ComputationMode = 0;
    public int StartIndex;
    public int SmoothingWindow = 2;
    public float DelayTime = 0;
    public float ArrivalTime = 0;
    public float PeakThreshold = 0;
    public float MinimumFlow = 0;
    public float MaximumFlow = 0;
    public uint RoiWidth = 0;
    public uint RoiHeight = 0;
    public uint RoiDepth = 0;
    public float ScaleX = 0;
    public float ScaleY = 0;
    public uint MatrixWidth = 0;
    public uint MatrixHeight = 0;
    public uint MatrixDepth = 0;
    public float ContrastThreshold = 0;
    public float NoiseLevel = 0;
    public float ReferenceDensity;
    public uint SliceStart = 0;
    public uint SliceEnd = 0;
    public string ProfileName;
    public List<TextLabel> TextLabels = new List<TextLabel>();
    public List<NamedSeries> NamedSeriesList;
    public float ArteryThreshold = 0;
    public float VeinThreshold = 0;
    public float TimeWindow = 0;
    public float FilterRadius = 0;
    public float EdgeOffset = 0;
    public float MinimumCurveLength = 0;
    /// <summary>
    /// The option switches are bytes rather than bool, each defaulting to 1 or 0 as written.
    /// </summary>
    public byte UseAutoThreshold = 1;
    public float ContrastWindowStart = 25f;
    public float ContrastWindowEnd = 120f;
    public byte UseRegistration = 0;
    public float RegistrationStep = 2f;
    public float RegistrationRange = 8f;
    public byte UseMotionCorrection = 1;
    public float CorrectionScale = 1f;
    public float CorrectionRange = 8f;
    public byte UseSmoothing = 1;
    public float SmoothingRadius = 10f;
    public float ArrivalWindowStart = 25f;
    public byte DelayCorrectionEnabled = 0;
    public float DelayStep = 2f;
    public float DelayRange = 8f;
    public byte UseSegmentation = 1;
    public float SegmentationRange = 8f;
    public float SegmentationTimeout = 300f;
    public float SegmentationLowerBound;
    public float SegmentationUpperBound;
    public byte UseBoundaryFilter = 1;
    public float BoundaryMinimum = 0;
    public float BoundaryMaximum = 10f;
    public byte UseSeedFill = 0;
    public float SeedMinimum = 0;
    public float SeedStep = 2f;
    public byte UseMaskSmoothing = 0;
    public float MaskScale = 1f;
    public float MaskTimeout = 300f;
    public byte UseMaskFill = 1;
    public byte ExportMaps = 0;
    public byte ExportCurves = 0;
    public byte ExportDicom = 0;
    public byte ExportOverlays = 0;
    public int OutputWidth;
    public int OutputLevels = 4;
    public List<float> ReferenceCurve = new List<float>();
    /// <summary>
    /// The indices start at -1, which is never a valid list index, and the scores at -1f. This lets
    /// unset values differ from the first element or a zero score.
    /// </summary>
    public int ArteryIndex = -1;
    public int VeinIndex = -1;
    public float ArteryScore = -1f;
    public float VeinScore = -1f;
    public List<List<List<System.Drawing.Point>>> ContourPolygons;
    public List<List<Vector2>> CurvePoints;
}

public class CurveResult
{
    public string Label = "";
    public List<float> ArteryCurve = new List<float>();
    public List<float> VeinCurve = new List<float>();
    public List<float> TissueCurve = new List<float>();
    public List<float> FitCurve = new List<float>();
    public List<float> ResidueCurve = new List<float>();
    public List<float> ConfidenceCurve = new List<float>();
    public float Score = 0;
    public uint Width = 0;
    public uint Height = 0;
    public uint Depth = 0;
}

public class CurveSeries
{
    public string Label = "";
    public float StartTime = 0;
    public float EndTime = 0;
    public int FrameCount = 0;
    public List<short> RawValues = new List<short>();
    public List<short> SmoothedValues = new List<short>();
}

public class ThresholdSettings
{
    public string Label = "";
    public float Threshold = 2f;
    public float Offset = 0;
}

public class LabelValues
{
    /// <summary>
    /// Label and Values have no initialiser, so both start null, unlike the other holders here
    /// whose strings and lists start empty.
    /// </summary>
    public string Label;
    public List<float> Values;
}

public class ViewSettings
{
    public string Label = "";
    public float MinValue = 0;
    public float MaxValue = 0;
    public float Center = 0;
    public uint HorizontalScale = 1;
    public uint VerticalScale = 1;
}

public class TdaDisplayOptions
{
    public int Row = 0;
    public int Column = 0;
    public int Page = 0;
    public int Scale = 1;
    public bool IsVisible;
    public List<TextLabel> Labels = new List<TextLabel>();
    public List<NamedSeries> NamedSeries = new List<NamedSeries>();
    public List<Point2D> Points = new List<Point2D>();
    /// <summary>
    /// Values and SecondaryValues start null, while Labels, NamedSeries and Points start as empty
    /// lists.
    /// </summary>
    public List<float> Values;
    public List<float> SecondaryValues;
}
