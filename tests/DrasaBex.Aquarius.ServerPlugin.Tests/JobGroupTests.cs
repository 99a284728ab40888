/*
 * Starts one context of each plugin group against a fresh Host. Each test checks the status
 * sequence, the result objects delivered between the progress reports and Finished, and the mask
 * ids the context passes to OnCreateMasks. Several tests start the same context more than once,
 * with different modes or rows. These check that a second run completes, and that some inputs make
 * Start return false or report nothing at all.
 */
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Core.Math.Trees;
using DrasaBex.Aquarius.ServerPlugin;
using Xunit;
using PluginContext = DrasaBex.Aquarius.Core.Contexts.PluginContext;

/// <summary>
///   Jobs 6.1-6.14: each group's context started as its file shows, through the engine stand-in.
/// </summary>
public class JobGroupTests
{
    /// <summary>
    /// The five progress reports every successful run here is expected to emit before its results
    /// and Finished.
    /// </summary>
    private const string Run = "Started 0, Started 25, Started 50, Started 75, Started 100";

    /// <summary>
    ///   Groups whose contexts have no Start of their own: started through the base.
    /// </summary>
    [Theory]
    [InlineData("labels")]
    [InlineData("registration")]
    [InlineData("flat-view")]
    [InlineData("volume-operation")]
    [InlineData("wall-analysis")]
    [InlineData("sdk")]
    public void BaseStartedGroupRunsToFinished(string group)
    {
        var host = new Host();
        var volumes = new[] { host.Volume };
        // Factories rather than instances, so only the context under test is built; each captures
        // this test's host and volumes array.
        var contexts = new Dictionary<string, Func<PluginContext>>
        {
            { "labels", () => new ExtractVertebraLabelsPluginContext(host.Volume, host.Plugin()) },
            { "registration", () => new RegistrationPluginContext(volumes, host.Plugin()) },
            { "flat-view", () => new ColonFlatViewPluginContext(volumes, host.Plugin()) },
            { "volume-operation", () => new VolumeOperationPluginContext(host.Volume, host.Plugin()) },
            { "wall-analysis", () => new WallAnalysisPluginContext(host.Volume, host.Plugin()) },
            { "sdk", () => new AqPluginSdkPluginContext(volumes, host.Plugin()) },
        };
        var context = host.Watch(contexts[group]());

        Assert.True(context.Start());

        Assert.Equal(Run + ", Finished 0", Host.Statuses(host.UntilEnd()));
    }

    [Fact]
    public void CenterLineTreesComeWithFinished()
    {
        var host = new Host();
        var context = host.Watch(new TwoPointBodyCenterLinePluginContext(host.Volume, host.Plugin()));

        Assert.True(context.Start());

        var updates = host.UntilEnd();
        // The tree result arrives after the last Started report and before Finished.
        Assert.Equal(Run + ", TreeCollection, Finished 0", Host.Statuses(updates));
        var trees = Host.Last<TreeCollection>(updates).Trees;
        // The tree lengths 16 and 32 equal the depth and height of the 64x32x16 volume.
        Assert.Equal(new[] { 16, 32 }, trees.ConvertAll(t => t.Length));
        Assert.Equal(new Vector3(32, 16, 15), trees[0].Points[15]);
        Assert.Equal(1, trees[1].ParentId);
    }

    [Fact]
    public void TvaReportsLabelsWallsAndPolarMaps()
    {
        var host = new Host();
        var context = host.Watch(new TVAPluginContext(new[] { host.Volume }, host.Plugin()));

        Assert.True(context.Start());

        var updates = host.UntilEnd();
        Assert.Equal(Run + ", List`1, List`1, List`1, List`1, List`1, List`1, List`1, List`1, List`1, Finished 0", Host.Statuses(updates));
        // Indices 0 to 4 are the Started reports, so the nine lists occupy indices 5 to 13; labels
        // are at 5, the epicardial and endocardial walls at 7 and 8, and wall thickness at 10.
        var labels = (List<List<AnatomyLabel>>)updates[5];
        Assert.Equal("LeftVentricle", labels[0][0].Name);
        Assert.Equal(11, labels[1][1].Id);
        var epicardium = (List<WallComplex>)updates[7];
        var endocardium = (List<WallComplex>)updates[8];
        Assert.True(epicardium[0].IsEpicardial);
        Assert.False(endocardium[0].IsEpicardial);
        Assert.Equal(new Vector3(40, 16, 8), epicardium[0].Points[0]);
        var thickness = ((List<WallComplex>)updates[10])[0];
        Assert.Equal(WallComplex.PolarMapDataType.WallThickness, thickness.DataType);
        Assert.Equal(17, thickness.Values.Count);
        // The expected value is 8 - 16/3 ≈ 2.6667, compared to 4 decimal places.
        Assert.Equal(8f - 16f / 3f, thickness.Values[0], 4);
    }

