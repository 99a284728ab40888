/*
 * Binds the SAT server plugin to one volume with client plugin ID 25, version 2.0. It keeps its
 * own reference to that volume and lists the processing modes.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
	public class SATPluginContext : PluginContext
	{
		/// <summary>
		/// Holds the same volume context that is handed to the base constructor.
		/// </summary>
		private VolumeContext m_volumeContext;

		public SATPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
		  : base(volumeContext, pluginInfo)
		{
			this.m_clientPluginID = 25;
			this.m_clientPluginMajorVersion = 2;
			this.m_clientPluginMinorVersion = 0;
			this.m_volumeContext = volumeContext;
		}

		public override void OnTermination()
		{
			this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
			base.OnTermination();
		}

		public enum ProcessingMode
		{
			Segment,
			AnalyzeMask,
			AnalyzeContours,
			SegmentAndAnalyze,
			AnalyzeMaskSupportCavity,
			AnalyzeContoursSupportCavity,
			UnknownMode,
		}
	}
}
