/*
 * Creates the context for plugin ID 35, version 2.0, over an array of volumes. On termination it
 * reports Terminated before the base termination runs.
 */
using System;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class MaskBoundarySmootherPluginContext : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaskBoundarySmootherPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContextCollection">Array of Input volume contexts.</param>
        public MaskBoundarySmootherPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            // Reaches true only when setup completes. If it stays false, base.Dispose(true) runs
            // in the finally while the exception propagates to the caller.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 35;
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
