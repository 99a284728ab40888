#region

using DrasaBex.Aquarius.Core.Contexts;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Colon Flatview Client Context
    /// </summary>
    public class ColonFlatViewPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the ColonFlatViewPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the ColonFlatViewPluginContext class
        /// </remarks>        
        public ColonFlatViewPluginContext(VolumeContext[] volumeContextCollection,
                                          PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 26, version 2.0.
                m_clientPluginID = 26;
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
        } // ColonFlatViewPluginContext

        #endregion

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

        #region Internal Structures

        /// <summary>
        ///   Internal class 
        /// </summary>
        public class FlatViewData
        {
            public class FlatViewSample
            {
                #region variables

                public float X;
                public float Y;
                public float Z;

                #endregion
            }

            #region variables

            /// <summary>
            /// the angle dimension
            /// </summary>
            public int Width;

            /// <summary>
            /// the Z dimension
            /// </summary>
            public int Height;

            /// <summary>
            /// Nothing here ties its dimensions to Width and Height; callers must keep them
            /// consistent.
            /// </summary>
            public FlatViewSample[,] Samples;

            #endregion
        }

        #endregion
    } // class ColonFlatViewPluginContext
} // namespace DrasaBex.Aquarius.ServerPlugin
