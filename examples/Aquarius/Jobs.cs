/*
 * Maps each job name to a pair: a factory that builds a plugin context from a volume and plugin
 * info, and a start function that launches that context with fixed example arguments. TryCreate
 * looks the name up, builds a new context and hands back the start function without calling it, so
 * the caller must call start(context) itself. Names lists the keys that TryCreate accepts.
 */
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.ServerPlugin;
using PluginContext = DrasaBex.Aquarius.Core.Contexts.PluginContext;

/// <summary>
///   The jobs the example runs: the context it creates and how it starts it.
/// </summary>
internal static class Jobs
{
    /// <summary>
    /// Factory signature shared by every entry. Jobs with several inputs wrap the one volume in an
    /// array, as dual energy and registration do, which pass it twice.
    /// </summary>
    private delegate PluginContext Create(VolumeContext volume, PluginInfo plugin);

    /// <summary>
    /// Keys are matched exactly and case-sensitively. Each start lambda casts its context to the
    /// type that the factory in the same entry builds, so the two must stay paired; a context from
    /// another entry would fail the cast. The region-growing start ignores what its Start returns
    /// and reports true.
    /// </summary>
    private static readonly Dictionary<string, Tuple<Create, Func<PluginContext, bool>>> table =
        new Dictionary<string, Tuple<Create, Func<PluginContext, bool>>>
        {
            // 6.1 vessel / centre-line extraction
            { "aorta", Job((v, p) => new ExtractAortaPluginContext(v, p), c => c.Start()) },
            { "two-point-centerline", Job((v, p) => new TwoPointBodyCenterLinePluginContext(v, p), c => c.Start()) },
            // 6.2 bone / table removal
            { "bone-removal", Job((v, p) => new BoneRemovalPluginContext(v, p), c => ((BoneRemovalPluginContext)c).Start("Pelvis", 5, 1, new List<AnatomyLabel> { new AnatomyLabel(3, "Spine") })) },
            { "table-remove", Job((v, p) => new TableRemovePluginContext(v, p), c => c.Start()) },
            // 6.3 dual energy
            { "dual-energy", Job((v, p) => new DualEnergyBoneRemovalPluginContext(new[] { v, v }, p), c => ((DualEnergyBoneRemovalPluginContext)c).Start(DualEnergyBoneRemovalPluginContext.ProcessingType.RemoveBones, 7, 70)) },
            // 6.4 segmentation and mask tools
            { "lung", Job((v, p) => new LungSegmentationPluginContext(v, p), c => ((LungSegmentationPluginContext)c).Start(1, 2, 3, 4, LungSegmentationPluginContext.ModeType.AccurateLungTracheaSegmentation, true)) },
            { "liver", Job((v, p) => new LiverSegmentationPluginContext(v, p), c => ((LiverSegmentationPluginContext)c).Start(6, false)) },
            { "stool", Job((v, p) => new StoolSubtractionPluginContext(v, p), c => ((StoolSubtractionPluginContext)c).Start(StoolSubtractionPluginContext.ProcessingType.SegmentStool, StoolSubtractionPluginContext.StoolPresent.ColonMaskIsAirAndStool, 8)) },
            { "bounding-box", Job((v, p) => new ObjectBoundingBoxPluginContext(v, p), c => ((ObjectBoundingBoxPluginContext)c).Start(12)) },
            // 6.5 region growing
            { "region-growing", Job((v, p) => new DynamicRegionGrowingPluginContext(new[] { v }, p), c => { ((DynamicRegionGrowingPluginContext)c).Start(1, 2, 0, 128, 128, 60, 0, 0, 0, 255, 255, 119, -100, 300, 1, 0, 10f, 2.5f, 1, false, false, false); return true; }) },
            // 6.6 labelling
            { "vertebra-labels", Job((v, p) => new ExtractVertebraLabelsPluginContext(v, p), c => c.Start()) },
            // 6.7 cardiac
            { "tva", Job((v, p) => new TVAPluginContext(new[] { v }, p), c => c.Start()) },
            { "cardiac-tda", Job((v, p) => new CardiacTDAPluginContext(new[] { v }, p), c => c.Start()) },
            // 6.8 perfusion / TDA
            { "tda", Job((v, p) => new TdaPluginContext(new[] { v }, p), c => ((TdaPluginContext)c).Start(TdaParams(1), false)) },
            { "tda-maps", Job((v, p) => new TdaPluginContext(new[] { v }, p), c => ((TdaPluginContext)c).Start(TdaParams(6), false)) },
            { "perfusion-4d", Job((v, p) => new Perfusion4DPluginContext(new[] { v }, p), c => ((Perfusion4DPluginContext)c).Start(new TdaDisplayOptions { Row = 3, Scale = 2, Values = new List<float> { 1, 3, 5, 7 } })) },
            // 6.9 MR 4D flow
            { "mr-4d-flow", Job((v, p) => new MR4DFlowPluginContext(new[] { v }, p), c => ((MR4DFlowPluginContext)c).Start(new MR4DFlowPluginContext.FiberTrackingParams { Mode = MR4DFlowPluginContext.FiberTrackingParams.AnalysisMode.kPathlineComputation, StepSize = 0.5f, MinLength = 1, MaxLength = 10 })) },
            // 6.10 registration / fusion
            { "registration", Job((v, p) => new RegistrationPluginContext(new[] { v, v }, p), c => c.Start()) },
            // 6.11 colon flat view
            { "colon-flat-view", Job((v, p) => new ColonFlatViewPluginContext(new[] { v }, p), c => c.Start()) },
            // 6.12 volume operation / upload
            { "volume-operation", Job((v, p) => new VolumeOperationPluginContext(v, p), c => c.Start()) },
            // 6.13 wall analysis / stent
            { "wall-analysis", Job((v, p) => new WallAnalysisPluginContext(v, p), c => c.Start()) },
            // 6.14 SDK template
            { "sdk", Job((v, p) => new AqPluginSdkPluginContext(new[] { v }, p), c => c.Start()) },
        };

