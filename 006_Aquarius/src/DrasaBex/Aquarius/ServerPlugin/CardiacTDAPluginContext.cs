/*
 * Defines the data types a cardiac plugin context uses: points, segmentation, registration, polar
 * map and threshold data. Most collection types have a deep-copy constructor built on
 * CloneObject2Array. The constructor fixes the client plugin id at 55 with version 2.0.
 * OnExtractWallsResult checks a native contour set against the stored segmentation or registration
 * input; when the counts match, it converts the set into a WallContourResult and reports it
 * through OnStatusUpdate. One static TimingLogger, reached through GetLogger, is started by
 * IsReady and is stopped and written to when a count does not match.
 */
#region

using System.Diagnostics;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Plugin context class for cardiac TDA.
    /// </summary>
    public partial class CardiacTDAPluginContext : PluginContext
    {
        #region methods

        /// <summary>
        /// Deep-copies an array of points. A null array gives null, an empty one gives a new empty
        /// array, and each element becomes a new Point2D through the copy constructor. A null
        /// element throws NullReferenceException inside that constructor.
        /// </summary>
        public static Point2D[] CloneObject2Array(Point2D[] polygon)
        {
            Point2D[] clonedOject = null;

            if (polygon == null) return clonedOject;

            var polygonLength = polygon.Length;

            clonedOject = new Point2D[polygonLength];
            for (var index = 0; index < polygon.Length; index++)
                clonedOject[index] = new Point2D(polygon[index]);

            return clonedOject;
        }

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the CardiacTDAPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the CardiacTDAPluginContext class
        /// </remarks>        
        public CardiacTDAPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // cleanup becomes true only after every step in the try block has finished,
            // RegisterResultHandlers included. If any step throws, the finally block disposes the
            // partly built context and the exception still leaves the constructor.
            var cleanup = false;
            try
            {
                m_clientPluginID = 55;
                m_clientPluginMajorVersion = 2;
                m_clientPluginMinorVersion = 0;
                RegisterResultHandlers();

                cleanup = true;
            }
            finally
            {
                if (!cleanup)
                {
                    Dispose(true);
                } // if (!cleanup)
            }
        } // CardiacTDAPluginContext(..)

        #endregion

        #region Overrides of PluginContext

        /// <summary>
        /// Sends the Terminated status first, so it goes out before any base termination work runs.
        /// </summary>
        public override void OnTermination()
        {
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        #endregion

        #region Public Structures

        public partial class TimingLogger
        {
            private string message;
            /// <summary>
            /// When stopwatch is null, StartTimer and StopTimer do nothing and LogElapsed writes
            /// the message without a time; the constructor leaves it null.
            /// </summary>
            private Stopwatch stopwatch;

            #region logger methods

            /// <summary>
            ///   これまでにストップウォッチは止めていたとしても、呼び出されたところからストップウォッチによる実行時間を計測
            /// </summary>
            public void StartTimer()
            {
                // Reset clears any earlier elapsed time, so the measurement starts from zero at
                // this call.
                var timer = stopwatch;
                if (timer != null)
                {
                    timer.Reset();
                    stopwatch.Start();
                }
            }

            /// <summary>
            ///   ストップウォッチを止める
            /// </summary>
            public void StopTimer()
            {
                var timer = stopwatch;
                if (timer != null)
                {
                    timer.Stop();
                }
            }

            /// <summary>
            ///   指定された文字列とストップウォッチによる実行時間をログに記録
            /// </summary>
            /// <param name="inMessage">出力したい文字列</param>
            public void LogElapsed(string inMessage)
            {
                string outputMessage;
                var timer = stopwatch;
                if (timer == null)
                {
                    outputMessage = inMessage;
                }
                else
                {
                    // Example: "Load" with 250 ms elapsed becomes "Load : 250 msec". Elapsed time
                    // builds up across Start/Stop pairs until StartTimer resets it.
                    var elapasedTimeMsec = timer.ElapsedMilliseconds;
                    outputMessage = string.Format("{0} : {1} msec", inMessage, elapasedTimeMsec.ToString());
                } // if (timer == null)

                Output(outputMessage);
            }

            #endregion


            public TimingLogger()
            {
                message = null;

                stopwatch = null;
            } // コンストラクタ
        }

        /// <summary>
        /// A mutable 2-D float point. The parameterless constructor gives (0, 0), and the copy
        /// constructor reads both fields of source, so source must not be null.
        /// </summary>
        public class Point2D
        {
            #region variables

            public float X;
            public float Y;

            #endregion

            #region constructors

            /// <summary>
            ///   clone constructor
            /// </summary>
            /// <param name="source">clone source object</param>
            public Point2D(Point2D source)
            {
                X = source.X;
                Y = source.Y;
            }

            public Point2D(float x_, float y_)
            {
                X = x_;
                Y = y_;
            }

            public Point2D()
            {
                X = 0.0f;
                Y = 0.0f;
            }

            #endregion
        }

        /// <summary>
        /// A row/column integer pair; both fields are 0 by default, and the copy constructor throws
        /// on a null source.
        /// </summary>
        public class IntPoint
        {
            #region variables

            public int Row;
            public int Column;

            #endregion

            #region constructors

            /// <summary>
            ///   clone constructor
            /// </summary>
            public IntPoint(IntPoint source)
            {
                Row = source.Row;
                Column = source.Column;
            }

            public IntPoint()
            {
            }

            #endregion
        }

        public class SegmentationData
        {
            #region variables

            public ContourSegment[] Contours;
            public IntPoint Origin;
            public bool IsClosed;

            /// <summary>
            /// Deep copy: Contours stays null when the source has none; otherwise each segment is
            /// copied with its own points. Origin always goes through IntPoint's copy constructor,
            /// so a source with a null Origin throws.
            /// </summary>
            public SegmentationData(SegmentationData source)
            {
                int index;

                var contours = source.Contours;
                if (contours != null)
                {
                    var length = contours.Length;
                    Contours = new ContourSegment[length];
                    for (index = 0; index < contours.Length; index++)
                        Contours[index] = new ContourSegment(contours[index]);
                }

                Origin = new IntPoint(source.Origin);
                IsClosed = source.IsClosed;
            }

            public SegmentationData()
            {
            }

            /// <summary>
            /// Counts a null Contours array as zero, the same rule OnExtractWallsResult uses for
            /// its expected count.
            /// </summary>
            public int GetContourCount()
            {
                if (Contours == null) return 0;

                return Contours.Length;
            }

            #endregion

            #region component

            /// <summary>
            /// The copy constructor duplicates both end points, so neither may be null in the
            /// source.
            /// </summary>
            public class ContourSegment
            {
                public Point2D StartPoint;
                public Point2D EndPoint;
                public int Index;
                public int PointCount;

                public ContourSegment(ContourSegment source)
                {
                    StartPoint = new Point2D(source.StartPoint);
                    EndPoint = new Point2D(source.EndPoint);
                    Index = source.Index;
                    PointCount = source.PointCount;
                }

                public ContourSegment()
                {
                }
            }

            #endregion
        }

        /// <summary>
        /// OnExtractWallsResult sets only IsInnerWall before passing this object to Convert and
        /// then to OnStatusUpdate.
        /// </summary>
        public class WallContourResult
        {
            #region variables

            public bool IsInnerWall;

            public ContourSlice[][] Slices;

            #endregion

            #region component

            public class ContourSlice
            {
                public int SliceIndex;
                public int PointIndex;
                public Point2D Center;
                public Point2D[] Points;
            }

            #endregion
        }

        public class RegistrationData
        {
            #region variables

            public RegistrationContour[] Contours;
            public IntPoint Origin;

            /// <summary>
            /// Same deep-copy rule as SegmentationData: a null Contours stays null, each contour is
            /// copied, and a null Origin throws.
            /// </summary>
            public RegistrationData(RegistrationData source)
            {
                int index;

                var contours = source.Contours;
                if (contours != null)
                {
                    var length = contours.Length;
                    Contours = new RegistrationContour[length];
                    for (index = 0; index < contours.Length; index++)
                        Contours[index] = new RegistrationContour(contours[index]);
                }

                Origin = new IntPoint(source.Origin);
            }

            public RegistrationData()
            {
            }

            public int GetContourCount()
            {
                if (Contours == null) return 0;

                return Contours.Length;
            }

            #endregion

            #region component

            public class RegistrationContour
            {
                public int Index;
                public int PointCount;
                public Point2D[] OuterPoints;
                public Point2D[] InnerPoints;

                /// <summary>
                /// Both point arrays go through CloneObject2Array, so a null array stays null in
                /// the copy and a non-null array gets fresh Point2D objects.
                /// </summary>
                public RegistrationContour(RegistrationContour source)
                {
                    Index = source.Index;
                    PointCount = source.PointCount;
                    OuterPoints = CloneObject2Array(source.OuterPoints);
                    InnerPoints = CloneObject2Array(source.InnerPoints);
                }

                public RegistrationContour()
                {
                }
            }

            #endregion
        }

        public class PolarMapData
        {
            #region variables

            public PolarMapSegment[] Segments;

            /// <summary>
            /// There is no Origin to copy here, so a source with null Segments gives a copy with
            /// null Segments and nothing throws.
            /// </summary>
            public PolarMapData(PolarMapData source)
            {
                int index;

                var segments = source.Segments;
                if (segments != null)
                {
                    var length = segments.Length;
                    Segments = new PolarMapSegment[length];
                    for (index = 0; index < segments.Length; index++)
                        Segments[index] = new PolarMapSegment(segments[index]);
                }
            }

            public PolarMapData()
            {
            }

            public int GetSegmentCount()
            {
                if (Segments == null) return 0;

                return Segments.Length;
            }

            #endregion

            #region component

            public class PolarMapSegment
            {
                public int Ring;
                public int Sector;
                public int Value;
                public Point2D[] Boundary;

                public PolarMapSegment(PolarMapSegment source)
                {
                    Ring = source.Ring;
                    Sector = source.Sector;
                    Value = source.Value;
                    Boundary = CloneObject2Array(source.Boundary);
                }

                public PolarMapSegment()
                {
                }
            }

            #endregion
        }

        public class ThresholdData
        {
            #region variables

            public ThresholdRange[] Ranges;

            #endregion

            #region component

            public class ThresholdRange
            {
                public int MinIndex;
                public int MaxIndex;
                public int Count;
                public float MinValue;
                public float MaxValue;
            }

            #endregion
        }

        #endregion

        #region wall extraction result convert related

        /// <summary>
        ///   parameter conversion from a plugin object to server events "OnExtractWallsResult" parameter
        ///   だだし、セグメンテーションと変形のときにしか使われない
        /// </summary>
        /// <param name="ioContours">output object</param>
        /// <param name="isInnerWall">input object</param>
        private unsafe void OnExtractWallsResult(NativeContourSet* ioContours, [MarshalAs(UnmanagedType.U1)] bool isInnerWall)
        {
            bool hasLvAndRvSegmentation;
            bool hasLvVentricleRegistration;
            int expectingArraySize1;
            int expectingArraySize2;
            int existingArraySize1;
            int existingArraySize2;

            // The stored inputs decide the path. With neither one set, no check runs, and a
            // WallContourResult carrying only IsInnerWall is still reported.
            var segmentation = inputtedSegmentation;
            hasLvAndRvSegmentation = segmentation != null;

            var registration = inputtedRegistration;
            hasLvVentricleRegistration = registration != null;

            if (hasLvAndRvSegmentation)
            {
                expectingArraySize1 = segmentation.Contours == null ? 0 : segmentation.Contours.Length;
                // The native set's contour count is the difference of its first two int fields
                // divided by 12; a difference of 36 gives 3. That count must equal the number of
                // input contours, where a null Contours counts as 0.
                existingArraySize1 = (*(int*)((byte*)ioContours + 4) - *(int*)ioContours) / 12;
                if (expectingArraySize1 != existingArraySize1)
                {
                    // On a mismatch, the timer started by IsReady is stopped and the error is
                    // logged with the elapsed time. The method then returns without sending any
                    // status, so listeners get no result for this call.
                    GetLogger().StopTimer();
                    GetLogger().LogElapsed("Error: read contours count is not equal to input count.");
                    return;
                }
            } // if (hasLvAndRvSegmentation)

            if (hasLvVentricleRegistration)
            {
                expectingArraySize2 = registration.Contours == null ? 0 : registration.Contours.Length;
                // Runs the same check against the registration; when both inputs are set, both
                // checks must pass.
                existingArraySize2 = (*(int*)((byte*)ioContours + 4) - *(int*)ioContours) / 12;
                if (expectingArraySize2 != existingArraySize2)
                {
                    GetLogger().StopTimer();
                    GetLogger().LogElapsed("Error: read contours count is not equal to input count.");
                    return;
                }
            }

            var segmentationAndRegistration = new WallContourResult
            {
                IsInnerWall = isInnerWall
            };

            // Segmentation wins when both inputs are set; the registration is converted only when
            // no segmentation is stored.
            if (hasLvAndRvSegmentation)
            {
                Convert(ioContours, inputtedSegmentation, segmentationAndRegistration);
            }
            else if (hasLvVentricleRegistration)
            {
                Convert(ioContours, inputtedRegistration, segmentationAndRegistration);
            }

            OnStatusUpdate(segmentationAndRegistration);

        } // OnExtractWallsResult(..)

        #endregion

        public enum ProcessingType
        {
            InnerOuterWallComputation = 0,

            PolarMapComputation = 1,

            RegistrationComputation = 2,

            Unknown = 3
        }

        /// <summary>
        /// CurrentEngine is an alias of UpTo_1_1, so both have the value 0.
        /// </summary>
        public enum EngineVersion
        {
            UpTo_1_1 = 0,

            CurrentEngine = UpTo_1_1
        }

        #region variables

        /// <summary>
        /// Static, so every CardiacTDAPluginContext shares one TimingLogger.
        /// </summary>
        private static TimingLogger logger;

        private TimingLogger pluginLogger;

        private static Stopwatch stopwatch;
        /// <summary>
        /// OnExtractWallsResult reads these two inputs; whichever is non-null selects the
        /// conversion, and segmentation is checked first.
        /// </summary>
        private SegmentationData inputtedSegmentation;

        private RegistrationData inputtedRegistration;
        private PolarMapData inputtedPolarMap;

        #endregion

        #region methods

        /// <summary>
        /// Creates the shared logger on the first call and returns that same object on every later
        /// call.
        /// </summary>
        public static TimingLogger GetLogger()
        {
            if (logger == null)
            {
                logger = new TimingLogger();
            }

            return logger;
        }

        #region conversion

        /// <summary>
        /// Returns true only when the context is neither terminated nor already running, and in
        /// that case it also restarts the shared timer. A false result leaves the timer untouched.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsReady()
        {
            if (!IsTerminated && !isRunning)
            {
                GetLogger().StartTimer();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes X and then Y into two floats in a row starting at float2, so the caller must
        /// supply room for at least two floats.
        /// </summary>
        private unsafe void Object2ToFloat2(Point2D object2, float* float2)
        {
            *float2 = object2.X;
            *(float2 + 1) = object2.Y;
        }

        #endregion

        #endregion
    }
}
