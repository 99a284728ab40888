/*
 * Creates the context for plugin ID 19, version 2.0, over one volume. Termination reports the
 * Terminated status first, then runs the base class's termination.
 */
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class FloaterRemovePluginContext : PluginContext
    {
        #region Public member functions

        /// <summary>
        /// Initializes a new instance of the <see cref="FloaterRemovePluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public FloaterRemovePluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            // Only a fully completed try sets this true. Any exception before it makes the finally
            // block call base.Dispose(true) on the way out.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 19;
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

        #endregion Public member functions





        public override void OnTermination()
        {
            // Send the Terminated message.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));

            base.OnTermination();
        }
    }
}