    /// <summary>
    /// Builds a new parameter object on each call, so the tda entry (mode 1) and the tda-maps entry
    /// (mode 6) share no state. Slices 40 to 79 cover 40 slices of the 120-deep matrix.
    /// </summary>
    private static TdaStartParams TdaParams(int mode)
    {
        var parameters = new TdaStartParams { ComputationMode = mode, MatrixWidth = 256, MatrixHeight = 256, MatrixDepth = 120, SliceStart = 40, SliceEnd = 79 };
        // Twenty timestamps, 1500 apart: frame 0 gets 0 and frame 19 gets 28500.
        for (var frame = 0; frame < 20; frame++)
            parameters.FrameTimestamps.Add(frame * 1500);
        return parameters;
    }

    public static IEnumerable<string> Names
    {
        get { return table.Keys; }
    }

    /// <summary>
    /// Lets the table entries pass bare lambdas and have them typed as Create and Func without
    /// spelling out the tuple type.
    /// </summary>
    private static Tuple<Create, Func<PluginContext, bool>> Job(Create create, Func<PluginContext, bool> start)
    {
        return Tuple.Create(create, start);
    }

    /// <summary>
    /// For an unknown name, returns false with both outputs null. A null name throws, from the
    /// dictionary lookup.
    /// </summary>
    public static bool TryCreate(string name, VolumeContext volume, PluginInfo plugin, out PluginContext context, out Func<PluginContext, bool> start)
    {
        Tuple<Create, Func<PluginContext, bool>> job;
        context = null;
        start = null;
        if (!table.TryGetValue(name, out job))
            return false;
        // Builds the context before start is assigned, so an exception from the constructor leaves
        // start null.
        context = job.Item1(volume, plugin);
        start = job.Item2;
        return true;
    }
}
