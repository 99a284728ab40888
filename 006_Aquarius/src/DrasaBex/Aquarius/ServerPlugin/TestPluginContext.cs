/*
 * Minimal plugin context that sets no client ID or version and keeps the base termination
 * behaviour. Its static count is shared by all instances.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class TestPluginContext : DrasaBex.Aquarius.Core.Contexts.PluginContext
    {
        public static int count = 0;

        public TestPluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
        }
    }
}
