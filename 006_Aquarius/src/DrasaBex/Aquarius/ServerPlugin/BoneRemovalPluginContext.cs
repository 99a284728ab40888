#region

using System.Collections.Generic;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Bone Removal Client Context
    /// </summary>
    public partial class BoneRemovalPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the BoneRemovalPluginContext class.
        /// </summary>
        /// <param name="volumeContext">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the BoneRemovalPluginContext class
        /// </remarks>        
        public BoneRemovalPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
            : base(volumeContext, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 18, version 2.0.
                m_clientPluginID = 18;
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
        } // BoneRemovalPluginContext

        #endregion

        #region Public Methods

        /// <summary>
        ///   start
        /// </summary>
        /// <param name="anatomyName">the name of the anatomy</param>
        /// <param name="maskId">the id of the mask</param>
        /// <param name="mipmapLevel">the level of the mipmap</param>
        /// <param name="anatomyLabelList">anatomy label list to delete</param>
        /// <returns>true if the method succeeded</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(string anatomyName, int maskId, int mipmapLevel, List<AnatomyLabel> anatomyLabelList)
        {
            // Overload with the final flag fixed to false.
            return Start(anatomyName, maskId, mipmapLevel, anatomyLabelList, false);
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
    }
}
