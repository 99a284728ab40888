/*
 * Creates the context for plugin ID 21, version 2.0, over one volume. On termination it sends the
 * Terminated status first and then calls the base termination.
 */
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class ExtractCoronaryPluginContext : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtractCoronaryPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public ExtractCoronaryPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            // Stays false if anything in the try throws, and the finally block then disposes the
            // base so the failed object releases what the base constructor set up.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 21;
                m_clientPluginMajorVersion = 2;
                m_clientPluginMinorVersion = 0;

                callBaseDispose = true;
            }
            finally 
            {
                if (!callBaseDispose)
                    base.Dispose(true);
            }
        }



        public override void OnTermination()
        {
            // Send the Terminated message.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));

            base.OnTermination();
        }
    }
}
