using System;
using System.Collections.Generic;
using System.Reflection;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Core.Math.Trees;
using DrasaBex.Aquarius.Library.Logging;

// Readers of the engine's result records (32-bit vectors: begin at +0, end at +4).
namespace DrasaBex.Aquarius.ServerPlugin
{
    internal static class NativeLabelReader
    {
        /// <summary>
        ///   A vector of label groups (12 bytes each, a vector of labels); a label is its id and a
        ///   pointer to its UTF-8 name (8 bytes).
        /// </summary>
        public static unsafe void a(NativeBufferHeader* srcLabels, List<List<AnatomyLabel>> dstLabels)
        {
            int begin = *(int*)srcLabels;
            int count = (*(int*)((IntPtr)srcLabels + 4) - begin) / 12;
            for (int index = 0; index < count; index++)
            {
                int* group = (int*)(begin + index * 12);
                var labels = new List<AnatomyLabel>();
                for (int label = group[0]; label < group[1]; label += 8)
                    labels.Add(new AnatomyLabel(*(int*)label, Module1.Utf8ToString((sbyte*)*(int*)(label + 4))));
                dstLabels.Add(labels);
            }
        }
    }

    public abstract partial class TVABasePluginContext
    {
        public partial class Logger
        {
            public void b(string message)
            {
                name = message;
                AQiLogger.LogInformation(PluginContext.LogCategory, MethodBase.GetCurrentMethod(), message);
            }
        }
    }

    public partial class MRTVAPluginContext
    {
        /// <summary>
        ///   A contour (40 bytes): its points as a vector at +0, a centroid flag at +12 and the
        ///   centroid at +16.
        /// </summary>
        private static unsafe void Convert(NativeContour* contour, Contour3D dstContour)
        {
            dstContour.Points = new List<Vector3>();
            TreeCollectionHelper.ReadPoints((int*)contour, dstContour.Points);
            float* centroid = (float*)((IntPtr)contour + 16);
            dstContour.Centroid = *(int*)((IntPtr)contour + 12) != 0 ? new Vector3(centroid[0], centroid[1], centroid[2]) : (Vector3?)null;
        }
    }

    public partial class CardiacTDAPluginContext
    {
        public partial class TimingLogger
        {
            private void Output(string outputMessage)
            {
                message = outputMessage;
                Diag.Debug.WriteLine(outputMessage);
            }
        }

        /// <summary>
        ///   A contour set: a vector of contours (12 bytes each, a vector of 2-D points, 8 bytes
        ///   each), one a contour of the input, in its order.
        /// </summary>
        private static unsafe WallContourResult.ContourSlice ReadSlice(NativeContourSet* contours, int index, int sliceIndex)
        {
            int* contour = (int*)(*(int*)contours + index * 12);
            var points = new List<Point2D>();
            float sumX = 0, sumY = 0;
            for (int point = contour[0]; point < contour[1]; point += 8)
            {
                var value = new Point2D(*(float*)point, *(float*)(point + 4));
                sumX += value.X;
                sumY += value.Y;
                points.Add(value);
            }
            var center = points.Count == 0 ? new Point2D() : new Point2D(sumX / points.Count, sumY / points.Count);
            return new WallContourResult.ContourSlice { SliceIndex = sliceIndex, PointIndex = index, Center = center, Points = points.ToArray() };
        }

        private static unsafe void Convert(NativeContourSet* contours, SegmentationData segmentation, WallContourResult result)
        {
            var count = segmentation.GetContourCount();
            result.Slices = new WallContourResult.ContourSlice[count][];
            for (int index = 0; index < count; index++)
                result.Slices[index] = new[] { ReadSlice(contours, index, segmentation.Contours[index].Index) };
        }

        private static unsafe void Convert(NativeContourSet* contours, RegistrationData registration, WallContourResult result)
        {
            var count = registration.GetContourCount();
            result.Slices = new WallContourResult.ContourSlice[count][];
            for (int index = 0; index < count; index++)
                result.Slices[index] = new[] { ReadSlice(contours, index, registration.Contours[index].Index) };
        }
    }
}
