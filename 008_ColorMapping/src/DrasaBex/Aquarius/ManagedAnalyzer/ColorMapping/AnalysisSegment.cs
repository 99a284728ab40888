using System.Threading;

namespace DrasaBex.Aquarius.ManagedAnalyzer.ColorMapping
{
    /// <summary>
    /// The pixels First..Last (inclusive) of one Analysis call, fitted on a pool thread; __handle is
    /// set when the segment is done.
    /// </summary>
    internal class AnalysisSegment
    {
        public MappingInput Input;

        public MappingResult Result;

        public int First;

        public int Last;

        public ManualResetEvent __handle = new ManualResetEvent(false);

        public AnalysisSegment(MappingInput input, MappingResult result, int first, int last)
        {
            Input = input;
            Result = result;
            First = first;
            Last = last;
        }
    }
}
