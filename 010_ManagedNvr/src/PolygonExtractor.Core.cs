using System;
using System.Collections.Generic;
using System.Drawing;

public partial class PolygonExtractor
{
    /// <summary>
    /// Collects the edge pixels of the mask (set pixels with an unset or outside 4-neighbour) in
    /// row-major order. False when the mask has none.
    /// </summary>
    private unsafe bool CollectEdgePoints(ref Point[] points, byte* data)
    {
        List<Point> edge = new List<Point>();
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                if (IsSet(data, x, y) && (!IsSet(data, x - 1, y) || !IsSet(data, x + 1, y) || !IsSet(data, x, y - 1) || !IsSet(data, x, y + 1)))
                {
                    edge.Add(new Point(x, y));
                }
            }
        }
        points = edge.ToArray();
        return points.Length != 0;
    }

    /// <summary>
    /// Traces the outer contour of the first mask region (row-major) clockwise with the Moore
    /// neighbourhood. HorizontalLoop repeats the first point at the end, Smoothing averages each
    /// point with its two neighbours, and without IgnoreNumOfPoints a contour of fewer than
    /// three points fails.
    /// </summary>
    private unsafe bool TraceContour(byte* data, ref Point[] points, int options)
    {
        int start = -1;
        for (int i = 0; i < width * height && start < 0; i++)
        {
            if (GetPixel(data, i) != 0)
            {
                start = i;
            }
        }
        if (start < 0)
        {
            points = new Point[0];
            return false;
        }
        int[] dx = { 1, 1, 0, -1, -1, -1, 0, 1 };
        int[] dy = { 0, 1, 1, 1, 0, -1, -1, -1 };
        List<Point> contour = new List<Point>();
        Point first = new Point(start % width, start / width);
        Point current = first;
        int direction = 7;
        int limit = width * height * 4;
        do
        {
            contour.Add(current);
            int searchFrom = (direction % 2 == 0) ? (direction + 7) % 8 : (direction + 6) % 8;
            bool found = false;
            for (int k = 0; k < 8; k++)
            {
                int d = (searchFrom + k) % 8;
                if (IsSet(data, current.X + dx[d], current.Y + dy[d]))
                {
                    current = new Point(current.X + dx[d], current.Y + dy[d]);
                    direction = d;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                break;
            }
        }
        while (current != first && contour.Count < limit);
        if ((options & (int)PolygonListOption.Smoothing) != 0 && contour.Count > 2)
        {
            Point[] smoothed = new Point[contour.Count];
            for (int i = 0; i < contour.Count; i++)
            {
                Point before = contour[(i + contour.Count - 1) % contour.Count];
                Point after = contour[(i + 1) % contour.Count];
                smoothed[i] = new Point((int)Math.Round((before.X + contour[i].X + after.X) / 3.0), (int)Math.Round((before.Y + contour[i].Y + after.Y) / 3.0));
            }
            contour = new List<Point>(smoothed);
        }
        if ((options & (int)PolygonListOption.HorizontalLoop) != 0)
        {
            contour.Add(contour[0]);
        }
        points = contour.ToArray();
        return (options & (int)PolygonListOption.IgnoreNumOfPoints) != 0 || contour.Count >= 3;
    }

    private unsafe bool IsSet(byte* data, int x, int y)
    {
        return x >= 0 && y >= 0 && x < width && y < height && GetPixel(data, y * width + x) != 0;
    }

    /// <summary>
    /// Destroys one 8-byte polygon node: its point vector (pointer slot at 0) is freed.
    /// </summary>
    private unsafe void DestroyPolygonNode(NativePolygonNode* node)
    {
        int points = *(int*)node;
        if (points != 0)
        {
            Module1.c((void*)points);
            *(int*)node = 0;
        }
    }
}
