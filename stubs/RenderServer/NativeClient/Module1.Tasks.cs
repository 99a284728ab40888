// Stand-in for the native client of the render/database server: async task status of the
// session's loads (kept by the server stand-in) and the progress monitor a caller registers.
using System;
using System.Collections.Generic;
using System.Globalization;

internal static partial class Module1
{
    private const int TaskVolumeLoad = 2;   // NativeResource.Task.kVolumeLoad
    private static readonly Dictionary<IntPtr, KeyValuePair<IntPtr, int>> monitors = new Dictionary<IntPtr, KeyValuePair<IntPtr, int>>();

    /// <summary>SetMonitor: the monitor object receives Process(task, percent) for the task flags.</summary>
    internal static unsafe int a(nvli.VLIContext* context, NativeMonitor* monitor, int tasks)
    {
        if (Link(context) == null || NativeClient.CallbackTarget(monitor) == null)
        {
            return -11;
        }
        lock (monitors)
        {
            monitors[(IntPtr)context] = new KeyValuePair<IntPtr, int>((IntPtr)monitor, tasks);
        }
        return 0;
    }

    /// <summary>UnsetMonitor: stops the given task flags.</summary>
    internal static unsafe int j(nvli.VLIContext* context, int tasks)
    {
        lock (monitors)
        {
            KeyValuePair<IntPtr, int> entry;
            if (!monitors.TryGetValue((IntPtr)context, out entry))
            {
                return -11;
            }
            int left = entry.Value & ~tasks;
            if (left == 0)
            {
                monitors.Remove((IntPtr)context);
            }
            else
            {
                monitors[(IntPtr)context] = new KeyValuePair<IntPtr, int>(entry.Key, left);
            }
        }
        return 0;
    }

    /// <summary>Cancel: the session's requests run to completion one at a time, so nothing is pending.</summary>
    internal static unsafe int k(nvli.VLIContext* context, int tasks)
    {
        return (Link(context) == null) ? -500 : 0;
    }

    private static readonly Dictionary<IntPtr, IntPtr> sinks = new Dictionary<IntPtr, IntPtr>();

    /// <summary>SetServerNotificationCallback: the sink hears of each finished task of the session.</summary>
    internal static unsafe int a(nvli.VLIContext* context, NativeNotification* sink)
    {
        if (Link(context) == null || NativeClient.CallbackTarget(sink) == null)
        {
            return -11;
        }
        lock (monitors)
        {
            sinks[(IntPtr)context] = (IntPtr)sink;
        }
        return 0;
    }

    /// <summary>UnsetServerNotificationCallback.</summary>
    internal static unsafe int b(nvli.VLIContext* context, NativeNotification* sink)
    {
        lock (monitors)
        {
            IntPtr registered;
            if (!sinks.TryGetValue((IntPtr)context, out registered) || registered != (IntPtr)sink)
            {
                return -11;
            }
            sinks.Remove((IntPtr)context);
        }
        return 0;
    }

    /// <summary>
    /// A finished task: the sink receives a context record (Index task id, Count tasks of the
    /// session, Rank task flag, Level VLITaskStatus, Timestamp UTC ticks, Context the login), then
    /// Flush.
    /// </summary>
    private static unsafe void Notify(nvli.VLIContext* context, int task, int taskID, int taskCount)
    {
        IntPtr registered;
        lock (monitors)
        {
            if (!sinks.TryGetValue((IntPtr)context, out registered))
            {
                return;
            }
        }
        ResultSinkBase sink = NativeClient.CallbackTarget((void*)registered) as ResultSinkBase;
        if (sink != null)
        {
            sink.ApplyContext(new ResultSinkBase.ContextRecord
            {
                Index = taskID,
                Count = taskCount,
                Rank = task,
                Level = 1,
                Timestamp = DateTime.UtcNow.Ticks,
                Context = DrasaBex.Aquarius.ManagedNvr.VLIContext.Create(context)
            });
            sink.Flush();
        }
    }

    private static unsafe void Report(nvli.VLIContext* context, int task, int percent)
    {
        KeyValuePair<IntPtr, int> entry;
        lock (monitors)
        {
            if (!monitors.TryGetValue((IntPtr)context, out entry) || (entry.Value & task) == 0)
            {
                return;
            }
        }
        NativeResource monitor = NativeClient.CallbackTarget((void*)entry.Key) as NativeResource;
        if (monitor != null)
        {
            monitor.Process(task, percent);
        }
    }

    /// <summary>GetAsyncTaskStatus(): the session's tasks, 148-byte entries ending with an empty one.</summary>
    internal static unsafe NativeAsyncTaskStatus* a(nvli.VLIContext* context)
    {
        ServerLink link = Link(context);
        return (link == null) ? null : (NativeAsyncTaskStatus*)RecordList(link.Call("TASKS", "-1"), 148);
    }

    /// <summary>GetAsyncTaskStatus(id).</summary>
    internal static unsafe NativeAsyncTaskStatus* adn(nvli.VLIContext* context, int taskID)
    {
        ServerLink link = Link(context);
        if (link == null)
        {
            return null;
        }
        string[] answer = link.Call("TASKS", Text(taskID));
        return (Code(answer) < 0 || answer.Length < 2) ? null : (NativeAsyncTaskStatus*)RecordList(answer, 148);
    }

    /// <summary>HideAsyncTaskStatus: drops the tasks whose status is in the mask; the number dropped.</summary>
    internal static unsafe int a(nvli.VLIContext* context, uint statusMask)
    {
        return Ask(context, "HIDETASKS", statusMask.ToString(CultureInfo.InvariantCulture));
    }
}
