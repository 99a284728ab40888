// Stand-in for the native analysis engine (the server plug-in process the host starts for a plug-in
// context). It serves the contexts of DrasaBex.Aquarius.ServerPlugin in-process: a context connects,
// the engine says SetConnected; for each command it asks the client's plug-in id and version
// (System.Version), decodes the command's parameter block, reports Started, progress and Finished,
// answers the command's result under its id, and reports an error for a command it can't take.
// It does no image analysis: each job's result is computed from the command's parameters and the
// volume's size only.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DrasaBex.Aquarius.Core.Contexts;

namespace AnalysisEngine
{
    public sealed unsafe partial class Engine : IPluginEngine
    {
        public const int Cancelled = -1;
        public const int InvalidParamsError = -32602;

        private readonly ConcurrentDictionary<PluginContext, Session> sessions = new ConcurrentDictionary<PluginContext, Session>();
        private readonly Dictionary<int, Job> jobs = new Dictionary<int, Job>();

        /// <summary>
        ///   Progress reports a command makes (each one a step of the job).
        /// </summary>
        public int ProgressSteps = 4;

        public Engine()
        {
            AddJobs();
        }

        public void Connect(PluginContext client)
        {
            var session = new Session();
            sessions[client] = session;
            session.Post(() => Call(client, "SetConnected", null, null));
        }

        public void Send(PluginContext client, byte[] data)
        {
            Session session;
            if (sessions.TryGetValue(client, out session))
                session.Post(() => Run(client, session, data));
        }

        public void Terminate(PluginContext client)
        {
            Session session;
            if (sessions.TryRemove(client, out session))
                session.Stop();
        }

        private static bool Call(PluginContext client, string method, byte* request, byte* response)
        {
            return client.Invoke(method, (IntPtr)request, (IntPtr)response);
        }

        private void Run(PluginContext client, Session session, byte[] data)
        {
            using (var message = new NativeMessage())
            {
                var version = message.Record(16, 0);
                Call(client, "System.Version", message.Record(0, 0), version);
                var pluginId = *(int*)(version + 24);
                var major = *(int*)(version + 28);
                var command = Command.Parse(data);
                Job job;
                if (!jobs.TryGetValue(pluginId, out job) || job.Major != major)
                {
                    Fail(client, message, command.ResultId, InvalidParamsError, "plug-in " + pluginId + " version " + major + " is not served");
                    return;
                }
                var run = new JobRun(client, message, command);
                string problem;
                try
                {
                    problem = job.Check == null ? null : job.Check(run);
                }
                catch (EndOfStreamException)
                {
                    problem = "parameter block too short";
                }
                if (problem != null)
                {
                    Fail(client, message, command.ResultId, InvalidParamsError, job.Name + ": " + problem);
                    return;
                }

                Call(client, "SetStatus", message.Record(4, 0), null);
                for (var step = 1; step <= ProgressSteps; step++)
                {
                    if (session.Stopped)
                        return;
                    var progress = message.Record(4, 0);
                    *(int*)(progress + 24) = step * 100 / ProgressSteps;
                    var answer = message.Record(4, 0);
                    Call(client, "SetProgress", progress, answer);
                    if (*(int*)(answer + 24) != 0)
                    {
                        Fail(client, message, command.ResultId, Cancelled, "Cancelled");
                        return;
                    }
                }
                if (job.Run != null)
                    job.Run(run);
                if (run.Result != null)
                    client.Respond((IntPtr)run.Result);
                var finished = run.Finished != null ? run.Finished : message.Record(4, 0);
                *(int*)(finished + 24) = 1;
                Call(client, "SetStatus", finished, null);
            }
        }

        private static void Fail(PluginContext client, NativeMessage message, long id, int code, string text)
        {
            Call(client, "SetError", message.Error(id, code, text), null);
        }

        private void Add(int id, string name, int major, Func<JobRun, string> check = null, Action<JobRun> run = null)
        {
            jobs[id] = new Job { Name = name, Major = major, Check = check, Run = run };
        }

        private sealed class Job
        {
            public string Name;
            public int Major;
            /// <summary>Decodes the parameters; the reason the command can't be taken, or null.</summary>
            public Func<JobRun, string> Check;
            public Action<JobRun> Run;
        }

        /// <summary>
        ///   A command: code at +0, result id at +8, parameters from +16 (an empty command: none).
        /// </summary>
        public sealed class Command
        {
            public int Code;
            public long ResultId;
            public BinaryReader Parameters;

            public static Command Parse(byte[] data)
            {
                var reader = new BinaryReader(new MemoryStream(data));
                var command = new Command { Parameters = reader };
                if (data.Length >= 16)
                {
                    command.Code = reader.ReadInt32();
                    reader.ReadInt32();
                    command.ResultId = reader.ReadInt64();
                }
                return command;
            }
        }

        public sealed class JobRun
        {
            public readonly PluginContext Client;
            public readonly NativeMessage Message;
            public readonly Command Command;
            public byte* Result;
            public byte* Finished;
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

            public JobRun(PluginContext client, NativeMessage message, Command command)
            {
                Client = client;
                Message = message;
                Command = command;
            }

            public BinaryReader In
            {
                get { return Command.Parameters; }
            }

            public VolumeContext Volume
            {
                get { return Client.VolumeContexts[0]; }
            }

            /// <summary>
            ///   The command's result record (sent after the progress), payload from +24.
            /// </summary>
            public byte* NewResult(int payloadSize)
            {
                Result = Message.Record(payloadSize, Command.ResultId);
                return Result;
            }

            /// <summary>
            ///   The Finished status record, carrying the job's data after the status (from +28).
            /// </summary>
            public byte* NewFinished(int dataSize)
            {
                Finished = Message.Record(4 + dataSize, 0);
                return Finished;
            }

            /// <summary>
            ///   Calls the context's handler; the answer's payload (from +24).
            /// </summary>
            public byte* Call(string method, byte* request)
            {
                var response = Message.Record(16, 0);
                Engine.Call(Client, method, request, response);
                return response + 24;
            }
        }

        /// <summary>
        ///   A connected context's worker: its calls run in order on one thread.
        /// </summary>
        private sealed class Session
        {
            private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
            public volatile bool Stopped;

            public Session()
            {
                new Thread(() =>
                {
                    foreach (var action in work.GetConsumingEnumerable())
                        action();
                }) { IsBackground = true, Name = "engine session" }.Start();
            }

            public void Post(Action action)
            {
                try
                {
                    work.Add(action);
                }
                catch (InvalidOperationException)
                {
                    // the session has ended
                }
            }

            public void Stop()
            {
                Stopped = true;
                work.CompleteAdding();
            }
        }
    }
}
