/*
 * Load exception that keeps a second, nested exception next to the primary inner one and includes
 * both in ToString and in serialization. GetObjectData stores the nested exception under the key
 * NestedException after the base data, and the protected constructor reads it back, so the key
 * must match in both places.
 */
using System;
using System.Security;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[Serializable()]
internal class NestedNativeLoadException : NativeLoadException {
	
	private System.Exception nestedException;
	/// <summary>
	/// Placeholder 0 is the runtime type, 1 the message, 2 the inner exception's text and 3 the
	/// nested exception's text.
	/// </summary>
	private const string MessageFormat = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";
	protected NestedNativeLoadException(SerializationInfo info, StreamingContext context) : 
			base(info, context) {
		this.nestedException = ((System.Exception)(info.GetValue("NestedException", typeof(System.Exception))));
	}
	
	public NestedNativeLoadException(string message, System.Exception innerException, System.Exception nestedException) : 
			base(message, innerException) {
		this.nestedException = nestedException;
	}
	
	public System.Exception NestedException {
		get {
			return this.nestedException;
		}
		set {
			this.nestedException = value;
		}
	}
	
	public override string ToString() {
		string nestedText;
		string innerText;
		// A null inner exception, nested exception or message each becomes an empty string, so
		// string.Format always gets four non-null values. With no nested exception, for example,
		// the text between the nested start and end markers is empty.
		if ((this.InnerException != null)) {
			innerText = this.InnerException.ToString();
		}
		else {
			innerText = string.Empty;
		}
		if ((this.NestedException != null)) {
			nestedText = this.NestedException.ToString();
		}
		else {
			nestedText = string.Empty;
		}
		object[] values = new object[4];
		values[0] = this.GetType();
		string nestedValue;
		string innerValue;
		string messageValue;
		if ((this.Message != null)) {
			messageValue = this.Message;
		}
		else {
			messageValue = string.Empty;
		}
		values[1] = messageValue;
		if ((innerText != null)) {
			innerValue = innerText;
		}
		else {
			innerValue = string.Empty;
		}
		values[2] = innerValue;
		if ((nestedText != null)) {
			nestedValue = nestedText;
		}
		else {
			nestedValue = string.Empty;
		}
		values[3] = nestedValue;
		return string.Format(MessageFormat, values);
	}
	[SecurityCritical()]
	public override void GetObjectData(SerializationInfo info, StreamingContext context) {
		base.GetObjectData(info, context);
		info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
	}
}
