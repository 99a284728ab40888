/*
 * Base class for the server plugin contexts. It holds the client plugin id and version, a JSON-RPC
 * command registry, running and cancel flags, and a table of result callbacks keyed by request id.
 * Init must run first: it creates the start handle, sets the timeout and registers the named
 * handlers. SendCommand packs parameters and data into one buffer and sends it once the start
 * handle is signaled, marking the context as running. Replies come back through OnStarted,
 * OnFinished, OnError and OnResult, which report progress and dispatch results by id.
 */
#region

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Library.Logging;

#endregion

namespace DrasaBex.Aquarius.ServerPlugin
{
    /// <summary>
    ///   Plugin context
    /// </summary>
    public abstract partial class PluginContext : Core.Contexts.PluginContext, IDisposable
    {
        #region constants

        /// <summary>
        /// Every warning and error this class logs uses this category.
        /// </summary>
        internal static Category LogCategory = Category.AqActiveTDAComputationPluginContext;

        #endregion

        #region fields

        // plugin id, this is not processing id
        protected int m_clientPluginID = -1;
        protected int m_clientPluginMajorVersion;
        protected int m_clientPluginMinorVersion;

        /// <summary>
        /// SendCommand passes this value to WaitOne as milliseconds. Since it is public, it can be
        /// changed per instance before sending.
        /// </summary>
        public Int32 iTimeOutMiniSecond; // 10sec by default
        protected protkeyRPC.EncodingType m_encoding;

        // JSON-RPC handler
        protected readonly CommandRegistry m_clientRPC = new CommandRegistry();

        // thread access flag
        protected volatile bool isRunning;
        /// <summary>
        /// Set by Cancel; SetProgress reports it to the engine, which then ends the command with
        /// ErrorCode.Cancelled.
        /// </summary>
        protected volatile bool isCancelled;

        /// <summary>
        /// Init creates this manual-reset handle unsignaled. SendCommand waits on it, so nothing is
        /// sent until it is set, and once set it lets every later call through until it is reset.
        /// </summary>
        protected EventWaitHandle eventWaitHandleStarting;

        // Cache all methods expecting a result. The key is an id provided at sending time and
        // the state is corresponding to the parameter of the response (if expected)
        protected readonly Dictionary<long, ResultCallback> m_resultMethods =
            new Dictionary<long, ResultCallback>();

        protected static long m_lastID = 9;

        #endregion

        #region error codes

        /// <summary>
        /// InvalidParamsError and UnknownError use the JSON-RPC reserved codes for invalid params
        /// and internal error.
        /// </summary>
        public enum ErrorCode
        {
            CPUNotSupported = -10,
            Cancelled = -1,
            CreatingMaskError = -5,
            CreatingResultError = -3,
            CreatingSharedMaskError = -7,
            CreatingSharedVolumeError = -6,
            CreatingVolumeError = -4,
            InternalError = -999,
            InvalidParamsError = -32602,
            UnknownError = -32603
        }

        #endregion

        #region callbacks

        public VolumeMappingHandler OnSetVolumeMapping;
        public MaskCreationHandler OnCreateMasks;
        public UdiHandler OnSetUDIs;

        #endregion

        #region public methods

        /// <summary>
        /// Only sets the flag; it does not stop a running command here.
        /// </summary>
        public void Cancel()
        {
            isCancelled = true;
        }

        public void ReleaseManagedResources()
        {
        }

        #endregion

        #region protected methods

        /// <summary>
        ///   基底クラスのメソッドを呼び出す
        /// </summary>
        /// <param name="ptrParam"></param>
        /// <param name="paramSizeByte"></param>
        /// <param name="dataArrayList"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        protected unsafe bool SendCommand(byte* ptrParam, int paramSizeByte, byte[][] dataArrayList)
        {
            int parmIndex, dateIndex1, dateIndex2;

            // パラメータとデータの合計サイズを計算
            var dataSize = 0;
            // Example: 8 parameter bytes plus data arrays of 3 and 5 bytes give a 16-byte buffer.
            // The parameters go at 0 to 7 and the arrays at 8 to 10 and 11 to 15, in list order. A
            // null dataArrayList adds nothing, but a null entry inside it throws.
            if (dataArrayList != null)
            {
                int dataArrayListIndex;
                var endIndex = dataArrayList.Length;
                for (dataArrayListIndex = 0; dataArrayListIndex < endIndex; dataArrayListIndex++)
                    dataSize += dataArrayList[dataArrayListIndex].Length;
            } // if (dataArrayList != null)

            var paramAndData = new byte[dataSize + paramSizeByte];

            // パラメータをコピー
            parmIndex = 0;
            for (dateIndex1 = 0; dateIndex1 < paramSizeByte; dateIndex1++)
            {
                paramAndData[parmIndex] = ptrParam[dateIndex1];
                parmIndex++;
            } // for (dateIndex1 = 0; dateIndex1 < paramSizeByte; dateIndex1++)

            // データをコピー
            if (dataArrayList != null)
            {
                int dataArrayListIndex;
                var endIndex = dataArrayList.Length;
                for (dataArrayListIndex = 0; dataArrayListIndex < endIndex; dataArrayListIndex++)
                {
                    var dataArray = dataArrayList[dataArrayListIndex];
                    for (dateIndex2 = 0; dateIndex2 < dataArray.Length; dateIndex2++)
                    {
                        paramAndData[parmIndex] = dataArray[dateIndex2];
                        parmIndex++;
                    } // for (dateIndex2 = 0; dateIndex2 < dataArray.Length; dateIndex2++)
                }
            }

            // The buffer is already built when this wait times out, so it is thrown away: a
            // warning is logged, isRunning is left as it was, and false is returned.
            if (!eventWaitHandleStarting.WaitOne(iTimeOutMiniSecond, true))
            {
                AQiLogger.LogWarning(LogCategory, MethodBase.GetCurrentMethod(),
                  ToString() + string.Format(": Timeout {0:0} msec", iTimeOutMiniSecond)); // Timeout
                return false; // Timeout
            } // if (!eventWaitHandleStarting.WaitOne(iTimeOutMiniSecond, true))

            // Set before SendData, so the context counts as busy from the send onward; OnError
            // clears it again.
            isRunning = true;

            // 基底クラスを呼び出し
            SendData(paramAndData);

            return true;
        }

