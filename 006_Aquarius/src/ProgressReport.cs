/*
 * Holds small value records for job progress, message spans, 3D sizes, ids and termination states,
 * plus two disposable types. NativeResource wraps a native block pointer and frees it through
 * ReleaseNative. CommandRegistry maps command names to handler delegates and starts with one
 * built-in entry. Both disposable types follow the same order: Dispose calls Release(true) and
 * then suppresses finalization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

public class ProgressReport
{
	private ProgressReport.Status _status;

	private int _jobID;

	public ProgressReport(ProgressReport.Status status, int jobID)
	{
		this._status = status;
		this._jobID = jobID;
	}

	public ProgressReport.Status GetStatus()
	{
		return this._status;
	}

	/// <summary>
	/// This returns the job ID given to the constructor.
	/// </summary>
	public int GetCount()
	{
		return this._jobID;
	}

	public enum Status
	{
		Started,
		Finished,
		Failed
	}
}
public class SpanInfo
{
	private int _msgType;

	private int _jobID;

	/// <summary>
	/// The busy flag always starts false, and only the bSlotBusy setter changes it.
	/// </summary>
	private bool _bSlotBusy;

	public SpanInfo(int msgType, int jobID)
	{
		this._msgType = msgType;
		this._jobID = jobID;
		this._bSlotBusy = false;
	}

	public int msgType
	{
		get
		{
			return this._msgType;
		}
	}

	public int jobID
	{
		get
		{
			return this._jobID;
		}
	}

	public bool bSlotBusy
	{
		// U1 marshals the bool as a single byte in both directions.
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return this._bSlotBusy;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			this._bSlotBusy = value;
		}
	}
}
public class Size3D
{
	private int _width;

	private int _height;

	private int _depth;

	public Size3D(int width, int height, int depth)
	{
		this._width = width;
		this._height = height;
		this._depth = depth;
	}

	public int GetWidth()
	{
		return this._width;
	}

	public int GetHeight()
	{
		return this._height;
	}

	public int GetDepth()
	{
		return this._depth;
	}
}
public class IdHolder
{
	private int _id;

	public IdHolder(int id)
	{
		this._id = id;
	}

	public int GetId()
	{
		return this._id;
	}
}
public class TerminationRecord
{
	private TerminationRecord.Status _status;

	public TerminationRecord(TerminationRecord.Status status)
	{
		this._status = status;
	}

	public TerminationRecord.Status GetState()
	{
		return this._status;
	}

	public enum Status
	{
		Terminated,
		Failed
	}
}
public partial class NativeResource : IDisposable
{
	/// <summary>
	/// The pointer is stored exactly as given, and GetHandle returns it unchanged; nothing here
	/// checks it for null.
	/// </summary>
	protected unsafe NativeBlock* handle;

	public unsafe NativeResource(NativeBlock* nativeEvent)
	{
		this.handle = nativeEvent;
	}

	private void Destroy()
	{
		this.ReleaseNative();
	}

	public unsafe NativeBlock* GetHandle()
	{
		return this.handle;
	}

	/// <summary>
	/// Both paths release the native block, so finalization and Dispose free it the same way.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Release([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.ReleaseNative();
		}
		else
		{
			this.ReleaseNative();
		}
	}

	public void Dispose()
	{
		this.Release(true);
		// GC.SuppressFinalize tells the runtime not to run this object's finalizer, because
		// Release(true) has already done the cleanup.
		GC.SuppressFinalize(this);
	}
}
public partial class CommandRegistry : IDisposable
{
	/// <summary>
	/// Keys use the default string comparer, so names are matched ordinally and case-sensitively.
	/// The constructor below replaces this instance with a fresh dictionary.
	/// </summary>
	protected readonly Dictionary<string, CommandHandler> handlers = new Dictionary<string, CommandHandler>();

	/// <summary>
	/// The field initializer still runs, so a registry made this way has an empty table without the
	/// "System.About" entry.
	/// </summary>
	private CommandRegistry(CommandRegistry other)
	{
	}

	public CommandRegistry()
	{
		// Every registry starts with a handler for "System.About".
		this.handlers = new Dictionary<string, CommandHandler>();
		CommandHandler value = new CommandHandler(this.OnAbout);
		string key = "System.About";
		// This is always true here, because the delegate was just created; the check matches the
		// null rule in Register.
		if (value != null)
		{
			this.handlers[key] = value;
		}
	}

	private void Destroy()
	{
	}

	/// <summary>
	/// A null handler is ignored and leaves any existing entry for that name in place; a name
	/// registered again replaces the old handler.
	/// </summary>
	public void Register(string name, CommandHandler del)
	{
		if (del != null)
		{
			this.handlers[name] = del;
		}
	}

	public void Unregister(string name)
	{
		// Removing an unknown name does nothing, but a null name throws ArgumentNullException.
		// This also removes the built-in "System.About" handler if asked.
		this.handlers.Remove(name);
	}

	/// <summary>
	/// Returns null for an unknown name instead of throwing.
	/// </summary>
	protected CommandHandler FindHandler(string name)
	{
		// A null name throws ArgumentNullException here rather than returning null.
		if (!this.handlers.ContainsKey(name))
		{
			return null;
		}
		return this.handlers[name];
	}

	[SpecialName]
	private CommandRegistry Assign(CommandRegistry other)
	{
		// Returns this without copying any handlers from other.
		return this;
	}

	protected virtual void Release([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			// Destroy has an empty body, so disposing leaves the handler table as it is.
			this.Destroy();
		}
	}

	public void Dispose()
	{
		this.Release(true);
		GC.SuppressFinalize(this);
	}
}
