// Stand-in for the render/database server (continues RenderServer.cs): the slice of a volume that
// a slicer names in RENDER, PICK, VOXEL, STAT and MASKAREA.
using System;
using System.Globalization;
using System.Linq;

/// <summary>
/// A slicer's slice: "position [plane [scale]]". Plane 0 (sagittal) lies across x, 1 (coronal)
/// across y, any other across z (axial); a position below 0 is the middle slice; scale zooms the
/// slice in a rendered image. In-plane point (a, b) is voxel (p, a, b) sagittal, (a, p, b)
/// coronal and (a, b, p) axial.
/// </summary>
internal sealed class Slice
{
    public readonly int Axis, Width, Height, Count;
    public readonly double Scale;
    public readonly double Area;
    public int Position;
    private readonly Volume volume;

    public Slice(Volume v, string text)
    {
        double[] s = text.Split(' ').Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
        int[] size = { v.Width, v.Height, v.Depth };
        double[] spacing = { v.SpacingX, v.SpacingY, v.SpacingZ };
        volume = v;
        Axis = (s.Length > 1 && (s[1] == 0 || s[1] == 1)) ? (int)s[1] : 2;
        Count = size[Axis];
        Width = size[Axis == 0 ? 1 : 0];
        Height = size[Axis == 2 ? 1 : 2];
        Area = spacing[Axis == 0 ? 1 : 0] * spacing[Axis == 2 ? 1 : 2];
        Position = (s[0] < 0) ? Count / 2 : (int)s[0];
        Scale = (s.Length > 2) ? s[2] : 1;
    }

    public int[] Voxel(int a, int b)
    {
        return (Axis == 0) ? new[] { Position, a, b } : (Axis == 1) ? new[] { a, Position, b } : new[] { a, b, Position };
    }

    /// <summary>The volume index of in-plane point (a, b), or -1 outside the volume.</summary>
    public int Index(int a, int b)
    {
        int[] p = Voxel(a, b);
        return volume.Index(p[0], p[1], p[2]);
    }

    /// <summary>
    /// The in-plane point under pixel (x, y) of a w x h image the slice is drawn in: fitted
    /// (aspect kept), zoomed by Scale and centred.
    /// </summary>
    public int Under(int w, int h, double x, double y, out int b)
    {
        double scale = Math.Min((double)w / Width, (double)h / Height) * Scale;
        b = (int)Math.Floor((y - (h - (int)(Height * scale)) / 2) / scale);
        return (int)Math.Floor((x - (w - (int)(Width * scale)) / 2) / scale);
    }
}
