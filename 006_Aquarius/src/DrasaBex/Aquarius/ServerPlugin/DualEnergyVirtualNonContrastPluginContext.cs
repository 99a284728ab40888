#region

using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Virtual Non Contrast Client Context
    /// </summary>
    public class DualEnergyVirtualNonContrastPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the DualEnergyVirtualNonContrastPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the DualEnergyVirtualNonContrastPluginContext class
        /// </remarks>        
        public DualEnergyVirtualNonContrastPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 43, version 2.0.
                m_clientPluginID = 43;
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
        } // DualEnergyVirtualNonContrastPluginContext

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

        #region Internal Enumerations

        /// <summary>
        /// Numeric values 0 to 3 are part of the command; keep their order.
        /// </summary>
        public enum ProcessingType
        {
            Automatic = 0,
            GenerateContrastMask = 1,
            RemoveContrast = 2,
            UnknownProcessing = 3
        } // enum ProcessingType

        #endregion
    }
}
