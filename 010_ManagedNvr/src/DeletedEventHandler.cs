/*
 * Signature for NvrNotifier's Deleted event, which passes each handler a ResponseEventArgs.
 */
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public delegate void DeletedEventHandler(object sender, ResponseEventArgs args);
