/*
 * Exercises the image-processing library directly on unmanaged pixel memory, through helpers that
 * build one-row 16-bit images, read the first row as bytes, read 32-bit pixels by stride and fill
 * whole images with ImageClear. Each numbered test covers one area: image ownership and wrapping,
 * format classification, depth and layout conversion, LUT building and use, min/max, copy and
 * resize, bitmap compositing, data resampling, parametric maps, and unmanaged memory with PNG
 * saving. A final group pins down edge rules: clipping in copies, MONOCHROME1 inversion, the
 * signed-to-unsigned shift, and LUTs whose output range is wider than the destination's.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DrasaBex.Aquarius.Library.ImageProcessing;
using DrasaBex.Aquarius.Library.Win32;
using Xunit;
using Image = DrasaBex.Aquarius.Library.ImageProcessing.Image;
using ImageConverter = DrasaBex.Aquarius.Library.ImageProcessing.ImageConverter;
using ImageFormat = DrasaBex.Aquarius.Library.ImageProcessing.ImageFormat;

namespace DrasaBex.Aquarius.Library.ImageProc.Tests
{
    public unsafe class ImageProcTests
    {
        // A one-row image of the given 16-bit values.
        static Image Row16(ImageFormat format, params int[] values)
        {
            // Writing through a short pointer with no stride arithmetic works because the image
            // has only one row.
            var image = new Image(values.Length, 1, 0, format);
            for (int i = 0; i < values.Length; i++)
                ((short*)image.PixelData)[i] = (short)values[i];
            return image;
        }

        static int[] Bytes(Image image)
        {
            // Reads Width bytes from the start of the first row, one per pixel, so callers pass
            // one-row 8-bit images.
            var result = new int[image.Width];
            for (int i = 0; i < result.Length; i++)
                result[i] = ((byte*)image.PixelData)[i];
            return result;
        }

        static uint Pixel32(Image image, int x, int y)
        {
            // Row y starts y * Stride bytes in, then x indexes 32-bit pixels; in little-endian
            // memory the bytes B, G, R, A read as 0xAARRGGBB.
            return ((uint*)((byte*)image.PixelData + y * image.Stride))[x];
        }

        static Image Filled(int width, int height, ImageFormat format, int value)
        {
            // ImageClear receives the int as the fill value; the 32-bit checks read it back
            // unchanged, as with 0x7F336699.
            var image = new Image(width, height, 0, format);
            ImageClear.Execute(image, value);
            return image;
        }

        // 12.1
        [Fact]
        public void ImagesHoldOwnSharedBitmapLutAndExternalPixels()
        {
            var image = Filled(10, 4, ImageFormat.Color24BitPixelOrder, 0);
            // Ten pixels at 3 bytes each make 30 bytes per row, and the stride comes out at 32.
            Assert.Equal(32, image.Stride);
            // The area starts at column 2, row 1 and writes into the parent's pixels, so its first
            // byte lies 1 × 32 + 2 × 3 = 38 bytes into the image.
            var area = new ImageArea(2, 1, 3, 2, image, false);
            *(byte*)area.PixelData = 7;
            Assert.Equal(7, ((byte*)image.PixelData)[32 + 6]);

            using (var bitmap = new Bitmap(3, 2, PixelFormat.Format32bppArgb))
            {
                bitmap.SetPixel(1, 1, Color.FromArgb(255, 1, 2, 3));
                // Image.Create over a 32bpp ARGB bitmap reads the pixel back as 0xFF010203: alpha,
                // then red, green and blue.
                using (var wrapped = Image.Create(bitmap))
                    Assert.Equal(0xFF010203u, Pixel32(wrapped, 1, 1));
            }

            // The eight little-endian bytes hold the 2 × 2 16-bit pixels 1, 0xFFFF (read as -1
            // when signed), 0x1234 and 0.
            var stream = new MemoryStream(new byte[] { 1, 0, 0xFF, 0xFF, 0x34, 0x12, 0, 0 });
            using (var external = new ImageExternal(2, 2, 4, 1, 16, 1, 0, stream, stream))
            {
                Assert.Equal(ImageFormat.GrayscaleSigned16Bit, external.Format);
                Assert.Equal(-1, ((short*)external.PixelData)[1]);
                Assert.Equal(0x1234, ((short*)external.PixelData)[2]);
            }

            // The overlay LUT is 256 entries in one row; entry 5 is red with alpha 5.
            using (var lut = ImageLUTBuilder.BuildOverlayLUT(Color.Red))
            using (var lutImage = Image.Create(lut))
            {
                Assert.Equal(new Size(256, 1), lutImage.Size);
                Assert.Equal(0x05FF0000u, Pixel32(lutImage, 5, 0));
            }
        }

        // 12.2
        [Fact]
        public void FormatsAreClassifiedAndPickedFromDicomAttributes()
        {
            // (1, 16, 1, 0) gives signed 16-bit grey and (0, 8, 3, 1) planar 24-bit colour; (1, 8,
            // 3, 0) matches no format and comes back Unknown.
            Assert.Equal(ImageFormat.GrayscaleSigned16Bit, ImageFormatHelper.GetImageFormat(1, 16, 1, 0));
            Assert.Equal(ImageFormat.Color24BitPlaneOrder, ImageFormatHelper.GetImageFormat(0, 8, 3, 1));
            Assert.Equal(ImageFormat.Unknown, ImageFormatHelper.GetImageFormat(1, 8, 3, 0));
            Assert.True(ImageFormatHelper.IsSigned(ImageFormat.GrayscaleSigned8Bit));
            Assert.Equal(ImageFormat.GrayscaleUnsigned16Bit, ImageFormatHelper.GetUnsignedFormat(ImageFormat.GrayscaleSigned16Bit));
        }

        // 12.3
        [Fact]
        public void PixelsAreConverted()
        {
            // Stored 1088 with intercept -1024 is 64 HU; window 40/400 shows it at 143.
            var image = Row16(ImageFormat.GrayscaleUnsigned16Bit, 1088, 0, 4095);
            // With intercept -1024 and slope 1.0, the window 40/400 spans -160 to 240 HU, so 64
            // lies 224/400 of the way: 0.56 × 255 ≈ 143. Stored 0 is -1024 HU, below the window,
            // so 0; 4095 is 3071 HU, above it, so 255.
            ImageConverter.Convert16BitTo8BitUnsigned(ref image, 12, -1024, 1.0, 40, 400, "MONOCHROME2", 0, 0);
            Assert.Equal(ImageFormat.GrayscaleUnsigned8Bit, image.Format);
            Assert.Equal(new[] { 143, 0, 255 }, Bytes(image));

            var big = Row16(ImageFormat.GrayscaleUnsigned16Bit, 0x1234);
            // Each 16-bit value is swapped in place, so 0x1234 becomes 0x3412.
            ImageConverter.ConvertBigEndianToLittleEndian(big);
            Assert.Equal(0x3412, ((ushort*)big.PixelData)[0]);

            var planar = new Image(2, 1, 0, ImageFormat.Color24BitPlaneOrder);
            var bytes = new byte[] { 1, 2, 3, 4, 5, 6 };
            for (int i = 0; i < 6; i++) ((byte*)planar.PixelData)[i] = bytes[i];
            // Plane order holds the red bytes (1, 2), then green (3, 4), then blue (5, 6); pixel
            // order interleaves them per pixel as 1, 3, 5 and 2, 4, 6.
            ImageConverter.Convert24BitPlaneToPixelOrder(ref planar);
            Assert.Equal(ImageFormat.Color24BitPixelOrder, planar.Format);
            Assert.Equal(new byte[] { 1, 3, 5, 2, 4, 6 }, Copy(planar, 6));

            var rgba = Filled(1, 1, ImageFormat.Color32BitPixelOrder, 0x40302010);
            // Bytes 0x10 and 0x30 change places while green 0x20 and alpha 0x40 stay, giving
            // 0x40102030.
            ImageConverter.ConvertRGBAToBGRA(rgba);
            Assert.Equal(0x40102030u, Pixel32(rgba, 0, 0));
        }

        static byte[] Copy(Image image, int count)
        {
            var result = new byte[count];
            for (int i = 0; i < count; i++) result[i] = ((byte*)image.PixelData)[i];
            return result;
        }

        // 12.4
        [Fact]
        public void LutChainIsBuiltAndApplied()
        {
            // Invert followed by gamma 1.0, which leaves values as they are, maps grey 0 to 255
            // and 255 to 0; a 32-bit destination makes each entry 4 bytes, with the grey copied
            // into red, green and blue under full alpha.
            var items = new List<ImageLUTBuilderItem> { new ImageLUTBuilderItemInvert(8), new ImageLUTBuilderItemGamma(1.0, 8) };
            using (var lut = ImageLUTBuilder.BuildLUT(items, ImageFormat.GrayscaleUnsigned8Bit, 0, 255, ImageFormat.Color32BitPixelOrder, null))
            {
                Assert.Equal(4, lut.BytesPerElement);
                Assert.Equal(0xFFFFFFFFu, (uint)lut.ToArray()[0]);
                var source = new Image(2, 1, 0, ImageFormat.GrayscaleUnsigned8Bit);
                ((byte*)source.PixelData)[0] = 0;
                ((byte*)source.PixelData)[1] = 255;
                var destination = new Image(2, 1, 0, ImageFormat.Color32BitPixelOrder);
                // Each source pixel indexes LutData and its entry is written out, so 0 becomes
                // white and 255 opaque black.
                new ImageLUT { Source = source, Destination = destination, LutData = lut }.Execute();
                Assert.Equal(0xFFFFFFFFu, Pixel32(destination, 0, 0));
                Assert.Equal(0xFF000000u, Pixel32(destination, 1, 0));
            }
            // With no items and the same 8-bit format in and out, the table maps each value to
            // itself.
            using (var identity = ImageLUTBuilder.BuildLUT(new List<ImageLUTBuilderItem>(), ImageFormat.GrayscaleUnsigned8Bit, 0, 255, ImageFormat.GrayscaleUnsigned8Bit, null))
                Assert.True(identity.IsIdentityLUT);
            // The padding built from 0, 9 and red sets entry 9 to opaque red, 0xFFFF0000.
            using (var padded = ImageLUTBuilder.BuildLUT(new List<ImageLUTBuilderItem>(), ImageFormat.GrayscaleUnsigned8Bit, 0, 255, ImageFormat.Color32BitPixelOrder, new ImageLUTBuilderPixelPadding(0, 9, Color.Red)))
                Assert.Equal(unchecked((int)0xFFFF0000), padded.ToArray()[9]);
        }

        // 12.5
        [Fact]
        public void MinMaxCopyClearAndResize()
        {
            var signed = Row16(ImageFormat.GrayscaleSigned16Bit, 5, -300, 40);
            // The pixels are read as signed 16-bit, so -300, not its unsigned bit pattern 65236,
            // is the minimum.
            var minMax = new ImageMinMax { Source = signed };
            minMax.Execute();
            Assert.Equal(-300, minMax.Min);
            Assert.Equal(40, minMax.Max);

            var copy = ImageCopy.Execute(signed, true);
            Assert.Equal(-300, ((short*)copy.PixelData)[1]);

            var source = new Image(2, 1, 0, ImageFormat.GrayscaleUnsigned8Bit);
            ((byte*)source.PixelData)[0] = 0;
            ((byte*)source.PixelData)[1] = 200;
            var wide = new Image(4, 1, 0, ImageFormat.GrayscaleUnsigned8Bit);
            // Nearest neighbour repeats each source pixel twice across the doubled width.
            new ImageResize { Source = source, Destination = wide, InterpolationMethod = InterpolationMethod.InterpolationNN }.Execute();
            Assert.Equal(new[] { 0, 0, 200, 200 }, Bytes(wide));
            // The expected values fit sampling at pixel centres: destination x maps to (x + 0.5) ×
            // 2 / 4 - 0.5, giving -0.25, 0.25, 0.75 and 1.25, clamped to 0..1, which yields 0, 50,
            // 150 and 200.
            new ImageResize { Source = source, Destination = wide, InterpolationMethod = InterpolationMethod.InterpolationLinear }.Execute();
            Assert.Equal(new[] { 0, 50, 150, 200 }, Bytes(wide));

            // Every method keeps a flat image flat.
            var flat = Filled(5, 5, ImageFormat.Color32BitPixelOrder, 0x7F336699);
            // Enum.GetValues yields every interpolation method; each resizes 5 × 5 to 3 × 8 and is
            // checked at the far corner (2, 7), alpha 0x7F included.
            foreach (InterpolationMethod method in Enum.GetValues(typeof(InterpolationMethod)))
            {
                var resized = Filled(3, 8, ImageFormat.Color32BitPixelOrder, 0);
                new ImageResize { Source = flat, Destination = resized, InterpolationMethod = method }.Execute();
                Assert.Equal(0x7F336699u, Pixel32(resized, 2, 7));
            }
        }

        // 12.6
        [Fact]
        public void BitmapBufferComposites()
        {
            using (var buffer = new BitmapBuffer())
            using (var red = Filled(4, 4, ImageFormat.Color32BitPixelOrder, unchecked((int)0xFFFF0000)))
            using (var halfGreen = Filled(4, 4, ImageFormat.Color32BitPixelOrder, unchecked((int)0x8000FF00)))
            using (var target = new Bitmap(10, 10, PixelFormat.Format32bppArgb))
            {
                // The buffer is sized to 10 × 10 and cleared to blue before anything is drawn.
                buffer.Resize(new Size(10, 10));
                buffer.Clear(Color.Blue);
                // Red copied to x 8..11 is clipped at the buffer's width of 10, so x 9 is red and
                // x 7 is still blue.
                buffer.BltImage(red, new Rectangle(8, 0, 4, 4), new Rectangle(0, 0, 4, 4));
                // Green at alpha 0x80 over blue gives green 255 × 128/255 = 128 and blue 255 ×
                // 127/255 = 127.
                buffer.BlendImage(halfGreen, new Rectangle(0, 6, 4, 4), new Rectangle(0, 0, 4, 4));
                using (var g = Graphics.FromImage(target))
                    buffer.Draw(g, new Rectangle(0, 0, 10, 10), new Rectangle(0, 0, 10, 10));
                Assert.Equal(Color.Red.ToArgb(), target.GetPixel(9, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), target.GetPixel(7, 0).ToArgb());
                Assert.Equal(Color.FromArgb(255, 0, 128, 127).ToArgb(), target.GetPixel(0, 9).ToArgb());
                using (var g = Graphics.FromImage(target))
                    buffer.AlphaBlend(g, red, new Rectangle(0, 0, 2, 2), new Rectangle(0, 0, 2, 2), 0.5f);
                Assert.Equal(Color.FromArgb(255, 128, 0, 127).ToArgb(), target.GetPixel(1, 1).ToArgb());
            }
        }

        // 12.7
        [Fact]
        public void DataIsResampled()
        {
            // The expected values fit area averaging, with 2.5 inputs per output: (10 + 20 + 15) /
            // 2.5 = 18 and (15 + 40 + 50) / 2.5 = 42, where each 15 is half of 30.
            Assert.Equal(new[] { 18, 42, 68, 92 }, DataInterpolation.Scale(new[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 }, 4));
            // Enlarging 2 values to 4 samples the source at 0, 0.5, 1 and 1.5, the last clamped to
            // the final value, giving 10, 15, 20 and 20.
            Assert.Equal(new[] { 10.0, 15.0, 20.0, 20.0 }, DataInterpolation.Scale(new[] { 10.0, 20.0 }, 4));
        }

        [Fact]
        public void EnlargedDoublesKeepTheirFractions()
        {
            // A gap of 1 between the inputs must give 10.5, so interpolated doubles are not
            // rounded.
            Assert.Equal(new[] { 10.0, 10.5, 11.0, 11.0 }, DataInterpolation.Scale(new[] { 10.0, 11.0 }, 4));
        }

        // 12.8
        [Fact]
        public void UptakeAndEnhancementMaps()
        {
            // Three single-pixel cases side by side: pixel 0 goes from 100 to 200, pixel 1 from 0
            // to 50, and pixel 2 stays at 0.
            var pre = Row16(ImageFormat.GrayscaleUnsigned16Bit, 100, 0, 0);
            var early = Row16(ImageFormat.GrayscaleUnsigned16Bit, 200, 50, 0);
            var post = Row16(ImageFormat.GrayscaleUnsigned16Bit, 150, 0, 0);
            // A zero pre-contrast pixel: any early signal is the full uptake, none is no uptake.
            Assert.Equal(new[] { 85, 255, 0 }, Bytes(ImageParametricMap.CalculateUptakeImage(early, pre)));
            Assert.Equal(64, Bytes(ImageParametricMap.CalculateEnhancementImage(early, pre, post))[0]);
        }

        // 12.9
        [Fact]
        public void MemoryBlocksStreamsAndPngSave()
        {
            using (var a = UnmanagedMemory.Allocate(4))
            using (var b = UnmanagedMemory.Allocate(4))
            {
                // Both blocks have SizeUsed 1, so Compare sees only the byte 1 against 2 and gives
                // -1.
                a.Pointer[0] = 1;
                b.Pointer[0] = 2;
                a.SizeUsed = b.SizeUsed = 1;
                Assert.Equal(-1, UnmanagedMemory.Compare(a, b));
                // After growing to 70000 bytes, the block's last byte can be written and comes out
                // through Write.
                a.Resize(70000);
                Assert.Equal(70000u, a.Length);
                a.Pointer[69999] = 9;
                var written = new MemoryStream();
                a.Write(written, 70000);
                Assert.Equal(9, written.ToArray()[69999]);
                b.SizeUsed = 1;
                // With SizeUsed 1, GetStream yields the block's first byte, 2.
                Assert.Equal(2, b.GetStream().ReadByte());
            }

            var image = Filled(3, 2, ImageFormat.GrayscaleUnsigned8Bit, 200);
            Assert.Equal(32, ImageHelper.GetPixelDataStream(image).Length);
            // The PNG is written under a random temporary name, read back as opaque grey 200 at
            // its last pixel, then deleted.
            string file = Path.Combine(Path.GetTempPath(), "imageproc" + Path.GetRandomFileName() + ".png");
            ImageHelper.Save(image, file);
            using (var saved = new Bitmap(file))
                Assert.Equal(Color.FromArgb(200, 200, 200).ToArgb(), saved.GetPixel(2, 1).ToArgb());
            File.Delete(file);
        }

        // Rules the jobs rest on.

        [Fact]
        public void CopyClipsFarEdgesAndNegativeOrigins()
        {
            var source = new Image(4, 1, 0, ImageFormat.GrayscaleUnsigned8Bit);
            for (int i = 0; i < 4; i++) ((byte*)source.PixelData)[i] = (byte)(i + 1);
            var destination = Filled(5, 1, ImageFormat.GrayscaleUnsigned8Bit, 0);
            // Source origin -1 puts the missing source column -1 at destination x 0, which stays
            // 0, while source columns 0..3 land at x 1..4; size 10 is cut down to the five
            // destination columns.
            ImageCopy.Execute(source, new Point(-1, 0), destination, new Point(0, 0), new Size(10, 1), false);
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Bytes(destination));
            // Destination origin -2 drops the first two of the three columns, so only source
            // column 2, value 3, lands at x 0.
            ImageCopy.Execute(source, new Point(0, 0), destination, new Point(-2, 0), new Size(3, 1), false);
            Assert.Equal(new[] { 3, 1, 2, 3, 4 }, Bytes(destination));
        }

        [Fact]
        public void Monochrome1IsInvertedAndSignedInputShifted()
        {
            // Signed values with MONOCHROME1, range measured and range given: the same display values.
            foreach (var range in new[] { new[] { 0, 0 }, new[] { -1000, 500 } })
            {
                var image = Row16(ImageFormat.GrayscaleSigned16Bit, -1000, -500, 0, 500);
                // The window -250/1500 spans exactly -1000 to 500 and MONOCHROME1 inverts, so the
                // lowest value shows as 255 and the highest as 0, whether the range is measured
                // (0, 0) or given.
                ImageConverter.Convert16BitTo8BitUnsigned(ref image, 16, 0, 1.0, -250, 1500, "MONOCHROME1", range[0], range[1]);
                Assert.Equal(new[] { 255, 169, 84, 0 }, Bytes(image));
            }
            var signed8 = new Image(3, 1, 0, ImageFormat.GrayscaleSigned8Bit);
            ((sbyte*)signed8.PixelData)[0] = -128;
            ((sbyte*)signed8.PixelData)[1] = 0;
            ((sbyte*)signed8.PixelData)[2] = 127;
            int offset;
            // Shifting by 2^(8-1) = 128 moves -128, 0 and 127 to 0, 128 and 255, and the shift
            // comes back in offset.
            ImageSignedToUnsigned.Execute(signed8, 8, out offset);
            Assert.Equal(new[] { 0, 128, 255 }, Bytes(signed8));
            Assert.Equal(128, offset);
            var grey = new Image(2, 1, 0, ImageFormat.GrayscaleUnsigned8Bit);
            ((byte*)grey.PixelData)[0] = 0;
            ((byte*)grey.PixelData)[1] = 200;
            // The grey is inverted into red, green and blue under alpha 255, so 0 becomes near
            // white and 200 dark; the photometric name is passed in lower case here.
            ImageConverter.ConvertTo32Bit(ref grey, "monochrome1");
            Assert.Equal(0xFFFEFEFEu, Pixel32(grey, 0, 0));
            Assert.Equal(0xFF363636u, Pixel32(grey, 1, 0));
        }

        [Fact]
        public void OutputWiderThanDestinationIsRewindowed()
        {
            using (var lut = ImageLUTBuilder.BuildLUT(new List<ImageLUTBuilderItem>(), ImageFormat.GrayscaleUnsigned16Bit, 0, 4095, ImageFormat.GrayscaleUnsigned8Bit, null))
            {
                int[] entries = lut.ToArray();
                // With no items, input 0..4095 is rescaled onto 8-bit output: 2048 × 255 / 4095 ≈
                // 127.5 lands on 127.
                Assert.Equal(new[] { 0, 127, 255 }, new[] { entries[0], entries[2048], entries[4095] });
            }
            var items = new List<ImageLUTBuilderItem> { new ImageLUTBuilderItemModalityLUTRescaleSlopeIntercept(2.0, 100) };
            // A 16-bit destination keeps the rescaled value 1000 × 2.0 + 100 = 2100 without
            // clipping.
            using (var lut = ImageLUTBuilder.BuildLUT(items, ImageFormat.GrayscaleUnsigned16Bit, 0, 1000, ImageFormat.GrayscaleUnsigned16Bit, null))
                Assert.Equal(2100, lut.ToArray()[1000]);
        }
    }
}