    /// <summary>
    /// The returned list fills whenever the context hands mask ids to OnCreateMasks, so it must be
    /// hooked before Start.
    /// </summary>
    private static List<int> CreatedMasks(DrasaBex.Aquarius.ServerPlugin.PluginContext context)
    {
        var masks = new List<int>();
        context.OnCreateMasks = ids => masks.AddRange(ids);
        return masks;
    }

    [Fact]
    public void BoneRemovalMakesTheBoneMask()
    {
        var host = new Host();
        var context = host.Watch(new BoneRemovalPluginContext(host.Volume, host.Plugin()));
        var masks = CreatedMasks(context);

        Assert.True(context.Start("Pelvis", 5, 1, new List<AnatomyLabel> { new AnatomyLabel(3, "Spine") }));

        Assert.Equal(Run + ", Finished 0", Host.Statuses(host.UntilEnd()));
        // The single created mask id is 6, one more than the 5 passed to Start.
        Assert.Equal(new[] { 6 }, masks);
    }

    [Fact]
    public void DualEnergyMonoImageAndBlend()
    {
        var host = new Host();
        var context = host.Watch(new DualEnergyBoneRemovalPluginContext(new[] { host.Volume, host.Volume }, host.Plugin()));
        var masks = CreatedMasks(context);
        var remove = DualEnergyBoneRemovalPluginContext.ProcessingType.RemoveBones;

        Assert.True(context.Start(remove, 7, DualEnergyBoneRemovalPluginContext.MonoImageMaxkeV));
        Assert.Equal(Run + ", Finished 0", Host.Statuses(host.UntilEnd()));
        // As with bone removal, the created mask id is one more than the 7 passed in.
        Assert.Equal(new[] { 8 }, masks);

        // blend mode: keV -1 with the ratio
        Assert.True(context.Start(remove, 7, 0.3f));
        Assert.Equal(Run + ", Finished 0", Host.Statuses(host.UntilEnd()));
    }

    [Fact]
    public void LungSegmentationMakesItsMasks()
    {
        var host = new Host();
        var context = host.Watch(new LungSegmentationPluginContext(host.Volume, host.Plugin()));
        var masks = CreatedMasks(context);

        Assert.True(context.Start(1, 2, 3, 4, LungSegmentationPluginContext.ModeType.AccurateLungTracheaSegmentation, true));

        Assert.Equal(Run + ", Finished 0", Host.Statuses(host.UntilEnd()));
        // The four created ids are the four ids passed to Start, in the same order.
        Assert.Equal(new[] { 1, 2, 3, 4 }, masks);
    }

    [Fact]
    public void RegionGrowingRendersUntilPaused()
    {
        var host = new Host();
        var context = new DynamicRegionGrowingPluginContext(new[] { host.Volume }, host.Plugin());
        var grown = new List<int>();
        // The handler is attached before Watch and pauses the context once a growth result reports
        // two iterations, so exactly two voxel counts are expected.
        context.StatusUpdated += (sender, status) =>
        {
            var growth = status as DynamicRegionGrowingPluginContext.GrowthResult;
            if (growth == null)
                return;
            grown.Add(growth.VoxelCount);
            if (growth.Iterations == 2)
                context.Pause();
        };
        host.Watch(context);

        context.Start(1, 2, 0, 32, 16, 8, 0, 0, 0, 63, 31, 15, -100, 300, 1, 0, 10f, 2.5f, 1, false, false, false);

        var updates = host.UntilEnd();
        // Even when paused, the run is expected to close with Finished; the result of Start itself
        // is not checked.
        Assert.Equal(ProgressReport.Status.Finished, ((ProgressReport)updates[updates.Count - 1]).GetStatus());
        Assert.Equal(new[] { 65, 523 }, grown);
    }

