/*
 * Serializable exception with no message or extra state. The protected constructor lets a
 * formatter rebuild it during deserialization.
 */
using System;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security.Permissions;

[Serializable()]
internal class NativeFailureException : System.Exception {
	protected NativeFailureException(SerializationInfo info, StreamingContext context) : 
			base(info, context) {
	}
	
	public NativeFailureException() {
	}
}
