// Example for part 012 (ImageProc): loads a made-up 16-bit CT slice from a stream of DICOM-style pixel
// data, windows it to 8-bit through the library's LUT chain (rescale, window level/width), resizes it
// three times larger and saves it as a PNG.
// Usage: ImageProcExample.exe [output.png]
using System;
using System.IO;
using DrasaBex.Aquarius.Library.ImageProcessing;
using Image = DrasaBex.Aquarius.Library.ImageProcessing.Image;

internal static class Program
{
    private const int Size = 128;

    private static int Main(string[] args)
    {
        string output = args.Length > 0 ? args[0] : "imageproc.png";

        // Signed 16-bit values (12 bits stored) in Hounsfield units: air around a water disc holding a
        // fat disc and a bone ring, and a ramp from -200 to 300 along the bottom.
        MemoryStream pixels = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(pixels);
        for (int y = 0; y < Size; y++)
        {
            for (int x = 0; x < Size; x++)
            {
                double r = Math.Sqrt((x - 64) * (x - 64) + (y - 54) * (y - 54));
                double rFat = Math.Sqrt((x - 50) * (x - 50) + (y - 45) * (y - 45));
                double rBone = Math.Sqrt((x - 80) * (x - 80) + (y - 60) * (y - 60));
                short hu = -1000;
                if (y >= 112)
                {
                    hu = (short)(-200 + 500 * x / (Size - 1));
                }
                else if (r < 48)
                {
                    hu = 0;
                    if (rFat < 12) hu = -100;
                    if (rBone >= 8 && rBone < 14) hu = 1000;
                }
                writer.Write(hu);
            }
        }
        writer.Flush();
        pixels.Position = 0;

        Image image = new ImageExternal(Size, Size, Size * 2, 1, 16, 1, 0, pixels, pixels);
        Console.WriteLine("Loaded {0}x{1} {2}", image.Width, image.Height, image.Format);

        ImageConverter.Convert16BitTo8BitUnsigned(ref image, 12, 0, 1.0, 40, 400, "MONOCHROME2", 0, 0);
        Console.WriteLine("Windowed (WL 40, WW 400) to {0}", image.Format);

        Image resized = new Image(Size * 3, Size * 3, 0, image.Format);
        ImageResize resize = new ImageResize();
        resize.Source = image;
        resize.Destination = resized;
        resize.InterpolationMethod = InterpolationMethod.InterpolationCubic2P_CatmullRom;
        resize.Execute();
        Console.WriteLine("Resized to {0}x{1} ({2})", resized.Width, resized.Height, resize.InterpolationMethod);

        ImageHelper.Save(resized, output);
        Console.WriteLine("Saved {0}", Path.GetFullPath(output));
        image.Dispose();
        resized.Dispose();
        return 0;
    }
}
