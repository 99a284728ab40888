/*
 * Serializable exception with only a parameterless and a serialization constructor; it adds no
 * state.
 */
using System;
using System.Runtime.Serialization;


[Serializable]
internal class SegmentFailureException : Exception
{
    protected SegmentFailureException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    public SegmentFailureException()
    {

    }
}
