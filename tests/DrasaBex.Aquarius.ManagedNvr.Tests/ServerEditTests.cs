/*
 * Exercises VLIContext's editing and view-state calls against the shared server fixture. Each test
 * logs in, works on the sample CT series (and the knee series), and releases the context at the
 * end. LoadBall loads the CT and applies a threshold, and the ball counts below assume the
 * threshold selects the voxels above 0. Segment loads one label into mask 1 and turns its volume
 * back into a voxel count. Success is returned as 0; failures come back as ErrorCode values or
 * null volumes, and the tests check those alongside the numbers.
 */
using DrasaBex.Aquarius.ManagedNvr;
using Xunit;

// Jobs 10.4-10.7 beyond loading and rendering: mask objects and segmentation on real voxels,
// subtraction and saving, the view state a login keeps, through VLIContext and the server stand-in.
[Collection("server")]
public class ServerEditTests
{
    /// <summary>
    /// One voxel is 0.8 · 0.8 · 5 = 3.2, so a mask volume divided by this gives a voxel count.
    /// </summary>
    private const float VoxelVolume = 0.8f * 0.8f * 5f;
    /// <summary>
    /// The slice counts add up: 2 · (112 + 276 + 392 + 448) = 2456.
    /// </summary>
    private const int Ball = 2456;   // voxels above 0 in the sample CT; its slices 0..7 hold 112, 276, 392, 448, 448, 392, 276, 112
    private readonly ServerFixture server;

    public ServerEditTests(ServerFixture server)
    {
        this.server = server;
    }

    private static VolumeImage LoadBall(VLIContext context)
    {
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        context.ApplyThresholdFromVoxelData(volume, 1, VLIContext.VLIThresholdOperation.kVLIGreaterThan, 0, 0, 0, -1, 1, 1, 0);
        return volume;
    }

    [Fact]
    public void MaskObjects_LoadFromLabelsFlagsUuidsAndCopies()
    {
        VLIContext context = server.Login();
        VolumeImage volume = LoadBall(context);
        VolumeImage labels = context.SegmentVolume(volume, 1, 1);
        // Loading label 1 into mask 5 gives the whole ball.
        Assert.Equal(0, context.LoadMaskObject(labels, 5, 1));
        Assert.Equal(Ball * VoxelVolume, context.GetMaskVolume(labels, 5), 1);
        // The first array lists masks and the second lists labels. Label 0 goes to mask 6, giving
        // 8192 − 2456 = 5736 voxels.
        Assert.Equal(0, context.LoadMaskObjects(labels, new[] { 6, 7 }, new[] { 0, 1 }, 2));
        Assert.Equal((32 * 32 * 8 - Ball) * VoxelVolume, context.GetMaskVolume(labels, 6), 1);
        // Appending label 1 to mask 6 fills it to the whole 32 · 32 · 8 volume.
        Assert.Equal(0, context.LoadMaskObjectsAppending(labels, new[] { 6 }, new[] { 1 }, 1));
        Assert.Equal(32 * 32 * 8 * VoxelVolume, context.GetMaskVolume(labels, 6), 1);

        string uuid = context.GetMaskObjectUUID(labels, 5);
        Assert.NotNull(uuid);
        Assert.Null(context.GetMaskObjectUUID(labels, 9));
        // A copy with the last flag false keeps the source uuid; with the flag true, the copy gets
        // a new uuid.
        context.MaskObjectOperation(labels, (int)VLIMaskOperation.kVLIMaskCopy, 5, 8, 0, false, false);
        Assert.Equal(uuid, context.GetMaskObjectUUID(labels, 8));
        context.MaskObjectOperation(labels, (int)VLIMaskOperation.kVLIMaskCopy, 5, 9, 0, false, true);
        Assert.NotEqual(uuid, context.GetMaskObjectUUID(labels, 9));

        Assert.Equal(0, context.SetMaskFlagNonClearable(labels, new[] { 5 }, 1, true));
        // While the mask is flagged non-clearable, clearing it returns a permission error.
        // Clearing succeeds once ClearAllMaskFlags has run.
        Assert.Equal((int)ErrorCode.kVLIErrPermission, context.ClearMaskObject(labels, 5, 0));
        Assert.Equal(0, context.SetMaskFlagNonReversable(labels, new[] { 5 }, 1, true));
        Assert.Equal((int)ErrorCode.kVLIErrPermission, context.ReverseMaskObject(labels, 5, 0));
        Assert.Equal(0, context.ClearAllMaskFlags(labels));
        Assert.Equal(0, context.ClearMaskObject(labels, 5, 0));
        Assert.Equal(0f, context.GetMaskVolume(labels, 5));
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.SetMaskFlags(labels, new[] { 42 }, 1, 1));

