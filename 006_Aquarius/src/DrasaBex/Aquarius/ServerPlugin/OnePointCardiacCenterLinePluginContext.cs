using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///  OnePointCardiacCenterLinePluginContext.
    /// </summary>  
    public class OnePointCardiacCenterLinePluginContext : PluginContext
    { 
        /// <summary>
        /// OnePointCardiacCenterLinePluginContext Constructor
        /// </summary> 
        /// <param name="volumeContext">data volume</param>
        /// <param name="pluginInfo">plugin's information (ex: name, version, etc.)</param>       
        public OnePointCardiacCenterLinePluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
            : base(volumeContext, pluginInfo)
        {
            // The flag is set only after every assignment succeeds. Otherwise the finally block
            // disposes the base context while the exception propagates.
            bool cleanupNecessary = false;
            try
            {
                m_clientPluginID = 5;
                m_clientPluginMajorVersion = 2;  // set initial versions
                m_clientPluginMinorVersion = 0;  // set initial versions  
                cleanupNecessary = true;
            }
            finally
            {
                if (!cleanupNecessary)
                {
                    base.Dispose(true);
                }
            }

        }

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
		/// <see cref="OnStatusUpdate"/>
        /// <seealso cref="IsTerminated"/>
        public override void OnTermination()
        {
            // The Terminated status must go out before base.OnTermination, because the base call
            // can end the process before cleanup. It does not wait for the server to stop.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();  // OnTermination must be overwrote otherwise brutal termination of server plugin
        }
    }
}
