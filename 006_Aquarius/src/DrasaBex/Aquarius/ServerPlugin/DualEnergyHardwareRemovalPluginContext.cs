#region

using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Hardware Removal Client Context
    /// </summary>
    public partial class DualEnergyHardwareRemovalPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the DualEnergyHardwareRemovalPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the DualEnergyHardwareRemovalPluginContext class
        /// </remarks>        
        public DualEnergyHardwareRemovalPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 53, version 2.0.
                m_clientPluginID = 53;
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
        } // DualEnergyHardwareRemovalPluginContext

        #endregion

        #region Public Methods

        /// <summary>
        ///   start
        /// </summary>
        /// <param name="type">processing type</param>
        /// <param name="objectID">the id of the mask</param>
        /// <param name="blendRatio">blend ratio</param>
        /// <param name="thresholdInPercent">threshold in percent</param>
        /// <returns>true if the method succeeded</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(ProcessingType type, int objectID, float blendRatio, int thresholdInPercent)
        {
            // keV -1 selects blend mode, with the given ratio.
            return Start(type, objectID, -1, blendRatio, thresholdInPercent);
        } // Start

        /// <summary>
        ///   start
        /// </summary>
        /// <param name="type">processing type</param>
        /// <param name="objectID">the id of the mask</param>
        /// <param name="keV">keV value</param>
        /// <param name="thresholdInPercent">threshold in percent</param>
        /// <returns>true if the method succeeded</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(ProcessingType type, int objectID, int keV, int thresholdInPercent)
        {
            // A keV request carries a fixed 0.5 blend ratio.
            return Start(type, objectID, keV, 0.5f, thresholdInPercent);
        } // Start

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
            GenerateHardwareMask = 1,
            RemoveHardwares = 2,
            UnknownProcessing = 3
        } // enum ProcessingType

        #endregion
    }
}