        /// <summary>
        ///   Instantiates the session object
        /// </summary>
        protected unsafe void Init()
        {
            eventWaitHandleStarting = new EventWaitHandle(false, EventResetMode.ManualReset);
            isRunning = false;
            isCancelled = false;

            iTimeOutMiniSecond = 10000; // 10 sec default

            // These lines overwrite the id and versions with -1, 0 and 0, so Init must run before
            // a subclass assigns its own values or those values are lost.
            m_clientPluginID = -1;
            m_clientPluginMajorVersion = 0;
            m_clientPluginMinorVersion = 0;
            m_encoding = protkeyRPC.EncodingType.Unicode;

            m_clientRPC.Register("System.Version", GetSystemVersion);
            m_clientRPC.Register("SetConnected", SetConnected);
            m_clientRPC.Register("SetNotification", SetNotification);
            m_clientRPC.Register("SetProgress", SetProgress);
            m_clientRPC.Register("SetStatus", SetStatus);
            m_clientRPC.Register("SetError", SetError);

            m_clientRPC.Register("SetVolumeMapping", SetVolumeMapping);
            m_clientRPC.Register("CreateMasks", CreateMasks);
            m_clientRPC.Register("SetUDIs", SetUDIs);
        }

        #endregion

        #region response functions

        protected virtual unsafe void OnStarted(ItemA* iRequest)
        {
            OnStatusUpdate(new ProgressReport(ProgressReport.Status.Started, 0));
        }

        /// <summary>
        /// The UIDs are updated before the Finished report, so listeners that react to Finished see
        /// the new values.
        /// </summary>
        protected virtual unsafe void OnFinished(ItemA* iRequest)
        {
            // volumeコンテキストのUIDを更新
            UpdateVolumeContextUid();

            OnStatusUpdate(new ProgressReport(ProgressReport.Status.Finished, 0));
        }

        protected virtual unsafe void OnError(ErrorMessage* iError)
        {
            var iResult = (NativeHandle*)((byte*)iError + 8);

            // A numeric id in the error drops its pending callback, so a later result with that id
            // is ignored.
            if (Module1.IsNumericValue(iResult))
            {
                var testId = Module1.ToLongValue(iResult);
                m_resultMethods.Remove(testId);
            }

            // The code and message are read at fixed offsets. When the uint 20 bytes into the
            // message buffer is 16 or more, the text is read through the pointer at the buffer's
            // start; otherwise it is read from the buffer itself, then decoded as UTF-8.
            var errorCode = *(int*)((byte*)iError + 24);
            var messageBuffer = (CharBuffer2*)((byte*)iError + 28);
            var message = (sbyte*)messageBuffer;
            if (*(uint*)((byte*)messageBuffer + 20) >= 16)
                message = *(sbyte**)messageBuffer;
            var str1 = string.Format(": kpAqEngineStatus : Error: {0}, Message: {1}", errorCode, Module1.Utf8ToString(message));

            OnStatusUpdate(new ProgressReport(ProgressReport.Status.Failed, errorCode));

            // Cleared after the Failed report, so listeners that react to Failed still see the
            // context as running.
            isRunning = false;

            AQiLogger.LogError(LogCategory, MethodBase.GetCurrentMethod(),
                               ToString() + str1);
        }

        protected virtual unsafe void OnResult(ItemF* iResult)
        {
            var identifier = (NativeHandle*)((byte*)iResult + 8);

            // Skip results without a valid id
            if (!Module1.IsNumericValue(identifier))
            {
                var str1 = string.Format(": Received a result without a valid ID, ignoring it");
                AQiLogger.LogError(LogCategory, MethodBase.GetCurrentMethod(),
                                   ToString() + str1);
                return;
            }

            var id = Module1.ToLongValue(identifier);

            // The callback runs once and is then removed. An unknown id is ignored without
            // logging, and if the callback throws, its entry stays in the table.
            if (m_resultMethods.ContainsKey(id))
            {
                m_resultMethods[id](iResult);
                m_resultMethods.Remove(id);
            }
        }

        #endregion

        #region IDisposable members

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally block disposes m_clientRPC even if ReleaseManagedResources throws.
            if (disposing)
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    m_clientRPC.Dispose();
                } // try ~ finally
        }

        /// <summary>
        /// Sealed, so every subclass disposes through Dispose(bool); SuppressFinalize then skips
        /// any finalizer for this object.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    } // class PluginContext
} // namespace
