/*
 * Binds the ribcage-removal server plugin to one volume under client plugin ID 9, version 2.0.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class RibcageRemovePluginContext : PluginContext
    {
        public RibcageRemovePluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            this.m_clientPluginID = 9;
            this.m_clientPluginMajorVersion = 2;
            this.m_clientPluginMinorVersion = 0;
        }

        /// <summary>
        /// Reports the Terminated status ahead of base.OnTermination, so the status reaches
        /// listeners first.
        /// </summary>
        public override void OnTermination()
        {
            this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }
    }
}
