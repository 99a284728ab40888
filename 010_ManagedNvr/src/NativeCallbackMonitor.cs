/*
 * Turns native notification records into CallbackInfo objects and passes them to the InfoCallback
 * delegates combined in Callback. AddCallback merges each new delegate into Callback and then
 * passes Registration to Module1.a again.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public partial class NativeCallbackMonitor : IDisposable {
	unsafe internal a9g* Handle;
	internal InfoCallback Callback;
	unsafe internal a9h* Registration;
	
	unsafe public int GetCount() {
		return Module1.a(this.Handle);
	}
	
	unsafe public void OnNativeInfo(a9f* info) {
		// A null record is ignored and no callback runs.
		if ((info != null)) {
			CallbackInfo result = new CallbackInfo();
			// The offsets count ints, not bytes, so index 6 is byte 24. Sequence sits at index 5,
			// before NormalLicense at 6, and Timestamp at 13 is reinterpreted as uint.
			result.NormalLicense = *((int*)(((int*)(info)) + 6));
			result.Sequence = *((int*)(((int*)(info)) + 5));
			result.Alert = *((int*)(((int*)(info)) + 7));
			result.NoGracePeriod = *((int*)(((int*)(info)) + 8));
			result.CheckLoginHandle = *((int*)(((int*)(info)) + 9));
			result.Reserved = *((int*)(((int*)(info)) + 10));
			result.Mode = *((int*)(((int*)(info)) + 11));
			result.Code = *((int*)(((int*)(info)) + 12));
			result.Timestamp = ((uint)(*((int*)(((int*)(info)) + 13))));
			// Reading Callback once into a local keeps the null check and the call on the same
			// delegate even if the field changes in between.
			var callback = this.Callback;
			if ((callback != null)) {
				callback.Invoke(result);
			}
		}
	}
	
	unsafe public void AddCallback(InfoCallback callback) {
		this.Callback = ((InfoCallback)(System.Delegate.Combine(this.Callback, callback)));
		Module1.a(this.Registration);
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
