#region Using Directives

#region

using DrasaBex.Aquarius.Core.Contexts;

#endregion

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Alpha blending for multi volume
    /// </summary>
    public class AlphaBlendingPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the AlphaBlendingPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the AlphaBlendingPluginContext class
        /// </remarks>        
        public AlphaBlendingPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // Shared constructor pattern: if setting the ids throws, cleanup stays false and the
            // finally disposes the half-built context.
            var cleanup = false;
            try
            {
                // Plugin id 59, version 2.0, identify this plugin; this is not a processing id.
                m_clientPluginID = 59;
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
        } // AlphaBlendingPluginContext(..)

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
    } // class AlphaBlendingPluginContext
} // namespace DrasaBex.Aquarius.ServerPlugin
