/*
 * Binds the two-point body center-line server plugin to one volume with client plugin ID 3,
 * version 2.0.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math.Trees;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class TwoPointBodyCenterLinePluginContext : PluginContext
    {
        public TwoPointBodyCenterLinePluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            this.m_clientPluginID = 3;
            this.m_clientPluginMajorVersion = 2;
            this.m_clientPluginMinorVersion = 0;
        }

        /// <summary>
        /// Sends a newly built TreeCollection, not a PluginStatus, as the last status update before
        /// base termination.
        /// </summary>
        public override void OnTermination()
        {
            TreeCollection obj = new TreeCollection();
            this.OnStatusUpdate((object)obj);
            base.OnTermination();
        }
    }
}
