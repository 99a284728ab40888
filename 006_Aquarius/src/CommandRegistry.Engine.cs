using System.Runtime.InteropServices;

public partial class CommandRegistry
{
    /// <summary>
    ///   Runs the handler registered for the method; false when none is.
    /// </summary>
    public bool Invoke(string name, System.IntPtr iRequest, System.IntPtr iResponse)
    {
        CommandHandler handler = this.FindHandler(name);
        if (handler == null)
        {
            return false;
        }
        handler(iRequest, iResponse);
        return true;
    }

    /// <summary>
    ///   Answers with the number of methods the registry serves (at +24).
    /// </summary>
    private unsafe void OnAbout(System.IntPtr iRequest, System.IntPtr iResponse)
    {
        *(int*)((byte*)iResponse + 24) = this.handlers.Count;
    }
}

public partial class NativeResource
{
    private unsafe void ReleaseNative()
    {
        if (this.handle != null)
        {
            Marshal.FreeHGlobal((System.IntPtr)this.handle);
            this.handle = null;
        }
    }
}
