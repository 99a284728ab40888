public partial class FramebufferObject :System.IDisposable {
  
  public int Width {
    get {
      return this.width;
    }
  }
  
  public int Height {
    get {
      return this.height;
    }
  }
  
  private int width;
  
  private int height;
  
  private uint framebufferId;
  
  private uint textureId;
  
  private uint renderbufferId;
  
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
    // Both paths call Delete; Context.ReleaseResources also calls Delete directly, with its render
    // context current, before deleting that context.
    if (disposing) { 
      this.Delete();
    } else {
      this.Delete();
    }
  }
  
  public void Dispose() {
    this.Dispose(true);
    System.GC.SuppressFinalize(this);
  }
}
