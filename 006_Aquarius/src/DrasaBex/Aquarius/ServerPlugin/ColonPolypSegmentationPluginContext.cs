#region

using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Polyp segmentation context
    /// </summary>
    public class ColonPolypSegmentationPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the ColonPolypSegmentationPluginContext class.
        /// </summary>
        /// <param name="volumeContext">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the ColonPolypSegmentationPluginContext class
        /// </remarks>        
        public ColonPolypSegmentationPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
            : base(volumeContext, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 36, version 2.0.
                m_clientPluginID = 36;
                m_clientPluginMajorVersion = 2;
                m_clientPluginMinorVersion = 0;
                cleanup = true;
            }
            finally
            {
                if (!cleanup)
                {
                    Dispose(true);
                } // if (!cleanup)
            } // try ~ finally
        } // ColonPolypSegmentationPluginContext

        #endregion

        #region Overrides of PluginContext

        /// <summary>
        /// Terminated is reported before the base termination runs.
        /// </summary>
        public override void OnTermination()
        {
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        #endregion
    } // class ColonPolypSegmentationPluginContext
} // namespace DrasaBex.Aquarius.ServerPlugin
