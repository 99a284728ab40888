namespace DrasaBex.Aquarius.Core.Contexts
{
    /// <summary>
    ///   A volume the host hands to a plug-in. The engine reads it by its UID; a volume the engine
    ///   has written gets the next UID.
    /// </summary>
    public class VolumeContext
    {
        public VolumeContext(string uid, int width, int height, int depth)
        {
            BaseUid = uid;
            Uid = uid;
            Width = width;
            Height = height;
            Depth = depth;
        }

        public string BaseUid { get; private set; }
        public string Uid { get; private set; }
        public int Revision { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public int Depth { get; private set; }

        public void UpdateUid()
        {
            Revision++;
            Uid = BaseUid + "." + Revision;
        }
    }

    /// <summary>
    ///   The plug-in the host runs: its program name and the engine that serves it.
    /// </summary>
    public class PluginInfo
    {
        public PluginInfo(string name, IPluginEngine engine)
        {
            Name = name;
            Engine = engine;
        }

        public string Name { get; private set; }
        public IPluginEngine Engine { get; private set; }
    }

    /// <summary>
    ///   The plug-in process a context talks to.
    /// </summary>
    public interface IPluginEngine
    {
        void Connect(PluginContext client);
        void Send(PluginContext client, byte[] data);
        void Terminate(PluginContext client);
    }

    public class PluginStatus
    {
        public PluginStatus(Status status)
        {
            State = status;
        }

        public Status State { get; private set; }

        public enum Status
        {
            Terminated
        }
    }
}
