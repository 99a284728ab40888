/// <summary>
/// A framebuffer object of the context's size: a colour texture and a depth renderbuffer. Drawing between
/// BeginRender() and EndRender() goes into it; EndRender() copies the colour into the context's own window
/// or bitmap. The framebuffer functions are OpenGL 3.0 ones, reached through wglGetProcAddress as Windows
/// requires.
/// All calls need the owning context to be current.
/// </summary>
public partial class FramebufferObject {
  private const uint Framebuffer = 0x8D40U;
  private const uint ReadFramebuffer = 0x8CA8U;
  private const uint DrawFramebuffer = 0x8CA9U;
  private const uint Renderbuffer = 0x8D41U;
  private const uint Texture2D = 0x0DE1U;

  internal unsafe FramebufferObject(int width, int height) {
    this.width = width;
    this.height = height;
    fixed (uint *texture = &this.textureId) {
      Module1.glGenTextures(1, texture);
    }
    Module1.glBindTexture(Texture2D, this.textureId);
    // GL_TEXTURE_MIN_FILTER = GL_LINEAR: the texture has no mipmaps.
    Module1.glTexParameteri(Texture2D, 0x2801U, 0x2601);
    // GL_RGBA8 from GL_BGRA / GL_UNSIGNED_BYTE, no initial data.
    Module1.glTexImage2D(Texture2D, 0, 0x8058, width, height, 0, 0x80E1U, 0x1401U, null);
    Module1.glBindTexture(Texture2D, 0U);
    fixed (uint *renderbuffer = &this.renderbufferId) {
      ((delegate* unmanaged[Stdcall]<int, uint *, void>)Proc("glGenRenderbuffers"))(1, renderbuffer);
    }
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindRenderbuffer"))(Renderbuffer, this.renderbufferId);
    // GL_DEPTH_COMPONENT24
    ((delegate* unmanaged[Stdcall]<uint, uint, int, int, void>)Proc("glRenderbufferStorage"))(Renderbuffer, 0x81A6U, width, height);
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindRenderbuffer"))(Renderbuffer, 0U);
    fixed (uint *framebuffer = &this.framebufferId) {
      ((delegate* unmanaged[Stdcall]<int, uint *, void>)Proc("glGenFramebuffers"))(1, framebuffer);
    }
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindFramebuffer"))(Framebuffer, this.framebufferId);
    // GL_COLOR_ATTACHMENT0, GL_DEPTH_ATTACHMENT
    ((delegate* unmanaged[Stdcall]<uint, uint, uint, uint, int, void>)Proc("glFramebufferTexture2D"))(Framebuffer, 0x8CE0U, Texture2D, this.textureId, 0);
    ((delegate* unmanaged[Stdcall]<uint, uint, uint, uint, void>)Proc("glFramebufferRenderbuffer"))(Framebuffer, 0x8D00U, Renderbuffer, this.renderbufferId);
    uint status = ((delegate* unmanaged[Stdcall]<uint, uint>)Proc("glCheckFramebufferStatus"))(Framebuffer);
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindFramebuffer"))(Framebuffer, 0U);
    // GL_FRAMEBUFFER_COMPLETE
    if (status != 0x8CD5U) {
      this.Delete();
      throw new System.InvalidOperationException("The framebuffer object is incomplete (status 0x" + status.ToString("X") + ").");
    }
  }

  /// <summary>Begins drawing into the framebuffer object.</summary>
  internal unsafe void BeginRender() {
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindFramebuffer"))(Framebuffer, this.framebufferId);
  }

  /// <summary>Ends drawing into it: its colour is copied to the context's own framebuffer, which is bound again.</summary>
  internal unsafe void EndRender() {
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindFramebuffer"))(ReadFramebuffer, this.framebufferId);
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindFramebuffer"))(DrawFramebuffer, 0U);
    // GL_COLOR_BUFFER_BIT, GL_NEAREST
    ((delegate* unmanaged[Stdcall]<int, int, int, int, int, int, int, int, uint, uint, void>)Proc("glBlitFramebuffer"))(0, 0, this.width, this.height, 0, 0, this.width, this.height, 0x4000U, 0x2600U);
    ((delegate* unmanaged[Stdcall]<uint, uint, void>)Proc("glBindFramebuffer"))(Framebuffer, 0U);
  }

  /// <summary>Deletes the framebuffer, renderbuffer and texture; a second call finds nothing to delete.</summary>
  internal unsafe void Delete() {
    if (this.framebufferId != 0U) {
      fixed (uint *framebuffer = &this.framebufferId) {
        ((delegate* unmanaged[Stdcall]<int, uint *, void>)Proc("glDeleteFramebuffers"))(1, framebuffer);
      }
      this.framebufferId = 0U;
    }
    if (this.renderbufferId != 0U) {
      fixed (uint *renderbuffer = &this.renderbufferId) {
        ((delegate* unmanaged[Stdcall]<int, uint *, void>)Proc("glDeleteRenderbuffers"))(1, renderbuffer);
      }
      this.renderbufferId = 0U;
    }
    if (this.textureId != 0U) {
      fixed (uint *texture = &this.textureId) {
        Module1.glDeleteTextures(1, texture);
      }
      this.textureId = 0U;
    }
  }

  private static unsafe void *Proc(string name) {
    byte[] ascii = System.Text.Encoding.ASCII.GetBytes(name + "\0");
    fixed (byte *text = ascii) {
      return Module1.wglGetProcAddress((sbyte *)text);
    }
  }
}
