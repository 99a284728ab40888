using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrasaBex.Aquarius.ToolKit.Utility
{
    public enum TimerType
    {
        ONCE,
        REPEAT
    }

    /// <summary>
    ///   Timers by id, on Windows Forms timers (ticks come on the UI thread). A ONCE timer stops
    ///   after its first tick, a REPEAT timer ticks until stopped.
    /// </summary>
    public static class TimerProvider
    {
        public enum Category
        {
            UI_ONLY
        }

        private static readonly Dictionary<int, Timer> timers = new Dictionary<int, Timer>();

        public static bool IsWorking(int id)
        {
            Timer timer;
            return timers.TryGetValue(id, out timer) && timer.Enabled;
        }

        public static int CreateNewID(TimerType type)
        {
            int id = timers.Count + 1;
            Timer timer = new Timer();
            if (type == TimerType.ONCE)
                timer.Tick += (s, e) => timer.Stop();
            timers.Add(id, timer);
            return id;
        }

        public static void SetTimerInterval(int id, int milliseconds)
        {
            timers[id].Interval = milliseconds;
        }

        public static void SetTickEvent(int id, EventHandler handler)
        {
            timers[id].Tick += handler;
        }

        /// <summary>
        ///   UI_ONLY: the tick runs on the UI thread, which every timer here already does.
        /// </summary>
        public static void SetCategory(int id, Category category)
        {
        }

        public static void Start(int id)
        {
            timers[id].Start();
        }

        public static void Stop(int id)
        {
            timers[id].Stop();
        }
    }
}
