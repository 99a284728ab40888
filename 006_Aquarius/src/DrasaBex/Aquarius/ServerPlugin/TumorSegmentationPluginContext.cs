/*
 * Binds the tumor-segmentation server plugin to one volume or a set of volumes. Only the
 * single-volume form registers client plugin ID 63, version 2.0.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
	public class TumorSegmentationPluginContext : PluginContext
	{
		/// <summary>
		/// Unlike the single-volume constructor, this sets no client plugin ID or version and
		/// leaves the base values in place.
		/// </summary>
		public TumorSegmentationPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
		  : base(volumeContextCollection, pluginInfo)
		{
		}

		public TumorSegmentationPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
		  : base(volumeContext, pluginInfo)
		{
			this.m_clientPluginID = 63;
			this.m_clientPluginMajorVersion = 2;
			this.m_clientPluginMinorVersion = 0;
		}

		public override void OnTermination()
		{
			this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
			base.OnTermination();
		}
	}
}
