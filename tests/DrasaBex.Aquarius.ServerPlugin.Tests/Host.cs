/*
 * Collects every status update a watched context raises into a blocking queue, then offers ways to
 * drain it. UntilEnd stops at the first progress report that is not Started. Pending takes
 * whatever arrives before a short quiet spell. Statuses and Last turn a drained list into a string
 * or pick a typed result. Every PluginInfo made by Plugin shares this host's single engine
 * instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using DrasaBex.Aquarius.Core.Contexts;
using Xunit;

/// <summary>
///   The host's part in the tests: a volume, the engine stand-in, and the status updates a context
///   reports, collected until it finishes or fails.
/// </summary>
internal sealed class Host
{
    public readonly VolumeContext Volume = new VolumeContext("1.2.3", 64, 32, 16);
    public readonly AnalysisEngine.Engine Engine = new AnalysisEngine.Engine();
    private readonly BlockingCollection<object> updates = new BlockingCollection<object>();

    public PluginInfo Plugin(string name = "PluginServer.exe")
    {
        return new PluginInfo(name, Engine);
    }

    public T Watch<T>(T context) where T : PluginContext
    {
        // Updates are added on whichever thread raises the event, and the blocking queue lets the
        // test thread wait for them.
        context.StatusUpdated += (sender, status) => updates.Add(status);
        return context;
    }

    /// <summary>
    ///   Updates up to and including Finished or Failed.
    /// </summary>
    public List<object> UntilEnd()
    {
        var seen = new List<object>();
        object update;
        // Each take waits up to 10 s. A longer gap throws, with the updates seen so far in the
        // message.
        while (updates.TryTake(out update, 10000))
        {
            seen.Add(update);
            var report = update as ProgressReport;
            // Any report status other than Started, such as Finished or Failed, ends the list,
            // while result objects that are not reports are kept and the loop goes on.
            if (report != null && report.GetStatus() != ProgressReport.Status.Started)
                return seen;
        }
        throw new TimeoutException("no end after: " + string.Join(", ", seen));
    }

    public List<object> Pending()
    {
        var seen = new List<object>();
        object update;
        // The loop returns after the first 200 ms with no update, so an update arriving later is
        // left in the queue.
        while (updates.TryTake(out update, 200))
            seen.Add(update);
        return seen;
    }

    public static string Statuses(IEnumerable<object> updates)
    {
        var names = new List<string>();
        foreach (var update in updates)
        {
            var report = update as ProgressReport;
            // Reports render as "Status Count", for example "Started 25"; any other update renders
            // as its runtime type name, which is "List`1" for List<T>.
            names.Add(report != null ? report.GetStatus() + " " + report.GetCount() : update.GetType().Name);
        }
        return string.Join(", ", names);
    }

    public static T Last<T>(List<object> updates)
    {
        // FindLast means the latest T wins when several arrive. Boxed values such as float also
        // match, and no match fails the test.
        var found = updates.FindLast(u => u is T);
        Assert.NotNull(found);
        return (T)found;
    }
}
