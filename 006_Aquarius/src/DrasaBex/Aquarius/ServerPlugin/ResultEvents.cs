using System;
using DrasaBex.Aquarius.Core.Math.Trees;

// The engine's result events the contexts handle: the engine calls them by name (their parameters
// from +24 of the call), or sends them with the Finished status.
namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class TwoPointBodyCenterLinePluginContext
    {
        /// <summary>
        ///   The Finished status carries the centre-line trees (a vector of tree records) at +28.
        /// </summary>
        protected override unsafe void OnFinished(ItemA* iRequest)
        {
            var trees = new TreeCollection();
            TreeCollectionHelper.ConvertAqTreesToTreeCollection((AqTreeList*)((byte*)iRequest + 28), trees);
            OnStatusUpdate(trees);
            base.OnFinished(iRequest);
        }
    }

    public partial class TwoPointCardiacCenterLinePluginContext
    {
        /// <summary>
        ///   The Finished status carries the centre-line trees (a vector of tree records) at +28.
        /// </summary>
        protected override unsafe void OnFinished(ItemA* iRequest)
        {
            var trees = new TreeCollection();
            TreeCollectionHelper.ConvertAqTreesToTreeCollection((AqTreeList*)((byte*)iRequest + 28), trees);
            OnStatusUpdate(trees);
            base.OnFinished(iRequest);
        }
    }

    public partial class TVAPluginContext
    {
        private void RegisterResultHandlers()
        {
            m_clientRPC.Register("OnComputeLabelsAutoResult", ComputeLabelsAutoResult);
            m_clientRPC.Register("OnSegmentRVVolumeResult", SegmentRVVolumeResult);
            m_clientRPC.Register("OnComputeInnerOuterWallsResult", ComputeInnerOuterWallsResult);
            m_clientRPC.Register("OnComputePolarMapsResult", ComputePolarMapsResult);
        }

        private unsafe void ComputeLabelsAutoResult(IntPtr request, IntPtr response)
        {
            OnComputeLabelsAutoResult((AutoLabelsResult*)((byte*)request + 24));
        }

        private unsafe void SegmentRVVolumeResult(IntPtr request, IntPtr response)
        {
            OnSegmentRVVolumeResult((RVVolumeResult*)((byte*)request + 24));
        }

        private unsafe void ComputeInnerOuterWallsResult(IntPtr request, IntPtr response)
        {
            OnComputeInnerOuterWallsResult((InnerOuterWallResult*)((byte*)request + 24));
        }

        private unsafe void ComputePolarMapsResult(IntPtr request, IntPtr response)
        {
            OnComputePolarMapsResult((PolarMapResult*)((byte*)request + 24));
        }
    }

    public partial class CardiacTDAPluginContext
    {
        private void RegisterResultHandlers()
        {
            m_clientRPC.Register("OnExtractWallsResult", ExtractWallsResult);
        }

        /// <summary>
        ///   Inner-wall flag at +24, the contour set at +28.
        /// </summary>
        private unsafe void ExtractWallsResult(IntPtr request, IntPtr response)
        {
            var iRequest = (byte*)request;
            OnExtractWallsResult((NativeContourSet*)(iRequest + 28), *(int*)(iRequest + 24) != 0);
        }
    }
}
