/*
 * Binds the stool-subtraction server plugin, client plugin ID 27, version 3.0, to one volume or a
 * set of volumes. It supplies shorter Start overloads that fill in default arguments before
 * reaching the full six-argument Start.
 */
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class StoolSubtractionPluginContext : PluginContext
    {
        public StoolSubtractionPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            this.m_clientPluginID = 27;
            this.m_clientPluginMajorVersion = 3;
            this.m_clientPluginMinorVersion = 0;
        }

        /// <summary>
        /// Uses the same ID and version as the single-volume constructor, so both forms register as
        /// the same client plugin.
        /// </summary>
        public StoolSubtractionPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            this.m_clientPluginID = 27;
            this.m_clientPluginMajorVersion = 3;
            this.m_clientPluginMinorVersion = 0;
        }

        /// <summary>
        /// Inserts 0 and -1f ahead of the two object IDs; for example, Start(t, s, 5, 9) calls
        /// Start(t, s, 0, -1f, 5, 9).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(StoolSubtractionPluginContext.ProcessingType processType, StoolSubtractionPluginContext.StoolPresent stoolPresent, int iColonObjectID, int iStoolObjectID)
        {
            return this.Start(processType, stoolPresent, 0, -1f, iColonObjectID, iStoolObjectID);
        }

        /// <summary>
        /// Passes -1 as the stool object ID, so Start(t, s, 5) becomes Start(t, s, 5, -1) and then
        /// Start(t, s, 0, -1f, 5, -1).
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(StoolSubtractionPluginContext.ProcessingType processType, StoolSubtractionPluginContext.StoolPresent stoolPresent, int iColonObjectID)
        {
            return this.Start(processType, stoolPresent, iColonObjectID, -1);
        }

        public override void OnTermination()
        {
            this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        public enum StoolPresent
        {
            ColonMaskIsOnlyAir = 0,
            ColonMaskIsAirAndStool = 1,
        }

        public enum ProcessingType
        {
            CreateSubtractedVolume = 0,
            SwapVolumes = 1,
            CreateSeparateVolume = 2,
            SegmentStool = 3,
        }

        public enum StoolRemovalErrors
        {
            kAqStoolUntagged = -1000, // 0xFFFFFC18
        }
    }
}
