/*
 * Creates the context for plugin ID 30, version 2.0, over one volume, and reports Terminated
 * before base termination. It also defines an options record for the bone-removal run.
 */
using System;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class HeadNeckBoneRemovalPluginContext : PluginContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HeadNeckBoneRemovalPluginContext" /> class.
        /// </summary>
        /// <param name="volumeContext">Input volume context.</param>
        public HeadNeckBoneRemovalPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            // Left false if a step in the try throws, in which case the finally block disposes the
            // base before the exception leaves.
            bool callBaseDispose = false;
            try
            {
                m_clientPluginID = 30;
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

        /// <summary>
        /// This record has no constructor, so every UInt32 field starts at 0 and Algorithm starts
        /// at kNormal, because kNormal is the enum's 0 value.
        /// </summary>
        public class BoneRemovalOptions
        {
            public enum AlgType { kNormal = 0, kAccumulative = 1 }
            public UInt32 Version;
            public UInt32 Threshold;
            public UInt32 MinVoxelCount;
            public UInt32 Iterations;
            public UInt32 SeedLabel;
            public AlgType Algorithm;
        }
    }
}
