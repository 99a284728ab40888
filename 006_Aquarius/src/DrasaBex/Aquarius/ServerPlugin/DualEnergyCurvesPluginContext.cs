#region

using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Dual Energy Curves Client Context
    /// </summary>
    public partial class DualEnergyCurvesPluginContext : PluginContext
    {
        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the DualEnergyCurvesPluginContext class.
        /// </summary>
        /// <param name="volumeContextCollection">the related volume context</param>
        /// <param name="pluginInfo">plugin information context object</param>
        /// <remarks>
        ///   A new instance of the DualEnergyCurvesPluginContext class
        /// </remarks>        
        public DualEnergyCurvesPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            // If the id assignments throw, the finally disposes the partly built context.
            var cleanup = false;
            try
            {
                // Plugin id 47, version 2.0.
                m_clientPluginID = 47;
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
        } // DualEnergyCurvesPluginContext

        #endregion

        #region public methods

        /// <summary>
        ///   start
        /// </summary>
        /// <param name="center">sphare center</param>
        /// <param name="radius">sphare radius</param>
        /// <returns>true if the method succeeded</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(Vector3 center, float radius)
        {
            // The sphere radius is passed for both radius arguments, with 0 for the last.
            return Start(center, radius, radius, 0.0f);
        } // Start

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

        public class CurveSample
        {
            #region variables

            public float Energy;

            public float Attenuation;

            public int Index;

            #endregion
        }

        public class CurveSet
        {
            #region variables

            /// <summary>
            /// Kept by callers; not checked against Samples.Length.
            /// </summary>
            public int Count;
            public CurveSample[] Samples;
            public string Name;

            #endregion
        }

        #endregion
    } // class DualEnergyCurvesPluginContext
} // namespace DrasaBex.Aquarius.ServerPlugin
