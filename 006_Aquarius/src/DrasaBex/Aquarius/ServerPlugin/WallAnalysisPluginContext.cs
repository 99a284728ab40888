/*
 * Binds the wall-analysis server plugin to one volume, client plugin ID 49, version 2.0. It fills
 * a native WallAnalysisInput block by byte offset.
 */
using System.Collections.Generic;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class WallAnalysisPluginContext : PluginContext
    {
        public WallAnalysisPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            this.m_clientPluginID = 49;
            this.m_clientPluginMajorVersion = 2;
            this.m_clientPluginMinorVersion = 0;
        }

        public override void OnTermination()
        {
            this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        /// <summary>
        /// Writes minThreshold at offset 4 and maxThreshold at offset 8; no ordering between them
        /// is checked.
        /// </summary>
        private unsafe void ConvertThreshold(float minThreshold, float maxThreshold, WallAnalysisInput* pWallAnalysisInput)
        {
            *(float*)((byte*)pWallAnalysisInput + 4) = minThreshold;
            *(float*)((byte*)pWallAnalysisInput + 8) = maxThreshold;
        }

        /// <summary>
        /// Writes the mask ID into the first four bytes, ahead of the thresholds that
        /// ConvertThreshold sets.
        /// </summary>
        private unsafe void ConvertMaskID(int maskID, WallAnalysisInput* pWallAnalysisInput) => *(int*)pWallAnalysisInput = maskID;

        /// <summary>
        /// DefaultMember names the inherited indexer as the default member; the class adds nothing
        /// else to List&lt;float&gt;.
        /// </summary>
        [System.Reflection.DefaultMember("Item")]
        public class FloatList : List<float>
        {
            public FloatList()
            {
            }
        }
    }
}
