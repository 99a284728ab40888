using System;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;
using System.Runtime.InteropServices;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class LiverSegmentationPluginContext : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LiverSegmentationPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContextCollection">Array of Input volume contexts. First volume is the liver mask and second is the unenhanced CT.</param>
        public LiverSegmentationPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            // Disposes the base if any step before the flag is set throws.
            bool callBaseDispose = false;
            try
            {
              // Both constructors set id 46, version 2.0. Change them together.
              m_clientPluginID = 46;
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

        /// <summary>
        /// OBSOLETE. Use PluginContext with multiple volumes. Kept for compatibility.
        /// Initializes a new instance of the <see cref="LiverSegmentationPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public LiverSegmentationPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            bool callBaseDispose = false;
            try
            {
              m_clientPluginID = 46;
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

        /// <summary>
        /// Segment the liver given a seed mask.
        /// </summary>
        /// <param name="maskId">Mask ID</param>
        /// <param name="fullVolumeMode">Set to true to use the whole liver contained in the volume, as opposed to only the seeded liver.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(int maskId, [MarshalAs(UnmanagedType.U1)] bool fullVolumeMode)
        {
            // Wraps the single mask in a one-element array. A negative int turns into a large
            // uint, for example -1 becomes 4294967295.
            uint[] seedsMaskIds = { (uint)maskId };

            // The flag is passed as an int: 1 for full volume, 0 for the seeded part only.
            return Start(seedsMaskIds, (true == fullVolumeMode) ? 1 : 0);
        }

        /// <summary>
        /// Sends Terminated before the base cleanup runs.
        /// </summary>
        public override void OnTermination()
        {
            // Send the Terminated message.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));

            base.OnTermination();
        }
    }
}
