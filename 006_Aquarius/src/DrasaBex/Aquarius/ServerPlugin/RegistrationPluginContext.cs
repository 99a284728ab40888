/*
 * Binds the registration server plugin to a set of volumes with client plugin ID 28, version 2.0.
 * It reports Terminated on shutdown and defines which transform components to estimate.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class RegistrationPluginContext : PluginContext
    {
        public RegistrationPluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
          : base(volumeContextCollection, pluginInfo)
        {
            this.m_clientPluginID = 28;
            this.m_clientPluginMajorVersion = 2;
            this.m_clientPluginMinorVersion = 0;
        }

        public override void OnTermination()
        {
            this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        /// <summary>The list of which values to estimate in the registration result.</summary>
        public enum EstimateFlag
        {
            /// <summary>
            /// Each axis owns one bit, so callers combine flags with bitwise OR. Translations use
            /// bits 0 to 2 and rotations use bits 4 to 6; bit 3 (value 8) is not assigned.
            /// </summary>
            EstimateTranslationX = 1,
            EstimateTranslationY = 2,
            EstimateTranslationZ = 4,
            /// <summary>3 translations</summary>
            EstimateTranslation = 7,
            EstimateRotationX = 16, // 0x00000010
            EstimateRotationY = 32, // 0x00000020
            EstimateRotationZ = 64, // 0x00000040
            /// <summary>3 rotations</summary>
            EstimateRotation = 112, // 0x00000070
            /// <summary>
            /// Equals EstimateTranslation | EstimateRotation, that is 7 | 112 = 119.
            /// </summary>
            EstimateAll = 119, // 0x00000077
        }
    }
}
