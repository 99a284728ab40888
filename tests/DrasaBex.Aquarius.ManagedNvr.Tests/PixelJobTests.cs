/*
 * Tests monochrome mask conversion and raster operations, RGB extraction without row padding,
 * polygon tracing from drawn masks, a hex string cipher and a four-part version comparison. The
 * private helpers build the inputs. Mask32 paints a white rectangle on a transparent 32-bit
 * bitmap. Mask1 and DrawnMask write indexed pixel buffers directly. Bits reads a 1-bit bitmap back
 * byte for byte, so assertions can check exact bit positions. Each fact builds its own bitmaps and
 * disposes them with using.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

// Jobs 10.12-10.15: bitmap conversion, polygon extraction, string cipher, version compare.
public class PixelJobTests
{
    /// <summary>
    /// The background is cleared to alpha 0 and black, so it differs from white in every channel
    /// and only the rectangle's pixels count as set; the caller disposes the returned bitmap.
    /// </summary>
    private static Bitmap Mask32(int width, int height, Rectangle set)
    {
        Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.Clear(Color.FromArgb(0, 0, 0, 0));
            g.FillRectangle(Brushes.White, set);
        }
        return bitmap;
    }

    /// <summary>
    /// Copies Stride times Height bytes, so row padding is included and row 1 starts at index
    /// Stride, not at Width / 8; the bitmap must not already be locked.
    /// </summary>
    private static byte[] Bits(Bitmap mask1bpp)
    {
        BitmapData data = mask1bpp.LockBits(new Rectangle(0, 0, mask1bpp.Width, mask1bpp.Height), ImageLockMode.ReadOnly, mask1bpp.PixelFormat);
        byte[] bytes = new byte[data.Stride * data.Height];
        System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
        mask1bpp.UnlockBits(data);
        return bytes;
    }

    /// <summary>
    /// The whole locked area is overwritten with zeros, so every bit of the new 1-bit mask starts
    /// cleared.
    /// </summary>
    private static Bitmap Mask1(int width, int height)
    {
        Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
        System.Runtime.InteropServices.Marshal.Copy(new byte[data.Stride * height], 0, data.Scan0, data.Stride * height);
        bitmap.UnlockBits(data);
        return bitmap;
    }

    [Fact]
    public void CopyBitmap_PacksSetPixelsIntoMaskBits()
    {
        using (Bitmap source = Mask32(16, 2, new Rectangle(2, 0, 3, 1)))
        using (Bitmap target = Mask1(16, 2))
        {
            BitmapConverter.CopyBitmap(source, target);
            byte[] bits = Bits(target);
            // The mask has two rows, so half the buffer length is one row's stride.
            int stride = bits.Length / 2;
            Assert.Equal(0x38, bits[0]);   // columns 2..4, most significant bit first
            Assert.Equal(0x00, bits[1]);
            // The rectangle is one row high, so the first byte of row 1 stays empty.
            Assert.Equal(0x00, bits[stride]);
        }
    }

    [Fact]
    public void ApplyRasterOp_AndOrNotCombineMasks()
    {
        using (Bitmap a = Mask1(8, 1))
        using (Bitmap b = Mask1(8, 1))
        using (Bitmap a32 = Mask32(8, 1, new Rectangle(0, 0, 4, 1)))
        using (Bitmap b32 = Mask32(8, 1, new Rectangle(2, 0, 4, 1)))
        {
            BitmapConverter.CopyBitmap(a32, a);
            BitmapConverter.CopyBitmap(b32, b);
            // a holds columns 0..3 (0xF0) and b holds columns 2..5 (0x3C); b is the destination
            // changed in place, so AND gives 0x30, OR with a then gives 0xF0, and NOTSRCCOPY
            // writes the inverse of a, 0x0F.
            BitmapConverter.ApplyRasterOp(a, b, BitmapConverter.RopCode.OpSRCAND);
            Assert.Equal(0x30, Bits(b)[0]);
            BitmapConverter.ApplyRasterOp(a, b, BitmapConverter.RopCode.OpSRCPAINT);
            Assert.Equal(0xF0, Bits(b)[0]);
            BitmapConverter.ApplyRasterOp(a, b, BitmapConverter.RopCode.OpNOTSRCCOPY);
            Assert.Equal(0x0F, Bits(b)[0]);
        }
    }

    [Fact]
    public void PixelDataForServer_DropsRowPaddingAndOrdersRgb()
    {
        using (Bitmap bitmap = new Bitmap(3, 2, PixelFormat.Format24bppRgb))
        {
            bitmap.SetPixel(0, 0, Color.FromArgb(10, 20, 30));
            bitmap.SetPixel(2, 1, Color.FromArgb(40, 50, 60));
            // A 3 x 2 24-bit bitmap has a 12-byte stride but 9 used bytes per row, so the result
            // is 18 bytes; pixel (2, 1) starts at 9 + 2 * 3 = 15, and red comes first even though
            // the bitmap stores blue first in memory.
            byte[] data = DrasaBex.Aquarius.ManagedNvr.VLIContext.RemovePaddingAndGetPixelData(bitmap);
            Assert.Equal(18, data.Length);
            Assert.Equal(new byte[] { 10, 20, 30 }, new[] { data[0], data[1], data[2] });
            Assert.Equal(new byte[] { 40, 50, 60 }, new[] { data[15], data[16], data[17] });
        }
    }

    [Fact]
    public void FillSurface_FillsBitmapAndRejectsOtherSurfaces()
    {
        using (Bitmap bitmap = new Bitmap(4, 4, PixelFormat.Format24bppRgb))
        {
            BitmapConverter.FillSurface(bitmap, Color.FromArgb(255, 1, 2, 3));
            Assert.Equal(Color.FromArgb(255, 1, 2, 3).ToArgb(), bitmap.GetPixel(3, 3).ToArgb());
        }
        // Any object that is not a Bitmap is refused with NotSupportedException rather than
        // ignored.
        Assert.Throws<System.NotSupportedException>(() => BitmapConverter.FillSurface("not a surface", Color.Red));
    }

    /// <summary>
    /// Set pixels get index 1 in 8-bit masks or a set bit in 1-bit masks, and all other pixels stay
    /// 0; Rectangle.Empty leaves the mask blank.
    /// </summary>
    private static Bitmap DrawnMask(Rectangle filled, int size = 32, PixelFormat format = PixelFormat.Format8bppIndexed)
    {
        Bitmap bitmap = new Bitmap(size, size, format);
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, size, size), ImageLockMode.WriteOnly, bitmap.PixelFormat);
        byte[] pixels = new byte[data.Stride * size];
        for (int y = filled.Top; y < filled.Bottom; y++)
        {
            for (int x = filled.Left; x < filled.Right; x++)
            {
                if (format == PixelFormat.Format1bppIndexed)
                    pixels[y * data.Stride + x / 8] |= (byte)(0x80 >> x % 8);
                else
                    pixels[y * data.Stride + x] = 1;
            }
        }
        System.Runtime.InteropServices.Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
        bitmap.UnlockBits(data);
        return bitmap;
    }

    [Fact]
    public void ExtractPolygons_TracesTheOutlineOfADrawnMask()
    {
        using (Bitmap mask = DrawnMask(new Rectangle(4, 6, 10, 5)))
        {
            Point[] points = null;
            Assert.True(new PolygonExtractor().ExtractPolygons(mask, ref points, 0));
            // A 10 x 5 rectangle has 2 * (10 + 5) - 4 = 26 border pixels, with each corner counted
            // once; its far corners are x = 4 + 10 - 1 = 13 and y = 6 + 5 - 1 = 10, and the trace
            // starts at the top-left corner.
            Assert.Equal(2 * (10 + 5) - 4, points.Length);
            Assert.Equal(new Point(4, 6), points[0]);
            Assert.Contains(new Point(13, 6), points);
            Assert.Contains(new Point(13, 10), points);
            Assert.Contains(new Point(4, 10), points);
            Assert.DoesNotContain(new Point(8, 8), points);
        }
    }

    [Fact]
    public void PolygonOptions_LoopAndPointCountRule()
    {
        using (Bitmap mask = DrawnMask(new Rectangle(4, 6, 3, 3)))
        using (Bitmap dot = DrawnMask(new Rectangle(1, 1, 1, 1)))
        using (Bitmap empty = DrawnMask(Rectangle.Empty))
        {
            Point[] points = null;
            new PolygonExtractor().ExtractPolygons(mask, ref points, (int)PolygonExtractor.PolygonListOption.HorizontalLoop);
            // With HorizontalLoop, the last point repeats the first, which closes the outline.
            Assert.Equal(points[0], points[points.Length - 1]);
            // A one-pixel mask fails by default but passes with IgnoreNumOfPoints, so a minimum
            // point count applies unless that option is set; a blank mask fails.
            Assert.False(new PolygonExtractor().ExtractPolygons(dot, ref points, 0));
            Assert.True(new PolygonExtractor().ExtractPolygons(dot, ref points, (int)PolygonExtractor.PolygonListOption.IgnoreNumOfPoints));
            Assert.False(new PolygonExtractor().ExtractPolygons(empty, ref points, 0));
        }
    }

    [Fact]
    public void ScanPolygonPoints_ListsEdgePixelsOnly()
    {
        // Unpadded rows, then rows padded to their stride: 1 bit (20 of 32 bits used) and 8 bits (30 of 32 bytes used).
        foreach (var (size, format) in new[] { (32, PixelFormat.Format8bppIndexed), (20, PixelFormat.Format1bppIndexed), (30, PixelFormat.Format8bppIndexed) })
        {
            using (Bitmap mask = DrawnMask(new Rectangle(4, 6, 5, 4), size, format))
            {
                Point[] points = null;
                Assert.True(new PolygonExtractor().ScanPolygonPoints(ref points, mask));
                // 5 * 4 = 20 pixels minus the 3 * 2 interior leaves 14 edge pixels; (8, 9) is the
                // bottom-right corner, 4 + 5 - 1 and 6 + 4 - 1.
                Assert.Equal(5 * 4 - 3 * 2, points.Length);
                Assert.Contains(new Point(8, 9), points);
            }
        }
    }

    [Fact]
    public void AesStringCipher_EncryptsAndDecryptsWithConfiguredKey()
    {
        string cipherText = null;
        string plainText = null;
        // Results come back as ints that compare with ResultCode; the cipher text is 32 uppercase
        // hex digits, that is 16 bytes.
        Assert.Equal((int)AesStringCipher.ResultCode.OK, AesStringCipher.Encrypt("patient 42", ref cipherText));
        Assert.NotEqual("patient 42", cipherText);
        Assert.Matches("^[0-9A-F]{32}$", cipherText);
        Assert.Equal((int)AesStringCipher.ResultCode.OK, AesStringCipher.Decrypt(cipherText, ref plainText));
        Assert.Equal("patient 42", plainText);
    }

    [Fact]
    public void AesStringCipher_RefusesDamagedCipherText()
    {
        string cipherText = null;
        string plainText = "unchanged";
        AesStringCipher.Encrypt("patient 42", ref cipherText);
        // Changing the hex digit at index 30 alters the last byte; Decrypt reports
        // Error_CryptDecrypt and does not assign plainText.
        string damaged = cipherText.Substring(0, 30) + (cipherText[30] == '0' ? "1" : "0") + cipherText.Substring(31);
        Assert.Equal((int)AesStringCipher.ResultCode.Error_CryptDecrypt, AesStringCipher.Decrypt(damaged, ref plainText));
        Assert.Equal("unchanged", plainText);
    }

    [Fact]
    public void KeyTuple_ComparesVersions()
    {
        KeyTuple version = new KeyTuple { First = 4, Second = 4, Third = 11, Fourth = 150 };
        Assert.True(version.IsLessThan(4, 4, 12, 0));
        Assert.False(version.IsLessThan(4, 4, 11, 150));
        Assert.True(version.IsEqual(4, 4, 11, 150));
        Assert.True(version.IsInRange(4, 4, 11, 103, 200));
        Assert.True(version.IsInRange(4, 4, 11, 150, 200));
        Assert.False(version.IsInRange(4, 4, 11, 251, 400));
    }
}
