/*
 * Adds to the TVA base the enums and segmentation types for TVA requests, plus the handlers that
 * turn native result buffers into managed lists. Each handler casts the raw response pointer and
 * reads sub-records at fixed byte offsets. It converts them through TreeCollectionHelper or
 * NativeLabelReader and hands each list to OnStatusUpdate in a fixed order, timing the work with
 * the shared logger. The constructor assigns no plugin ID, so the base values stay unless
 * RegisterResultHandlers changes them.
 */
using System;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Core.Math.Trees;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///  TVAPluginContext.
    /// </summary>    
    public partial class TVAPluginContext : TVABasePluginContext
    {

        #region public constructor
        /// <summary>
        ///  TVAPluginContext Constructor
        /// </summary>
        /// <param name="volumeContextCollection">data volume and/or mask collection</param>
        /// <param name="pluginInfo">plugin's information (ex: name, version, etc.)</param>
        public TVAPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            RegisterResultHandlers();
        }
        #endregion public constructot

        public enum ProcessingChamber
        {
            LeftVentricle = 2,
            RightVentricle = 4,
            UnknownChamber = 5
        };

        public enum ProcessingType
        {
            AutomaticCardiacIndexesComputation = 0,
            AutomaticFastComputation = 1,
            AutomaticComprehensiveComputation = 2,
            AutomaticLabelComputation = 3,
            HeartFrameComputation = 4,
            AutomaticThresholdComputation = 5,
            VolumeSegmentation = 6,
            CardiacIndexesComputation = 7,
            InnerWallComputation = 8,
            OuterWallComputation = 9,
            InnerOuterWallComputation = 10,
            PolarMapComputation = 11,
            ValveLevelPropagation = 12,
            /// <summary>
            /// The numbering jumps from 12 to 20, so values 13 to 19 have no name and the enum
            /// cannot serve as a dense array index.
            /// </summary>
            ContourExtraction = 20,
            ExtractContourFromCOF = 21,
            UnknownProcessing = 22
        };

        public class LeftVentricleSegmentation
        {
            public int LabelCount;
            public List<List<AnatomyLabel>> LabelGroups;
            public List<SegmentationRange> Segments;
            public SegmentationOptions Options;
            /// <summary>
            /// SegmentationType defaults to SliceBySlice, while LabelGroups, Segments and Options
            /// stay null until assigned.
            /// </summary>
            public LVSegmentationType SegmentationType = LVSegmentationType.SliceBySlice;

            public class SegmentationOptions
            {
                public ValueType PrimaryParameter;
                public ValueType SecondaryParameter;
                public ValueType TertiaryParameter;
                public ValueType QuaternaryParameter;
                public float Threshold;
            }

            public class SegmentationRange
            {
                public int StartSlice;
                public int EndSlice;
            }

            public enum LVSegmentationType
            {
                SliceBySlice = 0,
                SeedGrow = 1
            };
        }

        /// <summary>
        /// Process the automatic labels response.
        /// </summary>
        /// <param name="iAutoLabelsResult">Pointer to the native response structure.</param>
        protected virtual unsafe void OnComputeLabelsAutoResult(AutoLabelsResult* iAutoLabelsResult)
        {
            GetLogger().b("Read anatomy label list from buffer");
            GetLogger().RestartTimer();
            // The list is passed to NativeLabelReader.a together with the response viewed as a
            // buffer header, then published as a list of label groups.
            List<List<AnatomyLabel>> list = new List<List<AnatomyLabel>>();
            NativeLabelReader.a((NativeBufferHeader*)iAutoLabelsResult, list);
            GetLogger().StopTimer();   
            GetLogger().LogMessage("Read anatomy label list from buffer");

            OnStatusUpdate(list);
        }
 
        protected virtual unsafe void OnSegmentRVVolumeResult(RVVolumeResult* iRVVolumeResult)
        {
            GetLogger().LogMessage("Read RV contour list from buffer");
            GetLogger().RestartTimer();
            var rvWallList = new List<WallComplex>();
            // The contour set starts 12 bytes into the response, so this offset must follow any
            // change in the native layout.
            TreeCollectionHelper.ConvertAqContoursToWallComplex((NativeContourSet*)((IntPtr)iRVVolumeResult + 12), rvWallList, true);
             
            GetLogger().StopTimer();  
            GetLogger().LogMessage("Read RV contour list from buffer");
            OnStatusUpdate(rvWallList); 
        }

        protected virtual unsafe void OnComputeInnerOuterWallsResult(InnerOuterWallResult* iInnerOuterWallResult)
        {
            GetLogger().b("Read Label from buffer");
            GetLogger().RestartTimer();
            List<List<AnatomyLabel>> labelList = new List<List<AnatomyLabel>>();
            // The response holds three sections spaced 12 bytes apart: contour sets at offsets 0
            // and 12, and the label buffer at 24. Labels are published first, then the set at 0
            // converted with true, then the set at 12 converted with false.
            NativeLabelReader.a((NativeBufferHeader*)((IntPtr)iInnerOuterWallResult + 24), labelList);
            GetLogger().StopTimer();
            GetLogger().LogMessage("Read anatomy label list from buffer");
            OnStatusUpdate(labelList);

            var rvEpiList = new List<WallComplex>();
            TreeCollectionHelper.ConvertAqContoursToWallComplex((NativeContourSet*)iInnerOuterWallResult, rvEpiList, true);
            OnStatusUpdate(rvEpiList);

            var rvEndoList = new List<WallComplex>();
            TreeCollectionHelper.ConvertAqContoursToWallComplex((NativeContourSet*)((IntPtr)iInnerOuterWallResult + 12), rvEndoList, false);
            // Both wall updates have the same type, List<WallComplex>, so reordering these calls
            // changes which list a receiver gets first.
            OnStatusUpdate(rvEndoList); 
             
            GetLogger().StopTimer();  
            GetLogger().LogMessage("Read received LVROI from buffer");
        }

        protected virtual unsafe void OnComputePolarMapsResult(PolarMapResult* iPolarMapResult)
        {
            var rvWallThicknessList = new List<WallComplex>();
            // Four polar maps sit 12 bytes apart, at offsets 0, 12, 24 and 36. Each is converted
            // with its own PolarMapDataType and published as a separate list, in the order
            // thickness, intensity, thickening, segmental EF.
            TreeCollectionHelper.ConvertAqPolarMapToWallComplex((NativePolarMap*)iPolarMapResult, WallComplex.PolarMapDataType.WallThickness, rvWallThicknessList);
            OnStatusUpdate(rvWallThicknessList);

            GetLogger().StopTimer();  

            GetLogger().LogMessage("Read wall thickness polar map from buffer");
            var rvWallIntensityList = new List<WallComplex>();
            TreeCollectionHelper.ConvertAqPolarMapToWallComplex((NativePolarMap*)((IntPtr)iPolarMapResult + 12), WallComplex.PolarMapDataType.WallIntensity, rvWallIntensityList);
            OnStatusUpdate(rvWallIntensityList);

            GetLogger().b("Read wall intensity polar map from buffer");
            GetLogger().RestartTimer();

            var rvWallThickeningList = new List<WallComplex>();
            TreeCollectionHelper.ConvertAqPolarMapToWallComplex((NativePolarMap*)((IntPtr)iPolarMapResult + 24), WallComplex.PolarMapDataType.WallThickening, rvWallThickeningList);
            OnStatusUpdate(rvWallThickeningList);

            GetLogger().StopTimer();
            GetLogger().LogMessage("Read wall thickening polar map from buffer");

            var rvSegmentalEFList = new List<WallComplex>();
            TreeCollectionHelper.ConvertAqPolarMapToWallComplex((NativePolarMap*)((IntPtr)iPolarMapResult + 36), WallComplex.PolarMapDataType.SegmentalEF, rvSegmentalEFList);
            OnStatusUpdate(rvSegmentalEFList);

            GetLogger().StopTimer();

            GetLogger().LogMessage("Read segmental EF polar map from buffer");
        }
    }
}
