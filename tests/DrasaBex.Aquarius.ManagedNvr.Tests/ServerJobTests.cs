/*
 * Integration tests that drive VLIContext and its companion types against a server provided by
 * ServerFixture, covering login, listings, volumes, rendering, masks, measurement, async tasks,
 * export, filming and share links. Every test except the login-failure test starts from a fresh
 * login, either server.Login or VLIContext.Create. It then works with the fixture's fixed study
 * and series UIDs and releases the context before it ends. Most calls report success as 0 and
 * failure as an int that compares with an ErrorCode member. Because the collection attribute gives
 * all these tests one fixture instance, each test releases its volumes and contexts so it does not
 * leave them behind for the next.
 */
using System.Drawing;
using DrasaBex.Aquarius.ManagedNvr;
using Xunit;

// Jobs 10.1-10.5 and 10.7 through VLIContext against the server stand-in.
[Collection("server")]
public class ServerJobTests
{
    /// <summary>
    /// xunit supplies this one instance to every test in the "server" collection.
    /// </summary>
    private readonly ServerFixture server;

    public ServerJobTests(ServerFixture server)
    {
        this.server = server;
    }

    [Fact]
    public void Session_LogsInPingsAndLogsOut()
    {
        VLIContext context = server.Login();
        Assert.NotNull(context);
        Assert.Equal(ServerFixture.User, context.GetUsername());
        Assert.Equal(0, context.Ping());
        Assert.Equal(new[] { true, true }, new[] { context.IsSocketSSLOn(), context.IsSocketZipOn() });   // type 5121: kSecure | kZIP
        // IsConnected returns 1 or 0 rather than a bool; after Disconnect, Reconnect brings the
        // same context back, and Release returns 0.
        Assert.Equal(1, context.IsConnected());
        context.Disconnect();
        Assert.Equal(0, context.IsConnected());
        Assert.Equal(0, context.Reconnect());
        Assert.Equal(1, context.IsConnected());
        Assert.Equal(0, context.Release());
    }

