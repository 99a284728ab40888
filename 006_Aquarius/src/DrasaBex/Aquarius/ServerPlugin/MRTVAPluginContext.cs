/*
 * Extends the TVA base context with the MR client's registration values and the types its results
 * are held in, and turns a native papillary-muscles wall record into a ContourGroup. This
 * constructor runs after the base constructor, so its ID and version replace the ones the base
 * assigns. Convert reads one contour record at a fixed offset into the primary contour. It then
 * walks a begin/end address pair at the head of the record to build the secondary contours, which
 * sit 40 bytes apart.
 */
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Core.Math.Trees;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class MRTVAPluginContext : TVABasePluginContext
    {
        private int contourTrackingCount;

        public enum EngineVersion
        {
            UpTo_1_0 = 0,
            UpTo_1_1,
            UpTo_1_2,
            UpTo_1_3,
            /// <summary>
            /// CurrentEngine is an alias with the same value 3 as UpTo_1_3. The two names cannot
            /// both be case labels in one switch, and converting 3 back to a name may yield either
            /// one.
            /// </summary>
            CurrentEngine = UpTo_1_3,
        };

        public MRTVAPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // The flag becomes true only after every assignment succeeds. If one throws, the
            // finally block disposes the base before the exception leaves the constructor; a
            // normally constructed object is not disposed here.
            bool cleanupNecessary = false;
            try
            {
                // Register client plugin ID
                m_clientPluginID = 41;
                // These overwrite the 22, 2 and 0 that the TVABasePluginContext constructor
                // assigned just before, leaving ID 41 and version 2.1 in the fields.
                m_clientPluginMajorVersion = 2;  // set initial versions
                m_clientPluginMinorVersion = 1;  // set initial versions    

                cleanupNecessary = true;
            }
            finally
            {
                if (!cleanupNecessary)
                {
                    base.Dispose( true);
                }
            }
        }

        public enum MyocardialVolumeType
        {
            EnableMyocardialVolumeCalculation = 0,
            ExcludePapillaryInMyocardialMass = 1,
            IncludePapillaryInMyocardialMass = 2,
            UnknownVolumeType = 3
        };

        public enum ProcessingType
        {
            LVROIComputation = 0,
            InnerOuterWallComputation = 1,
            CardiacIndexesComputation = 2,
            PolarMapComputation = 3,
            DetectVentricleByClick = 4,
            ContourTracking = 5,
            AutoThresholdCalculation = 6,
            PapillaryMuscleExtraction = 7,
            UnknownProcessing = 8
        };

        public class MyocardialVolumeOptions : TVABasePluginContext.WallMetrics
        {
            public MyocardialVolumeType VolumeType;
        };

        public class CardiacVolumeResult : TVABasePluginContext.CardiacIndexes
        {
            public List<float> Volumes;
            public List<float> Masses;
        };

        /// <summary>
        /// This class is a placeholder for internal data
        /// </summary>   
        public class PapillaryMuscleData
        {
            public PapillaryRange Range;
            public PapillaryPoint[] Points;
            public int[] PointIndices;
            public PapillaryBounds Bounds;
            public PapillaryIndexPair Counts;
            public ValueType[] Weights;

            public class PapillaryPoint
            {
                public ValueType X;
                public ValueType Y;
            }

            public class PapillaryRange
            {
                public int Start;
                public int End;
            }

            public class PapillaryBounds
            {
                public ValueType Minimum;
                public ValueType Maximum;
            }

            public class PapillaryIndexPair
            {
                public int First;
                public int Second;
            }
        }

        /// <summary>
        /// This class is a placeholder for internal data
        /// </summary>   
        public class WallComplexSet
        {
            public WallComplex[] Walls;
            public int WallCount;
        }

        /// <summary>
        /// This is a collection of our internal wall complexes. 
        /// </summary>
        public class WallComplexList : List<WallComplex>
        {
            public WallComplexList()
                : base()
            {
            }
        }

        /// <summary>
        /// This class is a placeholder for internal data
        /// </summary>   
        public class Contour3D
        {
            public List<Vector3> Points;
            public Vector3? Centroid;
        }
        
        /// <summary>
        /// This class is a placeholder for internal data
        /// </summary>   
        public class ContourGroup
        {
            public Contour3D Primary;
            public List<Contour3D> Contours;
        };
        
        /// <summary>
        /// This class is a placeholder for internal data
        /// </summary>   
        public class ContourGroupList : List<ContourGroup>
        {
            public ContourGroupList()
                : base()
            {
            }
        }

        /// <summary>
        /// This class is a placeholder for internal data
        /// </summary>   
        public class ImageSize
        {
            public int Width;
            public int Height;
        }

        /////////////////////////////////////////////////////////////////////////////   
        // extract the wall complex from the native buffer
        private static unsafe void Convert(PapillaryMusclesWall* papillaryMusclesWall, ContourGroup contours)
        {
            Contour3D primary = new Contour3D();
            contours.Primary = primary;
            // The contour record starts 12 bytes into the wall record, and the NativeContour*
            // overload fills primary from it. The first two ints of the same record are read below
            // as an address pair.
            Convert((NativeContour*)((IntPtr)papillaryMusclesWall + 12), primary);

            int* forkStack = (int*)papillaryMusclesWall;
            // The two ints are the start and end addresses of a packed array of 40-byte records,
            // so their difference divided by 40 is the count. For example, start 1000 and end 1120
            // give 120 / 40 = 3 contours, and integer division drops any remainder.
            int cnt = (forkStack[1] - forkStack[0]) / 40;
            if (cnt == 0)
            {
                // An empty array leaves Contours null rather than an empty list, so callers must
                // test for null before iterating.
                contours.Contours = null;
            }
            else
            {
                contours.Contours = new List<Contour3D>(cnt);
                for (int index = 0; index < cnt; index++)
                {
                    contours.Contours.Add(new Contour3D());
                    // Each element is added first so that Contours[index] exists. Its address is
                    // the int start plus index times the 40-byte stride, so index 2 begins 80
                    // bytes past the start.
                    Convert((NativeContour*)(forkStack[0] + index * 40), contours.Contours[index]);
                }
            }
        }
    }

} // namespace
