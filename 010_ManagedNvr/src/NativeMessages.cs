/*
 * Looks up message text by numeric code: the code and language go to Module1.a, and that result
 * goes to Module1.e, which returns the string.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class NativeMessages : IDisposable {
	
	public enum _language : int {
		
		kEnglish = 0,
		
		kFrench = 1,
		
		kGerman = 2,
		
		kJapanese = 3,
		
		kMaxLang = 4,
	}
	
	/// <summary>
	/// language is a plain int, so any value is passed through unchecked. _language lists 0 to 3,
	/// and kMaxLang is 4, one past the last language.
	/// </summary>
	unsafe public static string GetMessage(int code, int language) {
		return Module1.e(Module1.a(code, language));
	}
	
	/// <summary>
	/// Same as the two-argument overload with language 0, which _language names kEnglish.
	/// </summary>
	unsafe public static string GetMessage(int code) {
		return Module1.e(Module1.a(code, 0));
	}
	
	public NativeMessages() {
	}
	[HandleProcessCorruptedStateExceptions()]
	protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing) {
	}
	/// This method is part of the Managed C++/CLI Disposable pattern.
	public void Dispose() {
		this.DisposeCore(true);
		GC.SuppressFinalize(this);
	}
}
