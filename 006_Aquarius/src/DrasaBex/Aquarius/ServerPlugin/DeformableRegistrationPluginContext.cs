/*
 * A plugin context built over several volumes that fixes its client plugin id at 54 with version
 * 2.0. On termination it reports a Terminated status before the base termination runs. Its nested
 * DeformationLevel enum names two levels, 0 and 1.
 */
#region

using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class DeformableRegistrationPluginContext : PluginContext
    {
        #region constructor

        public DeformableRegistrationPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // cleanup stays false only if the try block threw; Dispose(true) then runs and the
            // exception still leaves the constructor.
            var cleanup = false;
            try
            {
                m_clientPluginID = 54;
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
        }

        #endregion

        #region overloading

        public override void OnTermination()
        {
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        #endregion

        /// <summary>
        ///   カーディアックの解析レベルを示す。新バージョンが出来れば拡充する。
        /// </summary>
        public enum DeformationLevel
        {
            /// <summary>
            ///   小波形
            /// </summary>
            kSmall = 0,

            /// <summary>
            ///   大波形
            /// </summary>
            kLarge = 1
        } // public enum DeformationLevel
    } // public class DeformableRegistrationPluginContext : PluginContext
} // namespace DrasaBex.Aquarius.ServerPlugin
