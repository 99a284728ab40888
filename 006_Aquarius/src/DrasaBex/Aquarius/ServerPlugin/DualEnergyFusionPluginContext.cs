#region

using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Dual Energy Fusion Client Context
    /// </summary>
    public class DualEnergyFusionPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the DualEnergyFusionPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the DualEnergyFusionPluginContext class
        /// </remarks>        
        public DualEnergyFusionPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 45, version 2.0.
                m_clientPluginID = 45;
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
        } // DualEnergyFusionPluginContext

        #endregion

        #region Properties

        /// <summary>
        ///   Gets MonoImageMaxkeV
        /// </summary>
        /// <remarks>
        ///   MonoImagekeV の最大 keV
        /// </remarks>
        public static int MonoImageMaxkeV
        {
            // Same keV range as dual-energy bone removal; keep the two in step.
            get { return 139; }
        }

        /// <summary>
        ///   Gets MonoImageMinkeV
        /// </summary>
        /// <remarks>
        ///   MonoImagekeV の最小 keV
        /// </remarks>
        public static int MonoImageMinkeV
        {
            get { return 40; }
        }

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
    }
}
