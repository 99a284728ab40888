/*
 * Serializable exception with message, inner-exception and serialization constructors, which
 * NestedNativeLoadException extends. NestedMessage holds fixed text describing a second exception
 * raised after the primary one.
 */
using System;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[Serializable()]
internal class NativeLoadException : System.Exception {
	
	public const string NestedMessage = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
	
	protected NativeLoadException(SerializationInfo info, StreamingContext context) : 
			base(info, context) {
	}
	
	public NativeLoadException(string message, System.Exception innerException) : 
			base(message, innerException) {
	}
	
	public NativeLoadException(string message) : 
			base(message) {
	}
}
