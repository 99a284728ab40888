/*
 * Raises a Deleted event for response items. NotifyDeleted wraps the item in a ResponseEventArgs,
 * calls OnDeleted and disposes the args afterwards. InvokeDeleted hands subscribers a Copy of
 * those args and disposes the copy once they return, so handlers must not keep either object past
 * the call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public partial class NvrNotifier : IDisposable {
	
	private DrasaBex.Aquarius.ManagedNvr.VLIContext context;
	private unsafe a8z* handle;
	private string name;
	private DeletedEventHandler deletedHandler;
	internal void NotifyDeleted(ResponseItem item) {
		ResponseEventArgs args = default(ResponseEventArgs);
		// args stays null if the ResponseEventArgs constructor throws, so the finally disposes
		// only an object that was actually created.
		try {
			args = new ResponseEventArgs(item);
			OnDeleted(args);
		}
		finally {
			if (args != null) {
				((IDisposable)(args)).Dispose();
			}
		}
	}
	
	internal void Release() {
		// context is cleared before OnReleased runs, so an override already sees it as null.
		this.context = null;
		this.OnReleased();
	}
	
	internal unsafe a8z* GetNativeHandle() {
		return this.handle;
	}
	
	protected virtual void OnDeleted(ResponseEventArgs args) {
		if ((this.deletedHandler != null)) {
			this.InvokeDeleted(this, args);
		}
	}
	
	protected virtual void OnReleased() {
	}
	
	[SpecialName()]
	public void InvokeDeleted(object sender, ResponseEventArgs args) {
		if ((this.deletedHandler != null)) {
			ResponseEventArgs copy = args.Copy();
			try {
				this.deletedHandler.Invoke(sender, copy);
			}
			finally {
				if (copy != null) {
					((IDisposable)(copy)).Dispose();
				}
			}
		}
	}
	public event DeletedEventHandler Deleted {
		add {
			// Delegate.Combine with a null field returns the new handler itself, so the first
			// subscriber becomes deletedHandler directly.
			this.deletedHandler = ((DeletedEventHandler)(System.Delegate.Combine(this.deletedHandler, value)));
		}
		remove {
			this.deletedHandler = ((DeletedEventHandler)(System.Delegate.Remove(this.deletedHandler, value)));
		}
	}
	[HandleProcessCorruptedStateExceptions()]
	protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing) {
		this.ReleaseNative();
	}
	/// This method is part of the Managed C++/CLI Disposable pattern.
	public void Dispose() {
		this.DisposeCore(true);
		GC.SuppressFinalize(this);
	}
}
