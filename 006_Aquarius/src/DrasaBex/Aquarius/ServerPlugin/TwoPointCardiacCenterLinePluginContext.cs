/*
 * Binds the two-point cardiac center-line server plugin to one volume with client plugin ID 6,
 * version 2.0.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math.Trees;

namespace DrasaBex.Aquarius.ServerPlugin
{
	public partial class TwoPointCardiacCenterLinePluginContext : PluginContext
	{
		public TwoPointCardiacCenterLinePluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
		  : base(volumeContext, pluginInfo)
		{
			this.m_clientPluginID = 6;
			this.m_clientPluginMajorVersion = 2;
			this.m_clientPluginMinorVersion = 0;
		}

		/// <summary>
		/// Publishes a fresh TreeCollection instead of a PluginStatus before base cleanup runs.
		/// </summary>
		public override void OnTermination()
		{
			TreeCollection obj = new TreeCollection();
			this.OnStatusUpdate((object)obj);
			base.OnTermination();
		}
	}
}
