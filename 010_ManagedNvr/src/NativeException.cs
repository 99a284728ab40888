/*
 * Serializable Exception subclass that adds no state. Its three constructors forward to the
 * matching base constructors, including the serialization one.
 */
using System;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[Serializable()]
internal class NativeException : System.Exception {
	
	protected NativeException(SerializationInfo info, StreamingContext context) : 
			base(info, context) {
	}
	
	public NativeException(string message, System.Exception innerException) : 
			base(message, innerException) {
	}
	
	public NativeException(string message) : 
			base(message) {
	}
}
