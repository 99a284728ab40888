/*
 * Drives plugin contexts through Start, Respond, Cancel and OnTermination. Each test checks the
 * updates collected by its own Host: the order of progress reports, the result objects delivered
 * before Finished, and the handling of failures, stray results, cancellation and timeouts. A fresh
 * Host per test keeps updates from crossing between tests. Recorder keeps the engine behaviour but
 * exposes the last command bytes. SilentEngine makes Send throw, so no command ever reaches an
 * engine.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Core.Math;
using DrasaBex.Aquarius.ServerPlugin;
using Xunit;
using PluginContext = DrasaBex.Aquarius.Core.Contexts.PluginContext;

/// <summary>
///   Job 6.0: a host drives a context through the engine.
/// </summary>
public class EngineDriveTests
{
    [Fact]
    public void StartedProgressResultFinished()
    {
        var host = new Host();
        var context = host.Watch(new ObjectBoundingBoxPluginContext(host.Volume, host.Plugin()));

        // A successful run reports Started at 0, 25, 50, 75 and 100, then the result list, then
        // Finished with count 0.
        Assert.True(context.Start(4));
        var updates = host.UntilEnd();

        Assert.Equal("Started 0, Started 25, Started 50, Started 75, Started 100, List`1, Finished 0", Host.Statuses(updates));
        var box = Host.Last<List<Vector3>>(updates);
        // The expected corners sit 4 either side of (32, 16, 8), the centre of the 64x32x16 Host
        // volume.
        Assert.Equal(new Vector3(28, 12, 4), box[0]);
        Assert.Equal(new Vector3(36, 20, 12), box[1]);
        // The Host volume was built with uid "1.2.3", so after the run the uid is expected to
        // carry an added ".1".
        Assert.Equal("1.2.3.1", host.Volume.Uid);
        context.Dispose();
    }

    [Fact]
    public void PlainStartRunsThroughBase()
    {
        var host = new Host();
        var context = host.Watch(new TableRemovePluginContext(host.Volume, host.Plugin()));

        Assert.True(context.Start());

        Assert.Equal("Started 0, Started 25, Started 50, Started 75, Started 100, Finished 0", Host.Statuses(host.UntilEnd()));
    }

    [Fact]
    public unsafe void ErrorRecordFailsWithItsCodeAndDropsItsResult()
    {
        var host = new Host();
        var engine = new Recorder();
        var context = host.Watch(new ObjectBoundingBoxPluginContext(host.Volume, new PluginInfo("PluginServer.exe", engine)));

        // This parameter pair makes the run fail: the only update is a Failed report whose count
        // holds the error code.
        Assert.True(context.Start(new[] { 3, 0 }));

        var updates = host.UntilEnd();
        Assert.Single(updates);
        Assert.Equal(ProgressReport.Status.Failed, ((ProgressReport)updates[0]).GetStatus());
        Assert.Equal((int)DrasaBex.Aquarius.ServerPlugin.PluginContext.ErrorCode.InvalidParamsError, ((ProgressReport)updates[0]).GetCount());

        // the failed command's result id is gone: a result under it reaches no callback
        using (var message = new AnalysisEngine.NativeMessage())
            context.Respond((IntPtr)message.Record(4, BitConverter.ToInt64(engine.Sent, 8)));
        // Pending waits 200 ms per take, so an empty list means nothing arrived within that
        // window.
        Assert.Empty(host.Pending());

        // the context can start again after a failure
        Assert.True(context.Start(1));
        // Index 6 follows five Started reports and the result list, so it is the closing report of
        // the second run.
        Assert.Equal(ProgressReport.Status.Finished, ((ProgressReport)host.UntilEnd()[6]).GetStatus());
    }

    [Fact]
    public unsafe void ResultsGoToTheirCallbackByIdOnly()
    {
        var host = new Host();
        var context = new ObjectBoundingBoxPluginContext(host.Volume, host.Plugin());

        // UntilEnd runs inside the using block, so the message outlives every handler call that
        // records into it.
        using (var message = new AnalysisEngine.NativeMessage())
        {
            // while the box result is awaited, an id nobody waits for and a result without an id: both
            // dropped (sent on each update before the host sees it)
            context.StatusUpdated += (sender, status) =>
            {
                // This handler is attached before Watch, and event handlers run in subscription
                // order. The expected sequence matches an undisturbed run, so neither record may
                // be taken as the box result.
                context.Respond((IntPtr)message.Record(4, 999));
                context.Respond((IntPtr)message.Record(4, 0));
            };
            host.Watch(context);
            Assert.True(context.Start(2));

            Assert.Equal("Started 0, Started 25, Started 50, Started 75, Started 100, List`1, Finished 0", Host.Statuses(host.UntilEnd()));
        }
    }

    [Fact]
    public void SendCommandTimesOutWithoutEngine()
    {
        var host = new Host();
        var context = host.Watch(new ObjectBoundingBoxPluginContext(host.Volume, new PluginInfo("PluginServer.exe", new SilentEngine())));
        // A 100 ms wait keeps the test short. Start is expected to return false and to report
        // nothing.
        context.iTimeOutMiniSecond = 100;

        Assert.False(context.Start(4));
        Assert.Empty(host.Pending());
    }

    [Fact]
    public void CancelEndsTheCommandAsCancelled()
    {
        var host = new Host();
        var context = host.Watch(new TableRemovePluginContext(host.Volume, host.Plugin()));
        // Cancel comes before Start, and the run is then expected to stop after two Started
        // reports with Failed -1.
        context.Cancel();

        Assert.True(context.Start());

        Assert.Equal("Started 0, Started 25, Failed -1", Host.Statuses(host.UntilEnd()));
    }

    [Fact]
    public void TerminationReportsTerminatedAndStopsTheEngine()
    {
        var host = new Host();
        var context = host.Watch(new TableRemovePluginContext(host.Volume, host.Plugin()));

        // Termination without any Start yields exactly one Terminated PluginStatus, and any later
        // Start returns false.
        context.OnTermination();

        Assert.True(context.IsTerminated);
        var update = Assert.Single(host.Pending());
        Assert.Equal(PluginStatus.Status.Terminated, Assert.IsType<PluginStatus>(update).State);
        Assert.False(context.Start());
    }

    /// <summary>
    ///   The engine stand-in, keeping the last command it is sent.
    /// </summary>
    private sealed class Recorder : IPluginEngine
    {
        /// <summary>
        /// Wrapping a real engine means commands are still answered while Sent keeps only the
        /// latest data array.
        /// </summary>
        private readonly AnalysisEngine.Engine engine = new AnalysisEngine.Engine();
        public byte[] Sent;

        public void Connect(PluginContext client)
        {
            engine.Connect(client);
        }

        public void Send(PluginContext client, byte[] data)
        {
            Sent = data;
            engine.Send(client, data);
        }

        public void Terminate(PluginContext client)
        {
            engine.Terminate(client);
        }
    }

    /// <summary>
    /// Connect and Terminate do nothing, and Send throws.
    /// </summary>
    private sealed class SilentEngine : IPluginEngine
    {
        public void Connect(PluginContext client)
        {
        }

        public void Send(PluginContext client, byte[] data)
        {
            throw new InvalidOperationException("sent without a connection");
        }

        public void Terminate(PluginContext client)
        {
        }
    }
}
