using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///  ObjectBoundingBoxPluginContext.
    /// </summary>  
    public partial class ObjectBoundingBoxPluginContext : PluginContext
    {
        /// <summary>
        /// ObjectBoundingPluginContext Constructor
        /// </summary> 
        /// <param name="volumeContext">data volume</param>
        /// <param name="pluginInfo">plugin's information (ex: name, version, etc.)</param>       
        public ObjectBoundingBoxPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
            : base(volumeContext, pluginInfo)
        {
            // The base context is disposed only if an assignment throws before the flag is set.
            bool cleanupNecessary = false;
            try
            {
                m_clientPluginID = 23;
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
        /// Method to Start the BoundingBox server plugin algorithm.
        /// </summary>
        /// <param name="maskId">Id of mask to be processed by server plugin.</param>
        /// <returns>True if start message successfully sent</returns>
        /// <seealso cref="Start(int[])"/>
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Start(int maskId)
        {
            // Wraps the single mask ID in a one-element array for the array overload.
            int []maskIds = new int[1];
            maskIds[0] = maskId;
            return Start(maskIds);
        }

        /// <summary>
        /// OnTermination : Notifies the plugin client of the termination.
        ///                 If server plugin has not completed :  The client and the server thread will be terminating after server plugin has issued OnStatusUpdate(PluginStatus.Status.Terminated) 
        ///                 If server plugin has completed : The client and the server thread will be terminating directly
        /// </summary>   
        /// Note: MR will directly call base.OnTermination() (PluginContext's OnTermination method) to terminate the plugin, which leads the plugin process exit before 
        /// the cleanup processes. 
        /// It is recommanded to send OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated)) to notify the plugin client when the plugin is terminated.
        /// However this does not guarantee that the plugin will be terminated immediatly. Sometimes the plugin process may still running even it is terminated (due
        /// to very high computation load such as contour tracking for example). In this case the client must wait before terminating.
        public override void OnTermination()
        {
            // This override only sends the Terminated status. It does not call base.OnTermination.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
        }
    }
}
