// The C++/CLI module runtime classes the module start-up code in Module1.Startup.cs calls (load
// failure exceptions, the unload handler list, the start-up state enums). Written from those
// callers; 004 holds classes of the same shape, internal to its own assembly.
using System;
using System.Collections;
using System.Runtime.Serialization;

[Serializable]
internal class CppModuleLoadFailureException : Exception
{
	protected CppModuleLoadFailureException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public CppModuleLoadFailureException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	public CppModuleLoadFailureException(string message)
		: base(message)
	{
	}
}

/// <summary>
/// A failure during the clean-up after a load failure: the primary exception is the
/// InnerException, the later one is kept beside it.
/// </summary>
[Serializable]
internal class CppModuleNestedException : CppModuleLoadFailureException
{
	protected CppModuleNestedException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
	}

	public CppModuleNestedException(string message, Exception innerException, Exception nestedException)
		: base(message, innerException)
	{
		NestedException = nestedException;
	}

	public Exception NestedException { get; }

	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
		info.AddValue("NestedException", NestedException, typeof(Exception));
	}
}

/// <summary>
/// Handlers that run, last added first, when the domain unloads or the process exits.
/// </summary>
internal class ModuleUninitializer : Stack
{
	private static readonly object syncRoot = new object();

	internal static readonly ModuleUninitializer Instance = new ModuleUninitializer();

	private ModuleUninitializer()
	{
		AppDomain.CurrentDomain.DomainUnload += OnDomainUnload;
		AppDomain.CurrentDomain.ProcessExit += OnDomainUnload;
	}

	internal void AddHandler(EventHandler handler)
	{
		lock (syncRoot)
		{
			Push(handler);
		}
	}

	private void OnDomainUnload(object sender, EventArgs e)
	{
		lock (syncRoot)
		{
			foreach (EventHandler handler in this)
			{
				handler(sender, e);
			}
		}
	}
}

/// <summary>
/// Marks the module's own assembly for module handle look-ups.
/// </summary>
internal class ThisModule
{
}

internal enum __scrt_native_startup_state
{
	uninitialized
}

internal static class CrtImplementationDetails
{
	internal enum Progress
	{
		NotStarted
	}
}
