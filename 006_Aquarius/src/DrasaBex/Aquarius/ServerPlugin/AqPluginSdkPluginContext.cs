#region

using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    /// This class is AQiPluginCsharp template file.
    /// </summary>
    public class AqPluginSdkPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the AqPluginSdkPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        /// A new instance of the AqPluginSdkPluginContext class
        /// </remarks>        
        public AqPluginSdkPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo) 
            : base(volumeContextCollection, pluginInfo)
        {
            // If the assignments throw, cleanup stays false and the context is disposed before the
            // exception leaves the constructor.
            bool cleanup = false;
            try
            {
                // Plugin id 56, version 2.0.
                m_clientPluginID = 56;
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
            }
        } // AqPluginSdkPluginContext(..)

        #endregion

        #region Public Structures

        /// <summary>
        /// Plain data holder with no validation; Length is not checked against any payload.
        /// </summary>
        public class PackageHeader
        {
            public uint Version;
            public uint Length;
            public string Name;
        }

        public class PackageBlob
        {
            public bool IsCompressed;
            public byte[] Payload;
        }

        #endregion // Public Structures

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
    } // class AqPluginSdkPluginContext
} // namespace DrasaBex.Aquarius.ServerPlugin
