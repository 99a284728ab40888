using System;
using System.Collections.Generic;

namespace DrasaBex.Aquarius.Core.Math.Trees
{
    /// <summary>
    ///   The engine's records hold 32-bit vectors: begin at +0, end at +4, capacity at +8; a point
    ///   is three floats (12 bytes).
    /// </summary>
    internal partial class TreeCollectionHelper
    {
        /// <summary>
        ///   A tree record (28 bytes): its points as a vector at +0, id at +12, parent id at +16.
        /// </summary>
        public static unsafe void ConvertAqTreeToTree(ElementRef2* srcTree, Tree dstTree)
        {
            dstTree.Id = *(int*)((IntPtr)srcTree + 12);
            dstTree.ParentId = *(int*)((IntPtr)srcTree + 16);
            ReadPoints((int*)srcTree, dstTree.Points);
        }

        /// <summary>
        ///   A contour set: a vector of contours (12 bytes each, a vector of points); one wall
        ///   complex a contour, its phase the contour's index.
        /// </summary>
        public static unsafe void ConvertAqContoursToWallComplex(NativeContourSet* srcContours, List<WallComplex> dstWalls, bool isEpicardial)
        {
            int begin = *(int*)srcContours;
            int count = (*(int*)((IntPtr)srcContours + 4) - begin) / 12;
            for (int index = 0; index < count; index++)
            {
                var wall = new WallComplex { Phase = index, IsEpicardial = isEpicardial };
                ReadPoints((int*)(begin + index * 12), wall.Points);
                dstWalls.Add(wall);
            }
        }

        /// <summary>
        ///   A polar map: a vector of floats, one value a segment.
        /// </summary>
        public static unsafe void ConvertAqPolarMapToWallComplex(NativePolarMap* srcMap, WallComplex.PolarMapDataType dataType, List<WallComplex> dstWalls)
        {
            int begin = *(int*)srcMap;
            int count = (*(int*)((IntPtr)srcMap + 4) - begin) / 4;
            var wall = new WallComplex { DataType = dataType };
            for (int index = 0; index < count; index++)
                wall.Values.Add(*(float*)(begin + index * 4));
            dstWalls.Add(wall);
        }

        internal static unsafe void ReadPoints(int* vector, List<Vector3> points)
        {
            int begin = vector[0];
            int count = (vector[1] - begin) / 12;
            for (int index = 0; index < count; index++)
            {
                float* point = (float*)(begin + index * 12);
                points.Add(new Vector3(point[0], point[1], point[2]));
            }
        }
    }
}
