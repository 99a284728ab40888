/*
 * Serializable exception base offering the standard message, inner-exception and serialization
 * constructors; NestedMessagePrefix is a public constant none of these constructors apply.
 */
using System;
using System.Runtime.Serialization;

[Serializable]
internal class NestedExceptionBase : Exception
{
	public const string NestedMessagePrefix = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

	protected NestedExceptionBase(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public NestedExceptionBase(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	public NestedExceptionBase(string message)
		: base(message)
	{
	}
}