    [Fact]
    public void Session_LoadBalanceTokensAndWorkflowTracking()
    {
        // Load balancing is a static switch that is read when Create runs, so it is turned off
        // again at once to keep later logins in the collection unbalanced; the context still
        // reports itself as balanced afterwards.
        VLIContext.EnableLoadBalance(1);
        VLIContext context = VLIContext.Create("127.0.0.1", ServerFixture.User, ServerFixture.Password, 1200, null, null, 5121, "user-token", null);
        VLIContext.EnableLoadBalance(0);
        Assert.Equal(1, context.IsLoadBalanced());
        Assert.Equal("user-token", context.GetUserToken(null));
        string access = context.GetUserAccessToken();
        Assert.False(string.IsNullOrEmpty(access));
        // A second call returns the same access token.
        Assert.Equal(access, context.GetUserAccessToken());
        StudyRecord studies = context.GetListOfPatientsAndStudies(context.GetListOfPatients()[0]);
        Assert.Equal(ServerFixture.SeriesUID, context.GetListOfSeries(studies[0])[0].GetSeriesUidText());
        context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        // Ending tracking for task 1 works once and also removes its status; ending it again gives
        // kVLIErrParameter.
        Assert.Equal(0, context.EndWorkflowTracking(1));
        Assert.Null(context.GetAsyncTaskStatus(1));
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.EndWorkflowTracking(1));
        Assert.Null(context.GetVLIUniqueDeviceIdentifier());
        context.Release();
    }

    [Fact]
    public void Login_RefusesWrongPasswordAndUnknownUser()
    {
        // Create returns null on failure, and the static GetLastError tells a bad password apart
        // from an unknown user.
        Assert.Null(VLIContext.Create("127.0.0.1", ServerFixture.User, "wrong"));
        Assert.Equal((int)ErrorCode.kVLIErrPassword, VLIContext.GetLastError());
        Assert.Null(VLIContext.Create("127.0.0.1", "nobody", "x"));
        Assert.Equal((int)ErrorCode.kVLIErrUser, VLIContext.GetLastError());
    }

    [Fact]
    public void Login_OnTheGivenPort()
    {
        VLIContext context = VLIContext.Create("127.0.0.1", ServerFixture.User, ServerFixture.Password, 12010, null);
        // The connection info stores the port in Size, the host in Title and the user in Author;
        // logins through the fixture report port 1200.
        Assert.Equal(12010, context.GetConnectionInfo().Size);
        Assert.Equal(0, context.Release());
    }

    [Fact]
    public void ServerState_ReportsConnectionAndUnlicensed()
    {
        VLIContext context = server.Login();
        MetadataRecord info = context.GetConnectionInfo();
        Assert.Equal("127.0.0.1", info.Title);
        Assert.Equal(ServerFixture.User, info.Author);
        Assert.Equal(1200, info.Size);
        // On an unlicensed server, GetDaysToExpire returns the kVLIErrLicense code in place of a
        // day count.
        Assert.Equal((int)ErrorCode.kVLIErrLicense, context.GetDaysToExpire());
        Assert.Equal("Password failed by server.", NativeMessages.GetMessage((int)ErrorCode.kVLIErrPassword));
        Assert.True(VLIContext.GetVersion().IsEqual(1, 0, 0, 0));
        ImageHeaderInfo status = context.GetServerStatus();
        Assert.True(status.Magic >= 1);
        Assert.Equal(2u, status.Checksum);
        Assert.Equal("data", status.Caption);
        ObjectEntry figures = context.GetServerStatusEx();
        Assert.Equal("Sessions", figures[0].GetName());
        Assert.True(figures[0].GetCount() >= 1);
        // Index 6 gives an empty entry rather than an exception.
        Assert.True(figures[6].IsEmpty());
        Assert.Equal("data", context.GetServerConfiguration().GetDescription());
        context.Release();
    }

    [Fact]
    public void Database_ListsPatientsStudiesSeriesAndNodes()
    {
        VLIContext context = server.Login();
        StudyRecord patients = context.GetListOfPatients();
        Assert.Equal(2u, patients.GetDataSize());
        Assert.Equal("Roe^Richard", patients[1].GetPatientsName());
        StudyRecord studies = context.GetListOfPatientsAndStudies(patients[0]);
        Assert.Equal(ServerFixture.StudyUID, studies[0].GetStudyNumber());
        Assert.Equal("CT", studies[0].GetModalities());
        StudyRecord series = context.GetListOfSeries(ServerFixture.StudyUID);
        Assert.Equal(1u, series.GetDataSize());
        Assert.Equal(ServerFixture.SeriesUID, series[0].GetSeriesUidText());
        // The DICOM server, plugin and HL7 lists are indexed like the record lists; index 2 of the
        // plugin list is an empty entry.
        Assert.Equal("PACS_MAIN", context.GetListOfDICOMServers(VLIContext._dicomServerType.kVLIAllServers)[0].GetSourceAet());
        NativeEntryList plugins = context.GetListOfPlugIns(0);
        Assert.Equal("CalciumScore", plugins[1].GetFirstName());
        Assert.True(plugins[2].IsEmpty());
        Assert.Equal("RIS_GATEWAY", context.GetListOfHL7Nodes()[0].GetName());
        using (NativeQuery query = new NativeQuery())
        {
            // Preset 2 looks for MR series, run on this (the last) login.
            Assert.Equal(0, query.Execute(2, 0));
            Assert.Equal("MSK/Knee", query.GetPath());
            // The query's count matches the series count of a second study, and its total adds
            // this study's one series.
            uint knee = context.GetListOfSeries("1.2.826.0.1.3680043.10.1.2.2").GetDataSize();
            Assert.Equal((int)knee, query.GetCount());
            Assert.Equal((int)(knee + series.GetDataSize()), query.GetTotal());
        }
        // records: fields by selector, the study's series entry, reset
        Assert.Equal("8", series[0].GetSeriesInstanceCount());
        Assert.Equal("Smith^Anna", studies[0].GetReferringPhysicianName());
        Assert.Equal(1, patients.GetFieldAt((int)StudyRecord._field.kStudyCount));
        Assert.Equal(8, series.GetFieldValue(StudyRecord._field.kImageCount, 0));
        Assert.Equal(1, patients.GetRawValue((uint)StudyRecord._field.kStudyCount, 1));
        // GetFieldIndex maps a field selector to its column position; for kPatientID that is 2.
        Assert.Equal(2, patients.GetFieldIndex(StudyRecord._field.kPatientID));
        Assert.Equal("Axial 5mm", studies[0].GetFirstSeriesName());
        SeriesRecord first = studies[0].GetSeries();
        Assert.Equal(ServerFixture.SeriesUID, first.GetSeriesUid());
        // Reset clears the series record, and resetting studies[0] leaves that entry empty, so
        // nothing after this point may expect study data from it.
        first.Reset();
        Assert.False(first.HasData());
        studies[0].Reset();
        Assert.True(studies[0].IsEmpty());
        context.Release();
    }

    [Fact]
    public void Volumes_LoadCreateDuplicateAndRelease()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        Assert.Equal(32, volume.GetWidth());
        Assert.Equal(8, volume.GetDepth());
        Assert.Equal(5.0f, volume.GetSpacingZ());
        Assert.Equal(VolumeImage.VLIModality.kVLIModalityCT, volume.GetModality());
        // 32 * 32 * 8 voxels at two bytes each is 16384 bytes, all zero.
        VolumeImage created = context.CreateVolume(volume, new byte[32 * 32 * 8 * 2]);
        VolumeImage copy = context.DupVolume(volume, 0);
        using (NvrContext list = new NvrContext(context, copy))
        using (Point3D overlap = new Point3D())
        {
            // The list holds the loaded volume, the created volume and the copy, in that order;
            // MoveIndex(0) moves the copy to the front, and SelectIndex(3) is past the end.
            Assert.Equal(3, list.GetCount());
            Assert.Equal(2, list.LookupById(copy));
            Assert.Equal(0, list.MoveIndex(0));
            Assert.Equal(0, list.LookupById(copy));
            Assert.Equal((int)ErrorCode.kVLIErrParameter, list.SelectIndex(3));
            Assert.NotEqual(list.LookupByIndex(0), list.LookupByIndex(1));
            // The box cut to the CT (25.6 x 25.6 x 40 mm) and the created volume (unit spacing: 32 x 32 x 8 mm).
            Assert.Equal(0, list.IntersectRanges(new Point3D(-5, -5, -5), new Point3D(100, 10, 100), overlap));
            // The box runs from -5 to 100, 10 and 100; x is cut by the CT's 32 * 0.8 = 25.6 mm, y
            // by the box's own 10, and z by the created volume's 8 mm.
            Assert.Equal(new[] { 25.6, 10, 8 }, new[] { overlap.X, overlap.Y, overlap.Z });
        }
        using (VolumeLayer slice = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 4))
        {
            // The created volume came from a zero buffer, so it reads 0, while the duplicate
            // matches its source.
            Assert.Equal(0, context.GetVoxelValue(created, slice, 16, 16));
            Assert.Equal(context.GetVoxelValue(volume, slice, 16, 16), context.GetVoxelValue(copy, slice, 16, 16));
        }
        Assert.Equal(0, context.ReleaseVolume(created));
        Assert.Equal(0, context.ReleaseVolume(copy));
        Assert.Equal(0, context.ReleaseVolume(volume));
        // An unknown series UID gives null rather than an error code.
        Assert.Null(context.LoadSeries("1.2.3.unknown", ServerFixture.StudyUID));
        context.Release();
    }

    [Fact]
    public void ReleaseVolume_OfAnotherContextGives507()
    {
        VLIContext owner = server.Login();
        VLIContext other = server.Login();
        VolumeImage volume = owner.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        // A context that did not load the volume gets -507, and the volume stays loaded, so its
        // owner can still release it.
        Assert.Equal(-507, other.ReleaseVolume(volume));
        Assert.Equal(0, owner.ReleaseVolume(volume));
        owner.Release();
        other.Release();
    }

    [Fact]
    public void Render_FetchesTheSliceAsBitmap()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        // A 64 x 32 image holds the square 32 x 32 slice with blue on both sides; the render id 7
        // is then used for IsRenderDone and Fetch.
        context.SetImageSize(64, 32);
        context.SetBackgroundColor(0.0, 0.0, 1.0);
        Assert.Equal(0, context.Render(volume, 7));
        Assert.Equal(1, context.IsRenderDone(7));
        Image image;
        Assert.Equal(0, context.Fetch(out image, 7));
        using (Bitmap bitmap = image.ToBitmap())
        {
            Assert.Equal(64, bitmap.Width);
            Assert.Equal(32, bitmap.Height);
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(2, 16).ToArgb());     // left of the square slice
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(32, 16).ToArgb());   // the ball's centre, brightest
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(17, 1).ToArgb());    // slice background (-1000)
        }
        // The fetched image is released through the context once the bitmap copy is disposed.
        Assert.Equal(0, context.ReleaseImage(image));
        context.Release();
    }

    [Fact]
    public void Fetch_BeforeRenderGivesEmpty()
    {
        VLIContext context = server.Login();
        Image image;
        // Without a prior Render, Fetch returns kVLIErrEmpty and sets image to null.
        Assert.Equal((int)ErrorCode.kVLIErrEmpty, context.Fetch(out image));
        Assert.Null(image);
        context.Release();
    }

    [Fact]
    public void VoxelValue_ReadsTheLoadedVoxels()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        using (VolumeLayer slice = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 3))
        {
            Assert.Equal(1000 - 2, context.GetVoxelValue(volume, slice, 15, 15));   // r^2 = 0.25 + 0.25 + (0.5 * 3)^2
            Assert.Equal(-1000, context.GetVoxelValue(volume, slice, 0, 0));
            // Columns run from 0 to 31, so x = 32 is out of range.
            Assert.Equal((int)ErrorCode.kVLIErrParameter, context.GetVoxelValue(volume, slice, 32, 0));
        }
        context.Release();
    }

    [Fact]
    public void VolumeGeometry_TransformsVoxelsSlicesAndMaskEdits()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);   // 32 x 32 x 8, spacing 0.8 0.8 5
        // The native transform scales x by the 0.8 mm column spacing.
        Assert.Equal(0.8, volume.GetNativeTransform().GetElement(0, 0), 6);
        NativeMatrix shift = NativeMatrix.CreateTranslation(8.0, 0.0, 0.0);
        volume.SetTransform(shift);
        Assert.Equal(8.0, volume.GetTransform().GetElement(0, 3));
        // The base transform leaves out the 8 mm shift: 12 / 0.8 = 15, 12 / 0.8 = 15 and 15 / 5 =
        // 3.
        Point3D voxel = volume.GetBaseTransform().InverseTransform(new Point3D(12.0, 12.0, 15.0));
        Assert.Equal("15 15 3", string.Format("{0:0.###} {1:0.###} {2:0.###}", voxel.X, voxel.Y, voxel.Z));
        int index = volume.GetVoxelIndex(12f, 12f, 15f);
        // The index is x + 32 * (y + 32 * z) = 15 + 32 * (15 + 96) = 3567.
        Assert.Equal(15 + 32 * (15 + 32 * 3), index);
        // Slices are 5 mm apart, so 12 mm (2.4) rounds to slice 2, 13 mm (2.6) rounds to 3, and
        // FindSliceBelow(14) floors 2.8 to 2; the full cursor and ProcessAllSlices both cover all
        // 8 slices, and item 5 and index 7 map to themselves.
        Assert.Equal(new[] { 2, 3, 2, 8, 5, 8, 7 }, new[] { volume.FindSliceAt(12f), volume.FindSliceAt(13f), volume.FindSliceBelow(14f), volume.GetFullCursor().GetCount(), volume.GetFullCursor().GetItemAt(5), volume.ProcessAllSlices(), volume.GetIndexAt(7) });
        using (VolumeLayer slice = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 3))
        {
            Assert.Equal(context.GetVoxelValue(volume, slice, 15, 15), volume.GetValueInterpolated(index, VolumeImage.VLIInterpolationMode.kVLINearestNeighbor));
            Assert.Equal(32, volume.GetVoxelAt(slice).GetWidth());
            Image middle;
            Assert.Equal(0, volume.GetPosition(out middle));
            // A 50 percent blend with an all-zero volume halves each voxel.
            VolumeImage half = VolumeImage.Blend(volume, context.CreateVolume(volume, new byte[32 * 32 * 8 * 2]), 50);
            Assert.Equal(context.GetVoxelValue(volume, slice, 15, 15) / 2, context.GetVoxelValue(half, slice, 15, 15));
        }
        Assert.Equal(0, volume.ApplyTransform(shift));
        // ApplyTransform builds the 8 mm shift into the geometry, so the same voxel now lies at x
        // = 12 + 8 = 20.
        Assert.Equal(index, volume.GetVoxelIndex(20f, 12f, 15f));
        using (Volume edits = new Volume())
        {
            Slice slice;
            // A new Volume has no slices, so both lookups return -1; ApplyMask then adds one slice
            // that takes its name from the label and its index from the third number.
            Assert.Equal(-1, edits.TryGetSlice(0, out slice));
            Assert.Equal(-1, edits.FindSlice(slice));
            edits.ApplyMask(4, 5, 6, VLIMaskOperation.kVLIMaskOR, "liver");
            Assert.Equal(0, edits.TryGetSlice(0, out slice));
            Assert.Equal("liver 6", slice.Name + " " + slice.SliceIndex);
        }
        context.Release();
    }

    [Fact]
    public void AuxData_ListsAndLoadsTheSeriesFiles()
    {
        VLIContext context = server.Login();
        VliAuxRecord info = new VliAuxRecord();
        // Loading fills info with the series' two files; the first is 15 bytes long, and the
        // returned data is 15 wide, one column per byte.
        VolumeImage data = context.LoadAuxData(info, ServerFixture.StudyUID, ServerFixture.SeriesUID, 1, null);
        Assert.Equal(2, info.GetAuxCount());
        Assert.Equal("report.txt", info.GetTitle());
        Assert.Equal(15, info.GetSize());
        Assert.Equal(15, data.GetWidth());
        // 7 is not a valid status, so the update is refused with kVLIErrParameter.
        info.SetAuxStatus((VliAuxRecord.AuxDataStatus)7);
        Assert.Equal((int)ErrorCode.kVLIErrParameter, context.UpdateAuxDataStatus(info));
        VliAuxRecord copy = new VliAuxRecord();
        info.CopyTo(ref copy);
        Assert.Equal("report.txt", copy.GetTitle());
        using (Bitmap sent = new Bitmap(2, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
        {
            sent.SetPixel(1, 0, Color.Red);
            copy.SendImage(sent);
        }
        // The copy keeps the sent pixels after the source bitmap is disposed.
        Assert.Equal(Color.Red.ToArgb(), copy.ToBitmap().GetPixel(1, 0).ToArgb());
        // A series with no aux files gives null and sets the count in info to 0.
        Assert.Null(context.LoadAuxData(info, ServerFixture.StudyUID, "1.2.3.none", 0, null));
        Assert.Equal(0, info.GetAuxCount());
        context.Release();
    }

    [Fact]
    public void Masks_ThresholdCombineAndMeasure()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        Assert.Equal(0, context.IsMaskObjectLoaded(volume, 1));
        Assert.Equal(0, context.ApplyThresholdFromVoxelData(volume, 1, VLIContext.VLIThresholdOperation.kVLIGreaterThan, 0, 0, 0, -1, 1, 1, 0));
        Assert.Equal(1, context.IsMaskObjectLoaded(volume, 1));
        float ball = context.GetMaskVolume(volume, 1);
        // Each voxel is 0.8 * 0.8 * 5 = 3.2 mm³, so the whole volume is 26214.4 mm³; the
        // thresholded ball must be over 100 and no more than half of that.
        Assert.InRange(ball, 100f, 32 * 32 * 8 * 0.8f * 0.8f * 5f / 2);
        Assert.Equal(0, context.ReverseMaskObject(volume, 1, 0));
        // Reversing the mask gives the complement, so its volume is the total minus the ball,
        // within a tolerance of 1 digit.
        Assert.Equal(32 * 32 * 8 * 0.8f * 0.8f * 5f - ball, context.GetMaskVolume(volume, 1), 1);
        Assert.Equal(0, context.MaskObjectOperation(volume, (int)VLIMaskOperation.kVLIMaskCopy, 1, 2, 0));
        Assert.Equal(0, context.MaskObjectOperation(volume, (int)VLIMaskOperation.kVLIMaskAND, 1, 2, 0, true, false));
        Assert.Equal(0f, context.GetMaskVolume(volume, 2));
        Assert.Equal(0, context.DeleteMaskObject(volume, 2));
        Assert.Equal(0, context.IsMaskObjectLoaded(volume, 2));
        // Deleting a mask that is already gone returns a nonzero code.
        Assert.NotEqual(0, context.DeleteMaskObject(volume, 2));
        context.Release();
    }

    [Fact]
    public void Measure_VoxelStatisticsPickAndAngle()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        using (VolumeLayer slice = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 3))
        {
            // The corners (0, 0) and (1, 1) cover 4 background voxels of -1000; a single corner
            // gives null.
            BoundingBox stat = context.GetVoxelStat(volume, slice, new[] { new Interval(0, 0), new Interval(1, 1) }, 0);
            Assert.Equal(4, stat.PointCount);
            Assert.Equal(-1000f, stat.MinX);
            Assert.Equal(-1000f, stat.MinZ);
            Assert.Null(context.GetVoxelStat(volume, slice, new[] { new Interval(0, 0) }, 0));
            Interval[] triangle = { new Interval(12, 12), new Interval(20, 12), new Interval(16, 20) };
            BoundingBox[] stats = new BoundingBox[2];
            // The IntervalSet overload fills one stats entry per set, and they match the
            // single-call results for the same points.
            Assert.Equal(0, context.GetVoxelStat(volume, slice, new[] { new IntervalSet { Intervals = new[] { new Interval(0, 0), new Interval(1, 1) } }, new IntervalSet { Intervals = triangle, Count = 1 } }, 2, stats));
            Assert.Equal(new[] { -1000f, context.GetVoxelStat(volume, slice, triangle, 1).MinY }, new[] { stats[0].MinX, stats[1].MinY });
            context.SetImageSize(64, 32);
            Point3D picked = new Point3D();
            Assert.Equal(0, context.Pick(volume, slice, new Interval(40, 10), ref picked, 1f));
            // The slice is drawn from column 16, so image point (40, 10) maps to voxel x = 24, y =
            // 10 on slice 3.
            Assert.Equal(new[] { 24.0, 10.0, 3.0 }, new[] { picked.X, picked.Y, picked.Z });
            Assert.Equal((int)ErrorCode.kVLIErrEmpty, context.Pick(volume, new Interval(5, 10), ref picked, 1f));
            float angle = context.GetAngle(volume, slice, new[] { new Interval(10, 0), new Interval(0, 0), new Interval(0, 10) });
            // The three points form a right angle at (0, 0).
            Assert.Equal(90f, angle, 3);
        }
        context.Release();
    }

    [Fact]
    public void Slicer_PlaneAndPositionItComputesAreWhatRenderPickAndVoxelUse()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        context.SetImageSize(64, 32);
        context.SetBackgroundColor(0.0, 0.0, 1.0);
        NativeMatrix coronal = new NativeMatrix();
        coronal.SetElements(1, 0, 0, 0, 0, 0, 1, 15, 0, 1, 0, 0, 0, 0, 0, 1);   // the slice's normal turned to y, at y = 15
        // The mesh draws into the context's image, which Fetch without an id returns.
        VolumeRenderer mesh = context.CreateGeometry(new NativeMatrix(), new float[9], new int[3], new float[9], new[] { 0, 1, 2 });
        Assert.Equal(0, mesh.Render(volume, coronal));
        Image image;
        Assert.Equal(0, context.Fetch(out image));
        using (Bitmap bitmap = image.ToBitmap())
        {
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(32, 2).ToArgb());
        }
        using (VolumeLayer slice = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, 3))
        using (CurveModel cut = new CurveModel())
        {
            // Sagittal through x = 20: a 32 x 8 (y, z) slice drawn 64 x 16 from row 8.
            Assert.Equal(0, slice.ComputeForPlane(VolumeLayer.VLIMajorPlane.kVLISagittal));
            Assert.Equal(0, slice.ComputeFromVector(new Point3D(20, 0, 0)));
            Assert.Equal(924, context.GetVoxelValue(volume, slice, 15, 6));
            Point3D picked = new Point3D();
            Assert.Equal(0, context.Pick(volume, slice, new Interval(40, 10), ref picked, 1f));
            // The sagittal slice is scaled twice and starts at row 8, so image (40, 10) maps to y
            // = 40 / 2 = 20 and z = (10 - 8) / 2 = 1 at x = 20.
            Assert.Equal(new[] { 20.0, 20.0, 1.0 }, new[] { picked.X, picked.Y, picked.Z });
            Assert.Equal(0, context.Render(volume, slice, 5, 0));
            Assert.Equal(0, context.Fetch(out image, 5));
            using (Bitmap bitmap = image.ToBitmap())
            {
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(32, 2).ToArgb());
            }
            Assert.Equal(0, cut.Evaluate(0, 0, 1, -6));   // the cut plane z = 6
            Assert.Equal(0, slice.ComputeFromBuffer(cut));
            Assert.Equal(944, context.GetVoxelValue(volume, slice, 15, 15));
            Assert.Equal(0, slice.ComputeFromMatrix(coronal));
            Assert.Equal(998, context.GetVoxelValue(volume, slice, 15, 3));
            slice.SetScale(2);
            Assert.Equal(0, context.Pick(volume, slice, new Interval(40, 10), ref picked, 1f));
            Assert.Equal(new[] { 18.0, 15.0, 2.0 }, new[] { picked.X, picked.Y, picked.Z });
        }
        context.Release();
    }

    /// <summary>
    /// Records each progress callback as two ints, the task kind first and the value second.
    /// </summary>
    private sealed class LoadMonitor : NativeResource
    {
        public readonly System.Collections.Generic.List<int> Calls = new System.Collections.Generic.List<int>();

        public override void Process(int first, int second)
        {
            Calls.Add(first);
            Calls.Add(second);
        }
    }

    /// <summary>
    /// Keeps each context record it gets and counts flushes; the other two record kinds are
    /// ignored.
    /// </summary>
    private sealed class Sink : ResultSinkBase
    {
        public readonly System.Collections.Generic.List<ContextRecord> Records = new System.Collections.Generic.List<ContextRecord>();
        public int Flushes;

        public override void ApplyIntPair(IntPairRecord record) { }
        public override void ApplyText(TextRecord record) { }
        public override void ApplyContext(ContextRecord record) { Records.Add(record); }
        public override void Flush() { Flushes++; }
    }

    [Fact]
    public void AsyncTasks_MonitorAndStatusOfLoads()
    {
        VLIContext context = server.Login();
        using (LoadMonitor monitor = new LoadMonitor())
        using (Sink sink = new Sink())
        {
            Assert.Equal(0, context.SetMonitor(monitor, (int)NativeResource.Task.kVolumeLoad));
            Assert.Equal(0, context.SetServerNotificationCallback(sink));
            context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
            // One load gives a single callback with kVolumeLoad and 100, one notification for
            // index 1, and one flush.
            Assert.Equal(new[] { (int)NativeResource.Task.kVolumeLoad, 100 }, monitor.Calls);
            Assert.Equal(1, sink.Records[0].Index);
            Assert.Equal(ServerFixture.User, sink.Records[0].Context.GetUsername());
            Assert.Equal(1, sink.Flushes);
            Assert.Equal(0, context.UnsetServerNotificationCallback(sink));
            Assert.Equal(0, context.UnsetMonitor((int)NativeResource.Task.kAll));
            context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
            // After UnsetMonitor with kAll, the second load adds nothing to the monitor's calls.
            Assert.Equal(2, monitor.Calls.Count);
        }
        // The two loads appear as tasks 1 and 2; ids start at 1, so id 3 gives null.
        ObjectRecordSet tasks = context.GetAsyncTaskStatus();
        Assert.Equal("Axial 5mm", tasks[0].GetTitle());
        Assert.Equal(ServerFixture.SeriesUID, tasks[1].GetSource());
        Assert.Equal("Axial 5mm", context.GetAsyncTaskStatus(2).GetTitle());
        Assert.Null(context.GetAsyncTaskStatus(3));
        // Hiding completed tasks returns how many were hidden, here both loads.
        Assert.Equal(2, context.HideAsyncTaskStatus(VLITaskStatus.kVLITaskCompleted));
        Assert.Null(context.GetAsyncTaskStatus(1));
        LabelRenderer stored = new LabelRenderer();
        // The stored data takes plugin 1's name and its width from the byte count.
        Assert.Equal(0, context.SavePluginData(1, "scores", null, stored, new byte[] { 1, 2, 3 }));
        Assert.Equal("CalciumScore", stored.GetDescription());
        Assert.Equal(3, stored.GetWidth());
        context.Release();
    }

    private sealed class MemoryExporter : NativeExporter
    {
        public readonly System.IO.MemoryStream Data = new System.IO.MemoryStream();
        public bool Flushed;

        public override void Write(byte[] data)
        {
            Data.Write(data, 0, data.Length);
        }

        public override void Flush()
        {
            Flushed = true;
        }
    }

    [Fact]
    public void Media_ExportsVolumeAndBytesAndListsTheDisc()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        using (MemoryExporter exporter = new MemoryExporter())
        using (NativeEntryList entries = new NativeEntryList())
        {
            Assert.Equal(0, exporter.ExportOne(entries, volume));
            Assert.Equal(0, exporter.ExportBytes(new byte[] { 1, 2, 3 }));
            Assert.Equal(0, exporter.Close());
            // 16384 voxel bytes from the volume plus the 3 raw bytes; Close also triggers Flush.
            Assert.Equal(32 * 32 * 8 * 2 + 3, exporter.Data.Length);
            Assert.True(exporter.Flushed);
        }
        using (DiscBurner burner = new DiscBurner())
        {
            DiscInfo[] discs = burner.GetDiscs();
            Assert.Single(discs);
            Assert.Equal(DiscInfo.Type.HD, discs[0].mediaType);
            Assert.True(discs[0].IsValid());
            Assert.NotNull(burner.FindDisc("DISC1"));
            Assert.Null(burner.FindDisc("DISC2"));
            // Parameter 3 reads back as the float 2 and as a set flag.
            Assert.Equal(0, burner.SetParameter(3, 2));
            Assert.Equal(2f, burner.GetSingleValue(3, 0));
            Assert.Equal(1, burner.GetFlag(3, 0));
        }
        context.Release();
    }

    [Fact]
    public void Filming_JobGoesThroughItsStates()
    {
        VLIContext context = server.Login();
        VolumeImage volume = context.LoadSeries(ServerFixture.SeriesUID, ServerFixture.StudyUID);
        using (FilmingJob job = new FilmingJob(context, volume))
        using (FilmingJob cancelled = new FilmingJob(context, volume))
        {
            // Each GetProgress call moves the job on: sending, then 50 and queued, then 100 and
            // done after two more calls; a cancelled job reports kCancelled and progress 0.
            Assert.Equal((int)FilmingJob._filmingStatus.kSending, job.GetState(0));
            Assert.Equal(50, job.GetProgress());
            Assert.Equal((int)FilmingJob._filmingStatus.kQueued, job.GetState(0));
            job.GetProgress();
            Assert.Equal(100, job.GetProgress());
            Assert.Equal((int)FilmingJob._filmingStatus.kDone, job.GetState(0));
            Assert.Equal("Axial 5mm", job.GetJobRecord().GetFirstText());
            cancelled.Cancel();
            Assert.Equal((int)FilmingJob._filmingStatus.kCancelled, cancelled.GetState(0));
            Assert.Equal(0, cancelled.GetProgress());
        }
        context.Release();
    }

    [Fact]
    public void ShareLink_IsMadeByTheServerUnlessDisabled()
    {
        VLIContext context = server.Login();
        using (NativeQueryService service = new NativeQueryService(context))
        using (NativeSessionHandle session = new NativeSessionHandle())
        using (NativeLink link = new NativeLink())
        {
            link.SetLinkType(NativeLink.LinkType.kWebLink);
            link.ApplyLinkLife(NativeLink.LinkLife.kForever);
            string first = service.QueryString(session, link);
            // A web link that never expires gives type=2 and expires=never with a 32-digit
            // lowercase hex id; each query makes a new id, and a disabled link gives null.
            Assert.Matches("^http://127.0.0.1/link/[0-9a-f]{32}\\?type=2&expires=never$", first);
            Assert.NotEqual(first, service.QueryString(session, link));
            link.SetEnabled(false);
            Assert.Null(service.QueryString(session, link));
        }
        context.Release();
    }
}