    private static TdaStartParams TdaParams(int mode)
    {
        // Five frames with timestamps 0, 1000, 2000, 3000 and 4000, over slices 4 to 11.
        var parameters = new TdaStartParams { ComputationMode = mode, MatrixWidth = 64, MatrixHeight = 32, MatrixDepth = 16, SliceStart = 4, SliceEnd = 11 };
        for (var frame = 0; frame < 5; frame++)
            parameters.FrameTimestamps.Add(frame * 1000);
        return parameters;
    }

    [Fact]
    public void TdaModes()
    {
        var host = new Host();
        var context = host.Watch(new TdaPluginContext(new[] { host.Volume }, host.Plugin()));

        Assert.True(context.Start(TdaParams(1), false));
        var locations = Host.Last<List<Vector3>>(host.UntilEnd());
        // The z values of the two locations equal SliceStart and SliceEnd, 4 and 11.
        Assert.Equal(new[] { new Vector3(16, 16, 4), new Vector3(48, 16, 11) }, locations);

        Assert.True(context.Start(TdaParams(6), false));
        var maps = host.UntilEnd();
        // Last<float> finds the boxed float among the updates, and the list check follows
        // separately.
        Assert.Equal(0.5f, Host.Last<float>(maps));
        var mismatch = Host.Last<List<float>>(maps);
        var expected = new[] { 16.384, 13.1072, 3.2768, 1.25 };
        Assert.Equal(4, mismatch.Count);
        for (var index = 0; index < 4; index++)
            Assert.Equal(expected[index], mismatch[index], 3);

        // mode 2 has no computation: nothing starts
        Assert.False(context.Start(TdaParams(2), false));
        Assert.Empty(host.Pending());
    }

    [Fact]
    public void Perfusion4DRows()
    {
        var host = new Host();
        var context = host.Watch(new Perfusion4DPluginContext(new[] { host.Volume }, host.Plugin()));

        Assert.True(context.Start(new TdaDisplayOptions { Row = 3, Scale = 2, Values = new List<float> { 1, 3, 5 } }));
        // With row 3, each value is multiplied by Scale: {1, 3, 5} times 2 gives {2, 4, 6}.
        Assert.Equal(new[] { 2f, 4f, 6f }, Host.Last<List<float>>(host.UntilEnd()));

        Assert.True(context.Start(new TdaDisplayOptions { Row = 7 }));
        // Row 7 runs through progress to Finished with no result object in between.
        Assert.Equal(Run + ", Finished 0", Host.Statuses(host.UntilEnd()));

        // Row 2 makes Start return false, with no update at all.
        Assert.False(context.Start(new TdaDisplayOptions { Row = 2 }));
        Assert.Empty(host.Pending());
    }

    [Fact]
    public void MR4DFlowModes()
    {
        var host = new Host();
        var context = host.Watch(new MR4DFlowPluginContext(new[] { host.Volume }, host.Plugin()));
        var parameters = new MR4DFlowPluginContext.FiberTrackingParams { Mode = MR4DFlowPluginContext.FiberTrackingParams.AnalysisMode.kWssComputation, StepSize = 0.5f, MinLength = 1, MaxLength = 10 };

        Assert.True(context.Start(parameters));
        Assert.Equal(Run + ", Finished 0", Host.Statuses(host.UntilEnd()));

        // a mode none of the four branches takes starts nothing
        parameters.Mode = (MR4DFlowPluginContext.FiberTrackingParams.AnalysisMode)7;
        // Start still returns true for the unknown mode, yet no update arrives within Pending's
        // wait.
        Assert.True(context.Start(parameters));
        Assert.Empty(host.Pending());
    }
}
