#region

using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Bone Removal Client Context
    /// </summary>
    public partial class DualEnergyBoneRemovalPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the DualEnergyBoneRemovalPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the DualEnergyBoneRemovalPluginContext class
        /// </remarks>        
        public DualEnergyBoneRemovalPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 44, version 2.0.
                m_clientPluginID = 44;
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
        } // DualEnergyBoneRemovalPluginContext

        #endregion

        #region Public Methods

        /// <summary>
        ///   Gets MonoImageMaxkeV
        /// </summary>
        /// <remarks>
        ///   MonoImagekeV の最大 keV
        /// </remarks>
        public static int MonoImageMaxkeV
        {
            // Upper bound for keV values, inclusive: 40 through 139 gives 100 levels.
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

        /// <summary>
        ///   start
        /// </summary>
        /// <param name="type">processing type</param>
        /// <param name="objectID">the id of the mask</param>
        /// <param name="blendRatio">blend ratio</param>
        /// <returns>true if the method succeeded</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(ProcessingType type, int objectID, float blendRatio)
        {
            // keV -1 selects blend mode, with the ratio passed in.
            return Start(type, objectID, -1, blendRatio);
        } // Start

        /// <summary>
        ///   start
        /// </summary>
        /// <param name="type">processing type</param>
        /// <param name="objectID">the id of the mask</param>
        /// <param name="keV">keV value</param>
        /// <returns>true if the method succeeded</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(ProcessingType type, int objectID, int keV)
        {
            // A keV request carries a fixed 0.5 blend ratio.
            return Start(type, objectID, keV, 0.5f);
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
        /// Values 0 to 3 are sent as numbers; keep their order.
        /// </summary>
        public enum ProcessingType
        {
            Automatic = 0,
            GenerateBoneMask = 1,
            RemoveBones = 2,
            UnknownProcessing = 3
        } // enum ProcessingType

        #endregion
    }
}