        // The ball moved one slice up: its top slice leaves the volume.
        Assert.Equal(0, context.CopyMaskObject(volume, 1, labels, 10, new Point3D(0, 0, 1), 0));
        // Moving one slice up pushes the top slice's 112 voxels out of the volume.
        Assert.Equal((Ball - 112) * VoxelVolume, context.GetMaskVolume(labels, 10), 1);
        context.Release();
    }

    private static float Segment(VLIContext context, VolumeImage labels, int number)
    {
        Assert.Equal(0, context.LoadMaskObject(labels, 1, number));
        return context.GetMaskVolume(labels, 1) / VoxelVolume;
    }

    [Fact]
    public void Segmentation_PartsDilateErodeAndDisjoin()
    {
        VLIContext context = server.Login();
        VolumeImage volume = LoadBall(context);
        // With 0 as the last argument, label 1 is expected to hold the 5736 voxels outside the
        // ball; label number 99 gives null.
        Assert.Equal(32 * 32 * 8 - Ball, Segment(context, context.SegmentVolume(volume, 1, 0), 1), 1);
        Assert.Null(context.SegmentVolume(volume, 99, 1));

        VolumeImage labels = context.SegmentVolume(volume, 1, 1);
        // A dilation of 0 leaves the count at 2456; 0.8 grows it; an erosion of 0.8 shrinks it; a
        // negative erosion gives null.
        Assert.Equal(Ball, Segment(context, context.Dilate(labels, 0, 1), 1), 1);
        Assert.True(Segment(context, context.Dilate(labels, 0.8, 1), 1) > Ball);
        Assert.True(Segment(context, context.Erode(labels, 0.8, 1), 1) < Ball);
        Assert.Null(context.Erode(labels, -1, 1));

        // Cut at slice 4 by a triangle across the whole slice: the seed's part is slices 0..3.
        VertexTriple cut = new VertexTriple { First = new Point3D(-1, -1, 4), Second = new Point3D(64, -1, 4), Third = new Point3D(-1, 64, 4) };
        // The seed at slice 1 lies below the cut, so its part is 112 + 276 + 392 + 448 = 1228
        // voxels.
        VolumeImage part = context.Disjoin(volume, new[] { cut }, 1, new Point3D(15, 15, 1), 1);
        Assert.Equal(112 + 276 + 392 + 448, Segment(context, part, 1), 1);
        // A seed at (0, 0, 0) gives null instead of a part.
        Assert.Null(context.Disjoin(volume, new[] { cut }, 1, new Point3D(0, 0, 0), 1));

        using (VolumeLayer slice = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 3))
        {
            BoundingBox slab = context.GetVoxelStat(volume, slice, new[] { new Interval(0, 0), new Interval(1, 1) }, 1, 1, 0);
            Assert.Equal(3 * 4, slab.PointCount);
        }
        context.Release();
    }

    [Fact]
    public void Volumes_SubtractAndSave()
    {
        VLIContext context = server.Login();
        VolumeImage ct = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        using (VolumeLayer slice2 = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 2))
        using (VolumeLayer slice3 = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 3))
        using (VolumeLayer first = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 0))
        {
            // Slice 3 minus slice 2 gives a one-slice volume. At (15, 15), 980 − 998 = −18, which
            // the Clamp option turns into 0.
            VolumeImage difference = context.Subtract(ct, slice3, ct, slice2, 0);
            Assert.Equal(1, difference.GetDepth());
            Assert.Equal(980 - 998, context.GetVoxelValue(difference, first, 15, 15));
            VolumeImage clamped = context.Subtract(ct, slice3, ct, slice2, VLIContext._subtractionOption.Clamp);
            Assert.Equal(0, context.GetVoxelValue(clamped, first, 15, 15));

            const string KneeStudy = "1.2.826.0.1.3680043.10.1.2.2";
            VolumeImage knee = context.LoadSeries("1.2.826.0.1.3680043.10.1.3.2", KneeStudy);
            // Subtracting across two different series gives null.
            Assert.Null(context.Subtract(ct, slice2, knee, first, 0));
            // The knee study's series count is taken before saving. The saved volume appears at
            // index before, and it is reloaded there and compared voxel for voxel.
            uint before = context.GetListOfSeries(KneeStudy).GetDataSize();
            CameraSettings saved = new CameraSettings();
            Assert.Equal(0, context.SaveVolume(knee, new ColorMap(), ref saved));
            StudyRecord series = context.GetListOfSeries(KneeStudy);
            Assert.Equal(before + 1, series.GetDataSize());
            VolumeImage reloaded = context.LoadSeries(series[(int)before].GetSeriesUidText(), KneeStudy);
            Assert.Equal(context.GetVoxelValue(knee, first, 9, 8), context.GetVoxelValue(reloaded, first, 9, 8));
            // A volume made by CreateVolume is rejected by SaveVolume with a parameter error.
            Assert.Equal((int)ErrorCode.kVLIErrParameter, context.SaveVolume(context.CreateVolume(knee), new ColorMap(), ref saved));
        }
        context.Release();
    }

    [Fact]
    public void ViewState_IsKeptAndReadBack()
    {
        VLIContext context = server.Login();
        // A window width of 0 and a zoom of 0 are rejected; precision starts at 8.
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.SetWindowLevel(0, 40));
        Assert.Equal(0, context.SetWindowLevel(400, 40));
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.SetZoom(0));
        Assert.Equal(0, context.SetZoom(2.0));
        Assert.Equal(8, context.GetPrecision());
        Assert.Equal(0, context.SetPrecision(12));
        Assert.Equal(12, context.GetPrecision());
        Assert.Equal(0, context.SetBlendMode(VLIContext.VLIBlendMode.kVLIBlendFTB));
        Assert.Equal(VLIContext.VLIBlendMode.kVLIBlendFTB, context.GetBlendMode());
        Assert.Equal(0, context.SetImageFilter(VLIContext._filterType.kVLIFilterGaussian, 3));
        Assert.Equal((int)VLIContext._filterType.kVLIFilterGaussian, context.GetImageFilter());

        RenderOptions option = new RenderOptions();
        // Before any option is set, reading options returns kVLIErrEmpty. Afterwards it returns
        // the stored sample count.
        Assert.Equal((int)ErrorCode.kVLIErrEmpty, context.GetImageOption(ref option));
        option.SetSampleCount(4);
        Assert.Equal(0, context.SetImageOption(option));
        RenderOptions kept = null;
        Assert.Equal(0, context.GetImageOption(ref kept));
        Assert.Equal(4, kept.GetSampleCount());

        CurveModel first = new CurveModel(0, 0, 1, -4, 10, 0);
        // Cut planes get positive ids, and adding the same object twice is rejected. Once the
        // plane is removed by object, both updating it and looking it up by id fail.
        int id = context.AddCutPlane(first);
        Assert.True(id > 0);
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.AddCutPlane(first));
        Assert.True(context.AddCutPlane(new CurveModel()) > 0);
        Assert.Equal(2, context.GetCutPlaneCount());
        CurveModel found = null;
        Assert.Equal(0, context.GetCutPlane(id, ref found));
        Assert.Equal(0, context.RemoveCutPlane(first));
        Assert.Equal(1, context.GetCutPlaneCount());
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.UpdateCutPlane(first));
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.GetCutPlane(id, ref found));

        FeatureTable table = new FeatureTable(), copy = new FeatureTable();
        // The table takes 256 mixed entries and rejects index 4096; its copy keeps the count of
        // 256.
        Assert.Equal(0, table.SetMixedColumn(0, 256, new byte[256], new float[256]));
        Assert.Equal((int)ErrorCode.kVLIErrParameter, table.SetFloatValue(4096, 1f));
        table.CopyTo(copy);
        Assert.Equal(256, copy.GetCount());
        Assert.Equal(0, context.SetLookupTable(copy));

        ValueAdjuster light = new ValueAdjuster();
        int lightID = context.AddLight(light);
        Assert.Equal(1, context.GetLightCount());
        int[] ids = new int[2];
        // Up to 2 ids are requested, the count returned is 1, and the unused slot stays 0.
        Assert.Equal(1, context.GetLightID(ids, 2));
        Assert.Equal(new[] { lightID, 0 }, ids);
        ValueAdjuster keptLight = null;
        Assert.Equal(0, context.GetLight(lightID, ref keptLight));
        Assert.Equal(0, context.RemoveLight(light));
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.GetLight(lightID, ref keptLight));

        // A mesh of three vertices and one triangle. After it is released, LoadGeometries rejects
        // it.
        VolumeRenderer mesh = context.CreateGeometry(new NativeMatrix(), new float[9], new int[3], new float[9], new[] { 0, 1, 2 });
        Assert.Equal(0, context.LoadGeometries(new[] { mesh }));
        Assert.Equal(0, context.ReleaseGeometry(mesh));
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.LoadGeometries(new[] { mesh }));
        context.Release();
    }
}
