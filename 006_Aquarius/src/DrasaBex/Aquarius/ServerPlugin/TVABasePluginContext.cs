/*
 * Provides the shared base for the TVA and MR contexts: a process-wide logger and stopwatch held
 * in static fields, result types reused by subclasses, a readiness check that gates new work, and
 * a termination override. Derived constructors run after this one, so any ID or version they
 * assign replaces the 22 and 2.0 set here. IsReady restarts the shared logger's timer at the
 * moment it reports readiness, so later logged timings count from that call.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Math; 
using DrasaBex.Aquarius.Core.Contexts;
using DrasaBex.Aquarius.Library.Logging;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public abstract partial class TVABasePluginContext : PluginContext
    {
        public enum PolarMapType
        {
            WallThickness = 0x00000001,
            WallIntensity = 0x00000002,
            WallThickening = 0x00000004,
            SegmentalEF = 0x00000008,
            UnknownPolarMap = 0x00000009
        };

        /// <summary>
        /// Timing logger used by the plugin contexts.
        /// </summary>
        public partial class Logger
        {
            private string name;
            private Stopwatch timer;

            public Logger()
            {
                name = null;
                timer = null;
            }

            public void RestartTimer()
            {
                // Reset followed by Start makes the elapsed time count from zero again. When no
                // timer is set, the call does nothing.
                Stopwatch current = timer;
                if (current != null)
                {
                    current.Reset();
                    timer.Start();
                }
            }

            public void StopTimer()
            {
                Stopwatch current = timer;
                if (current != null)
                {
                    current.Stop();
                }
            }

            public void LogMessage(string message)
            {
                Stopwatch current = timer;
                if (current != null)
                {
                    long elapsed = current.ElapsedMilliseconds;
                    // The elapsed time is appended in milliseconds; for example, message "Step"
                    // with 250 ms elapsed gives "Step : 250 msec".
                    b(message + " : " + elapsed.ToString() + " msec");
                    DrasaBex.Aquarius.Library.Logging.Diag.Debug.WriteLine(message + " : " + timer.ElapsedMilliseconds.ToString() + " msec");
                }

                if (AQiLogger.LogVerboseEnabled)
                {
                    // StackFrame(1) is the method that called LogMessage, so the verbose entry is
                    // attributed to that caller. Inserting a wrapper method between them would
                    // shift which frame this picks.
                    MethodBase caller = new StackFrame(1).GetMethod();
                    string callerNamespace = caller.DeclaringType.Namespace;
                    Category category = PluginContext.LogCategory;
                    // ToolKit is tested first, so a namespace containing both substrings logs
                    // under ToolKit. Any other namespace keeps PluginContext.LogCategory.
                    if (callerNamespace.Contains("ToolKit"))
                    {
                        category = Category.ToolKit;
                    }
                    else if (callerNamespace.Contains("MedicalApplicationFramework"))
                    {
                        category = Category.MedicalApplicationFramework;
                    }
                    AQiLogger.LogVerbose(category, caller, message);
                }
            }
        }

        public class WallMetrics
        {
            public List<Int32> Indices;
            public float MinValue;
            public float MaxValue;
            public float Mean;
        }

        public class CardiacIndexes
        {
            public float Area;
            public int FrameCount;
            public int SegmentCount;
            public float Mass;
            public float EndDiastolicVolume;
            public float EndSystolicVolume;
            public float StrokeVolume;
            public float EjectionFraction;
            public float CardiacOutput;
            public float HeartRate;
            public List<float> Values;
        }

        /// <summary>
        /// This field is static, so every context instance shares one logger and its timer.
        /// GetLogger creates the logger on first use.
        /// </summary>
        static protected Logger logger;  // the Server Plugin logger
        static protected Stopwatch stopwatch; 
        /// <summary>
        /// Get the TVAPluginContext's logger.
        /// </summary>
        public static Logger GetLogger()
        {
            if (logger == null)
            {
                logger = new Logger ();
            }
            return logger;
        }
            
        public TVABasePluginContext(VolumeContext[] volumeContextCollection, PluginInfo pluginInfo)
            : base(volumeContextCollection, pluginInfo)
        {
            bool cleanupNecessary = false;
            try
            {
                // The first constructed instance creates the stopwatch, and every later instance
                // reuses it.
                if (stopwatch == null)
                {
                    stopwatch = new Stopwatch();
                }

                // Register client plugin ID
                m_clientPluginID = 22;
                m_clientPluginMajorVersion = 2;  // set initial versions
                m_clientPluginMinorVersion = 0;  // set initial versions  
                cleanupNecessary = true;
            }
            finally
            {
                if (!cleanupNecessary)
                {
                    base.Dispose( true);
                }
            }

        }
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool IsReady()
        {
            const bool v = true;
            // Work may start only when the context is neither terminated nor already running. Only
            // that case restarts the shared timer before returning true.
            if (IsTerminated != v && !isRunning)
            {
                GetLogger().RestartTimer();
                return true;
            }
            return false;
        }

        public override void OnTermination()
        {
            // The Terminated status is sent before the base termination runs.
            OnStatusUpdate(new PluginStatus(PluginStatus.Status.Terminated));

            base.OnTermination();
        }
    } //end of TVABaseContext class

}
