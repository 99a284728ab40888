/*
 * Binds the calcium-score server plugin to one volume. The constructor registers client plugin ID
 * 40, version 2.1, and termination reports a Terminated status before base cleanup. The nested
 * ScoreSummary, CalciumLesion and CalciumScoreResult classes only hold fields: their numbers start
 * at zero and Lesions and Report start null.
 */
using DrasaBex.Aquarius.Core;
using DrasaBex.Aquarius.Core.Contexts;

namespace DrasaBex.Aquarius.ServerPlugin
{
    public class CalciumScorePluginContext : PluginContext
    {
        private int[] m_latestIDs;

        public CalciumScorePluginContext(VolumeContext volumeContext, PluginInfo pluginInfo)
          : base(volumeContext, pluginInfo)
        {
            this.m_clientPluginID = 40;
            this.m_clientPluginMajorVersion = 2;
            this.m_clientPluginMinorVersion = 1;
        }

        /// <summary>
        /// Publishes the Terminated status first, so listeners receive it before base.OnTermination
        /// runs.
        /// </summary>
        public override void OnTermination()
        {
            this.OnStatusUpdate((object)new PluginStatus(PluginStatus.Status.Terminated));
            base.OnTermination();
        }

        public class ScoreSummary
        {
            public int ScoreCount;

            public ScoreSummary()
            {
            }
        }

        public class CalciumLesion
        {
            public int Id;
            public int ObjectId;
            public int Slice;
            public int Label;
            public float Volume;
            public float Mass;
            public float Density;
            public float Score;
            public float Weight;

            public CalciumLesion()
            {
            }
        }

        public class CalciumScoreResult
        {
            /// <summary>
            /// Nothing in this class ties Count to the length of Lesions, so whoever fills a result
            /// must keep the two consistent.
            /// </summary>
            public int Count;
            public CalciumScorePluginContext.CalciumLesion[] Lesions;
            public string Report;

            public CalciumScoreResult()
            {
            }
        }
    }
}
