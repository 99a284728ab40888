/*
 * Serializable exception exposing the serialization constructor plus message and
 * message-with-inner-exception constructors, adding no state of its own.
 */
using System;

[Serializable]
internal class SegmentationException : Exception
{
    protected SegmentationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

    public SegmentationException(string message, Exception innerException) : base(message, innerException) { }
    public SegmentationException(string info) : base(info) { }
}
