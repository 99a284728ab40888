using System;
using System.Collections.Generic;
using System.Reflection;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   The engine side of the plug-in context: set-up, the handlers of the engine's calls and the
    ///   dispatch of its calls and results.
    ///   An engine call (ItemA) holds its id (tagged value) at +8 and its parameters from +24; an
    ///   answer (ItemF) holds its id at +8 and its value from +24.
    /// </summary>
    public abstract partial class PluginContext
    {
        protected PluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
            : base(volumeContext, pluginInfo)
        {
            Init();
            Connect();
        }

        protected PluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            Init();
            Connect();
        }

        /// <summary>
        ///   Starts a plug-in that takes no parameters: a command with no parameters.
        /// </summary>
        public override bool Start()
        {
            if (IsTerminated)
                return false;
            return SendCommand(NewCommand(0, 0));
        }

        public override bool Invoke(string method, IntPtr request, IntPtr response)
        {
            return m_clientRPC.Invoke(method, request, response);
        }

        public override unsafe void Respond(IntPtr result)
        {
            OnResult((ItemF*)result);
        }

        /// <summary>
        ///   Next command id; the engine answers the command's result under it.
        /// </summary>
        protected long ExpectResult(ResultCallback callback)
        {
            lock (m_resultMethods)
            {
                var id = ++m_lastID;
                m_resultMethods[id] = callback;
                return id;
            }
        }

        /// <summary>
        ///   The engine asks which client plug-in (id, version) it serves.
        /// </summary>
        private unsafe void GetSystemVersion(IntPtr request, IntPtr response)
        {
            var iResponse = (ItemF*)response;
            *(int*)((byte*)iResponse + 24) = m_clientPluginID;
            *(int*)((byte*)iResponse + 28) = m_clientPluginMajorVersion;
            *(int*)((byte*)iResponse + 32) = m_clientPluginMinorVersion;
        }

        private unsafe void SetConnected(IntPtr request, IntPtr response)
        {
            eventWaitHandleStarting.Set();
        }

        private unsafe void SetNotification(IntPtr request, IntPtr response)
        {
            var iRequest = (ItemA*)request;
            AQiLogger.LogInformation(LogCategory, MethodBase.GetCurrentMethod(),
                ToString() + ": " + Module1.Utf8ToString(*(sbyte**)((byte*)iRequest + 24)));
        }

        /// <summary>
        ///   Progress in percent at +24; the answer at +24 is 1 when the host has cancelled.
        /// </summary>
        private unsafe void SetProgress(IntPtr request, IntPtr response)
        {
            var iRequest = (ItemA*)request;
            var iResponse = (ItemF*)response;
            OnStatusUpdate(new ProgressReport(ProgressReport.Status.Started, *(int*)((byte*)iRequest + 24)));
            *(int*)((byte*)iResponse + 24) = isCancelled ? 1 : 0;
        }

        /// <summary>
        ///   Status at +24: 0 started, 1 finished.
        /// </summary>
        private unsafe void SetStatus(IntPtr request, IntPtr response)
        {
            var iRequest = (ItemA*)request;
            if (*(int*)((byte*)iRequest + 24) == 0)
            {
                OnStarted(iRequest);
                return;
            }
            isRunning = false;
            OnFinished(iRequest);
        }

        private unsafe void SetError(IntPtr request, IntPtr response)
        {
            var iRequest = (ItemA*)request;
            OnError((ErrorMessage*)iRequest);
        }

        private unsafe void SetVolumeMapping(IntPtr request, IntPtr response)
        {
            var iRequest = (ItemA*)request;
            if (OnSetVolumeMapping != null)
                OnSetVolumeMapping(ReadInts(iRequest));
        }

        private unsafe void CreateMasks(IntPtr request, IntPtr response)
        {
            var iRequest = (ItemA*)request;
            if (OnCreateMasks != null)
                OnCreateMasks(ReadInts(iRequest));
        }

        /// <summary>
        ///   Count at +24, then that many text pointers from +32.
        /// </summary>
        private unsafe void SetUDIs(IntPtr request, IntPtr response)
        {
            var iRequest = (ItemA*)request;
            var count = *(int*)((byte*)iRequest + 24);
            var texts = (sbyte**)((byte*)iRequest + 32);
            var udis = new string[count];
            for (var index = 0; index < count; index++)
                udis[index] = Module1.Utf8ToString(texts[index]);
            if (OnSetUDIs != null)
                OnSetUDIs(udis);
        }

        /// <summary>
        ///   Count at +24, then that many ints from +28.
        /// </summary>
        private static unsafe int[] ReadInts(ItemA* iRequest)
        {
            var count = *(int*)((byte*)iRequest + 24);
            var values = new int[count];
            for (var index = 0; index < count; index++)
                values[index] = *(int*)((byte*)iRequest + 28 + 4 * index);
            return values;
        }
    }
}

namespace DrasaBex.Aquarius.ServerPlugin
{
    using System.IO;
    using System.Text;

    public abstract partial class PluginContext
    {
        /// <summary>
        ///   A command's parameter block: command code at +0, result id at +8 (0: no result), then
        ///   the command's parameters, written by the Start overloads.
        /// </summary>
        protected static BinaryWriter NewCommand(int command, long resultId)
        {
            var block = new BinaryWriter(new MemoryStream());
            block.Write(command);
            block.Write(0);
            block.Write(resultId);
            return block;
        }

        protected unsafe bool SendCommand(BinaryWriter block, params byte[][] dataArrayList)
        {
            var parameters = ((MemoryStream)block.BaseStream).ToArray();
            fixed (byte* ptrParam = parameters)
                return SendCommand(ptrParam, parameters.Length, dataArrayList.Length == 0 ? null : dataArrayList);
        }

        /// <summary>
        ///   A text parameter in the context's encoding.
        /// </summary>
        protected byte[] Encode(string text)
        {
            var encoding = m_encoding == protkeyRPC.EncodingType.Unicode ? Encoding.Unicode : Encoding.UTF8;
            return encoding.GetBytes(text ?? "");
        }
    }
}
