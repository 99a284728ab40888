/*
 * Creates the context for plugin ID 12, version 2.0, over one volume. On termination it sends
 * Terminated before running the base termination.
 */
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class InflatePathPluginContext : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InflatePathPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public InflatePathPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            // Becomes true at the end of a successful try. If it stays false, the finally block
            // disposes the base while the exception propagates.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 12;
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
