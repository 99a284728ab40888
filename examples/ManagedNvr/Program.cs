// Example caller of the 010 ManagedNvr library: logs in to the render/database server (the
// stand-in under stubs/RenderServer), lists patients, studies and series, loads a series, renders
// and fetches an image, saves it as PNG, reads a voxel value, renders and picks a sagittal slice
// through it, lists the series' auxiliary data and logs out.
//
//   mono ManagedNvrExample.exe [address] [user] [password] [output.png]
using System;
using System.Drawing.Imaging;
using DrasaBex.Aquarius.ManagedNvr;

internal static class Program
{
    /// <summary>
    /// Main returns 1 when login or the first render fails and 0 otherwise; later steps print their
    /// results but never stop the run.
    /// </summary>
    private static int Main(string[] args)
    {
        // All four arguments are optional and positional: address, user, password, output path.
        string address = args.Length > 0 ? args[0] : "127.0.0.1";
        string user = args.Length > 1 ? args[1] : "reader";
        string password = args.Length > 2 ? args[2] : "reader-pass";
        string output = args.Length > 3 ? args[3] : "render.png";

        VLIContext context = VLIContext.Create(address, user, password);
        // Create gives null when login fails, and the reason is then read from the static
        // GetLastError.
        if (context == null)
        {
            Console.WriteLine("Login failed: error {0}", VLIContext.GetLastError());
            return 1;
        }
        Console.WriteLine("Logged in as {0}", context.GetUsername());

        StudyRecord patients = context.GetListOfPatients();
        for (int i = 0; i < patients.GetDataSize(); i++)
        {
            Console.WriteLine("Patient {0}  {1}", patients[i].GetPatientId(), patients[i].GetPatientsName());
        }
        // Only the first patient, that patient's first study and that study's first series are
        // used from here on.
        StudyRecord studies = context.GetListOfPatientsAndStudies(patients[0]);
        string studyUID = studies[0].GetStudyNumber();
        Console.WriteLine("Study {0}  {1}", studyUID, studies[0].GetStudyDescription());
        StudyRecord series = context.GetListOfSeries(studyUID);
        for (int i = 0; i < series.GetDataSize(); i++)
        {
            Console.WriteLine("Series {0}  {1}  {2}", series[i].GetSeriesUidText(), series[i].GetModalities(), series[i].GetSeriesDescriptionText());
        }
        string seriesUID = series[0].GetSeriesUidText();

        VolumeImage volume = context.LoadSeries(seriesUID, studyUID);
        Console.WriteLine("Volume {0} x {1} x {2}, spacing {3} x {4} x {5}", volume.GetWidth(), volume.GetHeight(), volume.GetDepth(), volume.GetSpacingX(), volume.GetSpacingY(), volume.GetSpacingZ());

        context.SetImageSize(128, 128);
        context.SetBackgroundColor(0.0, 0.0, 0.3);
        Image image = null;
        // Render and Fetch report failure as a negative result; the conditional skips Fetch once
        // Render has failed, so result holds the first error.
        int result = context.Render(volume, 1);
        result = (result < 0) ? result : context.Fetch(out image, 1);
        if (result < 0)
        {
            Console.WriteLine("Render failed: error {0}", result);
            return 1;
        }
        // The bitmap is disposed after saving, and the fetched image is handed back through
        // ReleaseImage once its size has been printed.
        using (System.Drawing.Bitmap bitmap = image.ToBitmap())
        {
            bitmap.Save(output, ImageFormat.Png);
        }
        Console.WriteLine("Rendered {0} x {1}, saved {2}", image.GetWidth(), image.GetHeight(), output);
        context.ReleaseImage(image);

        // The axial layer lies at the middle slice and the voxel at the centre column and row; for
        // a 256 x 256 x 120 volume that is voxel (128, 128) of slice 60.
        using (VolumeLayer slice = new VolumeLayer(VolumeLayer.VLIMajorPlane.kVLIAxial, volume.GetDepth() / 2))
        {
            int x = volume.GetWidth() / 2, y = volume.GetHeight() / 2;
            Console.WriteLine("Voxel ({0}, {1}) of slice {2}: {3}", x, y, volume.GetDepth() / 2, context.GetVoxelValue(volume, slice, x, y));
            // The slicer turned to the sagittal plane through that voxel: render it and pick the image's centre.
            slice.ComputeForPlane(VolumeLayer.VLIMajorPlane.kVLISagittal);
            slice.ComputeFromVector(new Point3D(x, y, volume.GetDepth() / 2));
            Point3D picked = new Point3D();
            result = context.Render(volume, slice, 2, 0);
            // Picks at (64, 64), the centre of the 128 x 128 image set by SetImageSize; picked is
            // filled through ref, and on success result becomes Pick's return value.
            result = (result < 0) ? result : context.Pick(volume, slice, new Interval(64, 64), ref picked, 1f);
            Console.WriteLine("Sagittal slice x = {0}: render {1}, centre pixel shows voxel ({2}, {3}, {4})", x, result, picked.X, picked.Y, picked.Z);
        }

        VliAuxRecord aux = new VliAuxRecord();
        // The condition loads a level before it checks level < GetAuxCount, so the count comes
        // from the record just filled; the loop stops at the first null load or once level reaches
        // that count.
        for (int level = 0; context.LoadAuxData(aux, studyUID, seriesUID, level, null) != null && level < aux.GetAuxCount(); level++)
        {
            Console.WriteLine("Aux data {0}/{1}: {2} ({3} bytes)", level + 1, aux.GetAuxCount(), aux.GetTitle(), aux.GetSize());
        }

        // The volume is released while the session is still connected; Disconnect and Release end
        // the session afterwards.
        Console.WriteLine("Release volume: {0}", context.ReleaseVolume(volume));
        context.Disconnect();
        context.Release();
        Console.WriteLine("Logged out");
        return 0;
    }
}
