/// <summary>
/// Receives each CallbackInfo that NativeCallbackMonitor.OnNativeInfo builds from a native record.
/// </summary>
public delegate void InfoCallback(CallbackInfo info);
