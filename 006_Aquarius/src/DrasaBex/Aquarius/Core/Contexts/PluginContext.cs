using System;
using System.Threading;

namespace DrasaBex.Aquarius.Core.Contexts
{
    /// <summary>
    ///   Host side of a server plug-in: holds the volumes and the plug-in the host chose, connects to
    ///   the plug-in's engine, hands it commands (SendData) and passes what the engine reports back to
    ///   the host (StatusUpdated).
    /// </summary>
    public class PluginContext : IDisposable
    {
        private readonly VolumeContext[] volumeContexts;
        private readonly PluginInfo pluginInfo;
        private int terminated;
        private bool connected;

        public PluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
            : this(new[] { volumeContext }, pluginInfo)
        {
        }

        public PluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
        {
            volumeContexts = volumeContextCollection;
            this.pluginInfo = pluginInfo;
        }

        /// <summary>
        ///   Raised for each status, progress or result the plug-in reports to the host.
        /// </summary>
        public event Action<PluginContext, object> StatusUpdated;

        public VolumeContext[] VolumeContexts
        {
            get { return volumeContexts; }
        }

        public PluginInfo PluginInfo
        {
            get { return pluginInfo; }
        }

        public bool IsTerminated
        {
            get { return terminated != 0; }
        }

        /// <summary>
        ///   Connects the context to its engine. The engine answers with SetConnected, which lets
        ///   commands go out.
        /// </summary>
        public void Connect()
        {
            if (connected)
                return;
            connected = true;
            pluginInfo.Engine.Connect(this);
        }

        /// <summary>
        ///   Starts a plug-in that takes no parameters: an empty command.
        /// </summary>
        public virtual bool Start()
        {
            if (IsTerminated)
                return false;
            Connect();
            SendData(new byte[0]);
            return true;
        }

        /// <summary>
        ///   Ends the plug-in: the engine stops the job of this context.
        /// </summary>
        public virtual void OnTermination()
        {
            if (Interlocked.Exchange(ref terminated, 1) == 0)
                pluginInfo.Engine.Terminate(this);
        }

        /// <summary>
        ///   Engine call by method name; true when the context has a handler for it.
        /// </summary>
        public virtual bool Invoke(string method, IntPtr request, IntPtr response)
        {
            return false;
        }

        /// <summary>
        ///   Engine answer to a command that asked for a result.
        /// </summary>
        public virtual void Respond(IntPtr result)
        {
        }

        protected void OnStatusUpdate(object status)
        {
            var handler = StatusUpdated;
            if (handler != null)
                handler(this, status);
        }

        protected void SendData(byte[] data)
        {
            pluginInfo.Engine.Send(this, data);
        }

        /// <summary>
        ///   The engine has written the volumes: each gets its next UID.
        /// </summary>
        protected void UpdateVolumeContextUid()
        {
            foreach (var volumeContext in volumeContexts)
                volumeContext.UpdateUid();
        }

        public virtual void Dispose()
        {
            OnTermination();
        }
    }
}
