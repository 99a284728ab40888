namespace DrasaBex.Aquarius.ManagedGL {
  
  public partial class Context {
    /// <summary>
    /// A shown control (its window exists and is visible) is drawn on screen through its window's device
    /// context. Any other control (no window yet, or hidden) gets an off-screen context: a memory device context drawing into a
    /// 32-bit DIB of the control's client size. The context is left current; with
    /// createFramebufferObject a framebuffer object of the same size is made for it.
    /// </summary>
    private unsafe void Initialize(System.Windows.Forms.Control control, bool createFramebufferObject) {
      this.Init();
      int width = System.Math.Max(control.ClientSize.Width, 1);
      int height = System.Math.Max(control.ClientSize.Height, 1);
      PixelFormatDescriptor descriptor = new PixelFormatDescriptor();
      descriptor.nSize = (ushort)sizeof(PixelFormatDescriptor);
      descriptor.nVersion = 1;
      descriptor.cColorBits = 32;
      descriptor.cDepthBits = 24;
      descriptor.cStencilBits = 8;
      if (control.IsHandleCreated && control.Visible) {
        this.isOffScreenRender = false;
        this.hWnd = (NativeWindow *)control.Handle;
        this.hDC = Module1.GetDC(this.hWnd);
        // PFD_DRAW_TO_WINDOW | PFD_SUPPORT_OPENGL
        descriptor.dwFlags = 0x24U;
      } else {
        this.hDC = Module1.CreateCompatibleDC((NativeDeviceContext *)0);
        this.pBitmapInfoHeader = (NativeBitmapInfoHeader *)Module1.malloc((uint)sizeof(NativeBitmapInfoHeader));
        *this.pBitmapInfoHeader = new NativeBitmapInfoHeader();
        this.pBitmapInfoHeader->biSize = (uint)sizeof(NativeBitmapInfoHeader);
        this.pBitmapInfoHeader->biWidth = width;
        this.pBitmapInfoHeader->biHeight = height;
        this.pBitmapInfoHeader->biPlanes = 1;
        this.pBitmapInfoHeader->biBitCount = 32;
        void *bits = null;
        this.bitmapRenderTarget = Module1.CreateDIBSection(this.hDC, this.pBitmapInfoHeader, 0U, &bits, null, 0U);
        this.pbits = bits;
        if (this.bitmapRenderTarget != null) {
          this.oldBitmapRenderTarget = (NativeBitmap *)Module1.SelectObject(this.hDC, this.bitmapRenderTarget);
        }
        // PFD_DRAW_TO_BITMAP | PFD_SUPPORT_OPENGL
        descriptor.dwFlags = 0x28U;
      }
      if (this.hDC != null) {
        int format = Module1.ChoosePixelFormat(this.hDC, &descriptor);
        if (format != 0 && Module1.SetPixelFormat(this.hDC, format, &descriptor) != 0) {
          this.hRC = Module1.wglCreateContext(this.hDC);
        }
      }
      if (this.hRC == null || Module1.wglMakeCurrent(this.hDC, this.hRC) == 0) {
        this.ReleaseResources();
        throw new System.InvalidOperationException("No OpenGL context could be created for the control.");
      }
      // GL_VERSION starts with "major.minor".
      string version = new string(Module1.glGetString(0x1F02U));
      string number = System.Text.RegularExpressions.Regex.Match(version, @"^\d+\.\d+").Value;
      float.TryParse(number, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out this.glVersion);
      int textureSize = 0;
      // GL_MAX_TEXTURE_SIZE
      Module1.glGetIntegerv(0x0D33U, &textureSize);
      this.maxTextureSize = textureSize;
      // Framebuffer objects are core from OpenGL 3.0.
      if (createFramebufferObject && this.glVersion >= 3F) {
        this.framebufferObject = new FramebufferObject(width, height);
        this.framebufferObjectRender = true;
      }
    }
  }
}
