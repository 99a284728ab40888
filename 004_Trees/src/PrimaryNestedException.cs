/*
 * Exception that carries two failures: the primary one as InnerException and a second one in
 * NestedException. ToString prints the type and message, then each exception's text between start
 * and end markers. Serialization stores the nested exception under the "NestedException" key,
 * which the protected constructor reads back.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;

[Serializable]
internal class PrimaryNestedException : NestedExceptionBase
{
	private const string NestedFormat = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

	private Exception nestedException;

	protected PrimaryNestedException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		this.nestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
	}

	public PrimaryNestedException(string message, Exception innerException, Exception nest)
		: base(message, innerException)
	{
		this.nestedException = nest;
	}

	public Exception NestedException
	{
		get
		{
			return this.nestedException;
		}
		set
		{
			this.nestedException = value;
		}
	}

	public override string ToString()
	{
		// A null message or exception becomes an empty string, so no null is formatted; formatting
		// uses the current culture.
		string primaryText = ((base.InnerException == null) ? string.Empty : base.InnerException.ToString());
		string nestedText = ((NestedException == null) ? string.Empty : NestedException.ToString());
		object[] args = new object[4];
		args[0] = GetType();
		args[1] = ((base.Message == null) ? string.Empty : base.Message);
		args[2] = ((primaryText == null) ? string.Empty : primaryText);
		args[3] = ((nestedText != null) ? nestedText : string.Empty);
		return string.Format(CultureInfo.CurrentCulture, NestedFormat, args);
	}

	[SecurityCritical]
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
		info.AddValue("NestedException", NestedException, typeof(Exception));
	}
}
