using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///  Partial class ParametricMapPluginContext
    ///  This part contains all the methods overriden from PluginContext class
    /// </summary>    
    public partial class ParametricMapPluginContext : PluginContext
    {
        #region public constructor
        /// <summary>
        ///  ParametricMapPluginContext Constructor
        /// </summary>
        /// <param name="volumeContextCollection">data volume and/or mask collection</param>
        /// <param name="pluginInfo">plugin's information (ex: name, version, etc.)</param>
        public ParametricMapPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // The base context is disposed only if an assignment throws before the flag is set.
            // Otherwise the exception still propagates after disposal.
            bool cleanupNecessary = false;
            try
            {
                // Register client plugin ID
                m_clientPluginID = 64;
                m_clientPluginMajorVersion = 3;  // set initial versions
                m_clientPluginMinorVersion = 1;  // set initial versions   
                cleanupNecessary = true;
            }
            finally
            {
                if (!cleanupNecessary)
                {
                    base.Dispose( true);
                }
            }
        }
        #endregion public constructot

        /// <summary> 
        /// Method for termination. Set IsTerminated to true.
        /// if server plugin has not completed, the client and the server thread will be terminating after server plugin has issued OnStatusUpdate(PluginStatus.Status.Terminated) 
        /// if server plugin has completed, the client and the server thread will be terminating directly.
        /// </summary>   
		/// <remarks>
		/// MR will directly call OnTermination() of base class (PluginContext) to termiante the plugin, which leads the plugin process exit before cleanup.
        /// Hence here needs to issue OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated)) to notify the plugin process perform cleanupole.
        /// It doesn't mean the serve plugin has terminated right away, it means it received notification and terminating. Because sometime it may still running 
        /// without ability to return any because it has very high computation load sucha as contour tracking. It will take sometimne to termiante. Don't ask for 
        /// it returning terminated status.
		/// </remarks>
        public override void OnTermination()
        {
            // Send Terminated before base termination so the plugin process can clean up. The base
            // call may end it immediately.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));

            base.OnTermination();  // OnTermination must be overwrote otherwise brutal termination of server plugin
        }

    }
}
