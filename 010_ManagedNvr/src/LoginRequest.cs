/*
 * Holds the connection and login settings, which the constructor sets once and the getters only
 * read.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class LoginRequest : IDisposable {
	
	private string user;
	private string host;
	private string password;
	private string domain;
	private string token;
	private int port;
	private int timeout;
	private string[] arguments;
	/// <summary>
	/// The parameter order is host, user, timeout, domain, password, token, port, arguments, which
	/// differs from the field order, so positional callers must follow it. Nothing is validated,
	/// and the array reference is stored as given.
	/// </summary>
	public LoginRequest(string host, string user, int timeout, string domain, string password, string token, int port, string[] arguments) {
		this.host = host;
		this.user = user;
		this.timeout = timeout;
		this.password = password;
		this.domain = domain;
		this.token = token;
		this.port = port;
		this.arguments = arguments;
	}
	
	public int GetTimeout() {
		return this.timeout;
	}
	
	public string GetHost() {
		return this.host;
	}
	
	public string GetUser() {
		return this.user;
	}
	
	public string GetPassword() {
		return this.password;
	}
	
	public string GetDomain() {
		return this.domain;
	}
	
	public string GetToken() {
		return this.token;
	}
	
	public int GetPort() {
		return this.port;
	}
	
	/// <summary>
	/// Returns the stored array itself, so a caller's changes to it show up in every later call.
	/// </summary>
	public string[] GetArguments() {
		return this.arguments;
	}
	[HandleProcessCorruptedStateExceptions()]
	protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing) {
	}
	public void Dispose() {
		this.DisposeCore(true);
		GC.SuppressFinalize(this);
	}
}
