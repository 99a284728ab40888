// The RPC layer between a plug-in context and its engine: the engine calls the context's handlers
// by method name, and answers the context's commands with results matched by id.

public class protkeyRPC
{
    /// <summary>
    ///   Encoding of the text parameters a context sends.
    /// </summary>
    public enum EncodingType
    {
        Unicode,
        UTF8
    }
}

/// <summary>
///   Handles an engine call: reads the call's parameters (an ItemA), writes its answer (if any) to
///   the response (an ItemF).
/// </summary>
public delegate void CommandHandler(System.IntPtr iRequest, System.IntPtr iResponse);

/// <summary>
///   Receives the engine's result for a command, matched by the command's id.
/// </summary>
public unsafe delegate void ResultCallback(ItemF* iResult);

/// <summary>
///   The engine maps the context's volumes to its own volume ids.
/// </summary>
public delegate void VolumeMappingHandler(int[] volumeIds);

/// <summary>
///   The engine has created masks; their ids.
/// </summary>
public delegate void MaskCreationHandler(int[] maskIds);

/// <summary>
///   The engine has written volumes; their unique data ids.
/// </summary>
public delegate void UdiHandler(string[] udis);
