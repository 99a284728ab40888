/*
 * Registers the PAPV separation client under ID 66, version 2.0, from either a single volume or a
 * collection. It also declares two integer records, one for a region box and one for a labelled
 * marker. OnTermination sends a Terminated status update before the base termination runs.
 */
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///  PAPVSeparationPluginContext.
    /// </summary>    
    public class PAPVSeparationPluginContext : PluginContext
    {
        /// <summary>
        /// PAPVSeparationPluginContext Constructor
        /// </summary>
        /// <param name="volumeContextCollection">data volume and/or mask collection</param>
        /// <param name="pluginInfo">plugin's information (ex: name, version, etc.)</param>
        public PAPVSeparationPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // This overload assigns the same values without the dispose-on-failure try/finally
            // that the single-volume overload uses.
            m_clientPluginID = 66;
            m_clientPluginMajorVersion = 2;  // set initial versions
            m_clientPluginMinorVersion = 0;  // set initial versions
        }

        /// <summary>
        /// PAPVSeparationPluginContext Constructor
        /// </summary>
        /// <param name="volumeContext">data volume</param>
        /// <param name="pluginInfo">plugin's information (ex: name, version, etc.)</param>
        public PAPVSeparationPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
            : base(volumeContext, pluginInfo)
        {
            bool cleanupNecessary = false;
            try
            {
                m_clientPluginID = 66;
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

        public override void OnTermination()
        {
            // The status update is issued first, while the base termination has not yet run.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        public class PapvRegion
        {
            /// <summary>
            /// Every bound starts at -1, outside any zero-based index, so an unset bound can be
            /// told apart from one at index 0.
            /// </summary>
            public int Left = -1;
            public int Right = -1;
            public int Top = -1;
            public int Bottom = -1;
            public int Front = -1;
            public int Back = -1;
            public int Slice = -1;

            public PapvRegion()
            { 
            }
        }

        /////////////////////////

        public class SeparationMarker
        {
            /// <summary>
            /// The position and label use the same -1 default, so an untouched marker is
            /// recognisable by any of its fields.
            /// </summary>
            public int Row = -1;  
            public int Column = -1;
            public int Depth = -1;
            public int Label = -1;

            public SeparationMarker()
            {
            }
        }

    }  // class PAPVSeparationPluginContext
}
