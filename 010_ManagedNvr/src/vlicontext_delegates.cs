/*
 * Callback signature taking a raw ResponseHandle pointer, so its callers need unsafe code.
 */
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

unsafe internal delegate void NativeCallback(ResponseHandle* response);
