/*
 * Binds the lung-segmentation server plugin to one volume, registering client plugin ID 31,
 * version 2.0. It adds a shorter Start overload and the segmentation mode choices.
 */
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public partial class LungSegmentationPluginContext : PluginContext
    {
        public LungSegmentationPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            this.m_clientPluginID = 31;
            this.m_clientPluginMajorVersion = 2;
            this.m_clientPluginMinorVersion = 0;
        }

        /// <summary>
        /// Forwards to the eight-argument Start with 0 for both trailing arguments and returns its
        /// result unchanged. U1 marshalling passes each bool across the native boundary as a single
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Start(int lungMaskId, int tracheaMaskId, int rightLungMaskId, int leftLungMaskId, LungSegmentationPluginContext.ModeType modeType, [MarshalAs(UnmanagedType.U1)] bool fullVolumeMode)
        {
            return this.Start(lungMaskId, tracheaMaskId, rightLungMaskId, leftLungMaskId, modeType, fullVolumeMode, 0, 0);
        }

        public override void OnTermination()
        {
            this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        /// <summary>
        /// Ordinal values run 0, 1 and 2, so UnknownMode is 2.
        /// </summary>
        public enum ModeType
        {
            QuickLungOnlySegmentation,
            AccurateLungTracheaSegmentation,
            UnknownMode,
        }
    }
}
