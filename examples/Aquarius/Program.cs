// Example host of the server plug-in contexts: does the host's part against the engine stand-in
// (stubs/AnalysisEngine). Creates a volume and the plug-in information, creates the context the
// argument names, starts it, prints each status update until it finishes, disposes it.
using System;
using System.Collections;
using System.Threading;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.ServerPlugin;
using PluginContext = DrasaBex.Aquarius.Core.Contexts.PluginContext;

internal static class Program
{
    /// <summary>
    /// Main returns 2 for an unknown job name, 1 when the context does not start or no final status
    /// arrives within 20 seconds, and 0 otherwise.
    /// </summary>
    private static int Main(string[] args)
    {
        var job = args.Length > 0 ? args[0] : "bounding-box";
        var volume = new VolumeContext("1.2.3.4.1", 256, 256, 120);
        var plugin = new PluginInfo("PluginServer.exe", new AnalysisEngine.Engine());
        // The StatusUpdated handler sets this event, and Main blocks on it after the start call,
        // so the handler may run on another thread.
        var done = new ManualResetEvent(false);

        PluginContext context;
        Func<PluginContext, bool> start;
        // TryCreate chooses both the context and the call that starts it from the job name; false
        // ends the run with exit code 2 and the list of known job names.
        if (!Jobs.TryCreate(job, volume, plugin, out context, out start))
        {
            Console.Error.WriteLine("unknown job '" + job + "'; jobs: " + string.Join(", ", Jobs.Names));
            return 2;
        }

        // The handler is attached before start, so updates raised while the context is starting
        // are printed too.
        context.StatusUpdated += (sender, status) =>
        {
            Console.WriteLine(Describe(status));
            var report = status as ProgressReport;
            // Only a ProgressReport whose status is anything other than Started releases the wait;
            // every other status object is only printed.
            if (report != null && report.GetStatus() != ProgressReport.Status.Started)
                done.Set();
        };
        // OnCreateMasks belongs only to the ServerPlugin kind of PluginContext, so other context
        // types skip this callback.
        var serverPlugin = context as DrasaBex.Aquarius.ServerPlugin.PluginContext;
        if (serverPlugin != null)
            serverPlugin.OnCreateMasks = masks => Console.WriteLine("masks created: " + string.Join(", ", masks));
        Console.WriteLine(context.GetType().Name + " on volume " + volume.Uid);
        if (!start(context))
        {
            Console.WriteLine("not started");
            context.Dispose();
            return 1;
        }
        // The wait lasts at most 20000 ms; on a timeout the context is still disposed and the exit
        // code is 1.
        var finished = done.WaitOne(20000);
        context.Dispose();
        Console.WriteLine("volume " + volume.Uid);
        return finished ? 0 : 1;
    }

    /// <summary>
    /// Describe tests the status against each known result type in turn, and the first match gives
    /// the line. A non-string enumerable is described item by item through recursion, and anything
    /// else falls back to ToString.
    /// </summary>
    private static string Describe(object status)
    {
        var report = status as ProgressReport;
        if (report != null)
            return report.GetStatus() + " " + report.GetCount();
        var pluginStatus = status as PluginStatus;
        if (pluginStatus != null)
            return "Plug-in " + pluginStatus.State;
        var growth = status as DrasaBex.Aquarius.ServerPlugin.DynamicRegionGrowingPluginContext.GrowthResult;
        if (growth != null)
            return "grown: iteration " + growth.Iterations + ", " + growth.VoxelCount + " voxels, radius " + growth.Volume + ", mean HU " + growth.MeanHU;
        var trees = status as DrasaBex.Aquarius.Core.Math.Trees.TreeCollection;
        if (trees != null)
            return "trees: " + string.Join(", ", trees.Trees.ConvertAll(t => "tree " + t.Id + " (parent " + t.ParentId + ", " + t.Length + " points, " + t.Points[0] + " to " + t.Points[t.Length - 1] + ")"));
        var wall = status as DrasaBex.Aquarius.Core.Math.Trees.WallComplex;
        if (wall != null)
            return wall.Points.Count > 0
                ? (wall.IsEpicardial ? "epicardial" : "endocardial") + " contour, phase " + wall.Phase + ", " + wall.Points.Count + " points from " + wall.Points[0]
                : wall.DataType + " polar map " + string.Join(" ", wall.Values);
        var walls = status as DrasaBex.Aquarius.ServerPlugin.CardiacTDAPluginContext.WallContourResult;
        if (walls != null)
            return (walls.IsInnerWall ? "inner" : "outer") + " wall result";
        var list = status as IEnumerable;
        // Strings are excluded because a string is itself IEnumerable and would otherwise be
        // printed one character at a time.
        if (list != null && !(status is string))
        {
            var items = new System.Collections.Generic.List<string>();
            foreach (var item in list)
                items.Add(Describe(item));
            return "[" + string.Join(", ", items) + "]";
        }
        return status.ToString();
    }
}
