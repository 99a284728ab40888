/*
 * Wraps a Win32 OpenGL render context for a Windows Forms control, either on the window's device
 * context or on an off-screen GDI bitmap, and exposes fixed-function GL calls as thin methods that
 * cast typed enums to the uint GL expects. Both constructors hand setup to Initialize, while
 * ReleaseResources tears the native handles down in dependency order and then resets every field
 * through Init. The GL wrappers act on whatever context is current on the calling thread, so
 * MakeCurrent must precede them. Array-taking calls copy into a malloc buffer that is freed right
 * after the GL call.
 */
namespace DrasaBex.Aquarius.ManagedGL {
  
  public partial class Context :System.IDisposable {
    /// <summary>
    /// The one-argument constructor below is the same as calling this one with
    /// createFramebufferObject set to false.
    /// </summary>
    public Context(System.Windows.Forms.Control window, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool createFramebufferObject) {
      this.Initialize(window, createFramebufferObject);
    }
    
    public Context(System.Windows.Forms.Control control) {
      this.Initialize(control, false);
    }
    
    /// <summary>
    /// Every handle is checked for null and cleared once released, and Init resets all fields at
    /// the end, so a second call finds nothing to free.
    /// </summary>
    private unsafe void ReleaseResources() {
      NativeDeviceContext *deviceContext = this.hDC;
      if (deviceContext != null) {
        NativeRenderContext *renderContext = this.hRC;
        if (renderContext != null) {
          // The context is made current first so the framebuffer object's GL objects can be
          // deleted before the render context that owns them goes away.
          Module1.wglMakeCurrent(deviceContext, renderContext);
          // This deletion sits inside the hRC check, so after Release has cleared hRC, the
          // framebuffer object is not deleted here, though Init still drops the reference.
          if (this.framebufferObject != null) {
            this.framebufferObject.Delete();
            this.framebufferObject = null;
          }
          Module1.wglDeleteContext(this.hRC);
          this.hRC = (NativeRenderContext *)0;
        }
      }
      // A window DC is handed back to hWnd with ReleaseDC, while the off-screen memory DC is
      // deleted after its bitmap is dealt with.
      if (!this.isOffScreenRender) {
        deviceContext = this.hDC;
        if (deviceContext != null) {
          Module1.ReleaseDC(this.hWnd, deviceContext);
          this.hDC = (NativeDeviceContext *)0;
        }
      } else {
        // The previously selected bitmap is put back first, because GDI does not delete a bitmap
        // that is still selected into a device context.
        NativeBitmap *oldBitmap = this.oldBitmapRenderTarget;
        if (oldBitmap != null) {
          deviceContext = this.hDC;
          if (deviceContext != null) {
            Module1.SelectObject(deviceContext, oldBitmap);
          }
        }
        NativeBitmap *bitmap = this.bitmapRenderTarget;
        if (bitmap != null) {
          Module1.DeleteObject(bitmap);
          this.bitmapRenderTarget = (NativeBitmap *)0;
        }
        deviceContext = this.hDC;
        if (deviceContext != null) {
          Module1.DeleteDC(deviceContext);
          this.hDC = (NativeDeviceContext *)0;
        }
      }
      // This header is released with free, so it must come from malloc; it is freed on both paths.
      NativeBitmapInfoHeader *bitmapInfoHeader = this.pBitmapInfoHeader;
      if (bitmapInfoHeader != null) {
        Module1.free(bitmapInfoHeader);
        this.pBitmapInfoHeader = (NativeBitmapInfoHeader *)0;
      }
      this.Init();
    }
    
    /// <summary>
    /// Clears handles without releasing them, so it belongs only after they are freed, as
    /// ReleaseResources does; isOffScreenRender ends as true.
    /// </summary>
    public unsafe void Init() {
      this.hWnd = (NativeWindow *)0;
      this.hDC = (NativeDeviceContext *)0;
      this.hRC = (NativeRenderContext *)0;
      this.pBitmapInfoHeader = (NativeBitmapInfoHeader *)0;
      this.oldBitmapRenderTarget = (NativeBitmap *)0;
      this.bitmapRenderTarget = (NativeBitmap *)0;
      this.pbits = null;
      this.framebufferObject =  null;
      this.glVersion = 0F;
      this.maxTextureSize = 0;
      this.isOffScreenRender = true;
      this.framebufferObjectRender = false;
    }
    
    /// <summary>
    /// Binds this DC and render context to the calling thread; call it again whenever another
    /// context has been made current in between.
    /// </summary>
    public unsafe void MakeCurrent() {
      Module1.wglMakeCurrent(this.hDC, this.hRC);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public unsafe bool IsCurrent() {
      // Both handles must match the thread's current pair; after ReleaseResources both fields are
      // null, so on a thread with no current context this returns true.
      NativeRenderContext *currentRenderContext = Module1.wglGetCurrentContext();
      NativeDeviceContext *currentDeviceContext = Module1.wglGetCurrentDC();
      return this.hRC == currentRenderContext && this.hDC == currentDeviceContext;
    }
    
    /// <summary>
    /// Returns a cached value rather than querying GL; it is zero after Init.
    /// </summary>
    public float GetGLVersion() {
      return this.glVersion;
    }
    
    public int GetMaxTextureSize() {
      return this.maxTextureSize;
    }
    
    /// <summary>
    /// The graphics argument is not used. The handles released here are cleared, so a later Dispose
    /// does not release them again; an off-screen device context is not released by ReleaseDC and
    /// stays for Dispose to delete.
    /// </summary>
    public unsafe void Release(System.Drawing.Graphics graphics) {
      // hRC is cleared whatever the delete returns, and the framebuffer object is left set.
      Module1.wglDeleteContext(this.hRC);
      this.hRC = (NativeRenderContext *)0;
      // ReleaseDC returns nonzero on success; on failure hDC is kept, so Dispose can still release
      // or delete it.
      if (Module1.ReleaseDC(this.hWnd, this.hDC) != 0) {
        this.hDC = (NativeDeviceContext *)0;
      }
    }
    
    public void ClearColor(float red, float green, float blue, float alpha) {
      Module1.glClearColor(red, green, blue, alpha);
    }
    
    public void ClearDepth(double depth) {
      Module1.glClearDepth(depth);
    }
    
    /// <summary>
    /// Flags can be ORed, so DepthBufferBit | ColorBufferBit gives 256 + 16384 = 16640 and clears
    /// both buffers in one call.
    /// </summary>
    public void Clear(Context.BufferAttribute attribute) {
      Module1.glClear((uint)(attribute));
    }
    
    public void Flush() {
      Module1.glFlush();
    }
    
    public void Ortho(double left, double right, double bottom, double top, double zNear, double zFar) {
      Module1.glOrtho(left, right, bottom, top, zNear, zFar);
    }
    
    public void Viewport(int x, int y, int width, int height) {
      Module1.glViewport(x, y, width, height);
    }
    
    public void MatrixMode(Context.ModeMatrix mode) {
      Module1.glMatrixMode((uint)(mode));
    }
    
    public void PushMatrix() {
      Module1.glPushMatrix();
    }
    
    public void PopMatrix() {
      Module1.glPopMatrix();
    }
    
    public void LoadIdentity() {
      Module1.glLoadIdentity();
    }
    
    public void Translatef(float x, float y, float z) {
      Module1.glTranslatef(x, y, z);
    }
    
    public void Rotatef(float angle, float x, float y, float z) {
      Module1.glRotatef(angle, x, y, z);
    }
    
    public unsafe void LoadMatrixf(float[] matrix) {
      uint byteCount = (uint)(matrix.Length);
      // 1073741823 is the largest count whose size times 4 still fits in a uint (4294967292), so
      // larger counts clamp to uint.MaxValue instead of wrapping; 16 floats take 64 bytes.
      if (byteCount <= 1073741823U) {
        byteCount *=  4U;
      } else {
        byteCount =  uint.MaxValue;
      }
      float *buffer = (float *)Module1.malloc(byteCount);
      for (int index = 0; index < matrix.Length; index++) {
        buffer[index] = matrix[index];
      }
      // glLoadMatrixf copies the 16 column-major values into GL state during the call, so the
      // buffer can be freed at once.
      Module1.glLoadMatrixf(buffer);
      Module1.free(buffer);
    }
    
    public void Color3f(float red, float green, float blue) {
      Module1.glColor3f(red, green, blue);
    }
    
    public void Color4f(float red, float green, float blue, float alpha) {
      Module1.glColor4f(red, green, blue, alpha);
    }
    
    public void Begin(Context.ModeBegin mode) {
      Module1.glBegin((uint)(mode));
    }
    
    public void End() {
      Module1.glEnd();
    }
    
    public void Vertex2f(float x, float y) {
      Module1.glVertex2f(x, y);
    }
    
    public void Vertex2i(int x, int y) {
      Module1.glVertex2i(x, y);
    }
    
    public void Vertex3f(float x, float y, float z) {
      Module1.glVertex3f(x, y, z);
    }
    
    public void Normal3f(float x, float y, float z) {
      Module1.glNormal3f(x, y, z);
    }
    
    public void PointSize(float size) {
      Module1.glPointSize(size);
    }
    
    public void LineStipple(int factor, ushort pattern) {
      Module1.glLineStipple(factor, pattern);
    }
    
    public void LineWidth(float width) {
      Module1.glLineWidth(width);
    }
    
    public void ColorMaterial(Context.FrontBack face, Context.MaterialParameter mode) {
      Module1.glColorMaterial((uint)(face),  (uint)(mode));
    }
    
    public void Materialf(Context.FrontBack face, Context.MaterialParameter pname, float param) {
      Module1.glMaterialf((uint)(face),  (uint)(pname), param);
    }
    
    /// <summary>
    /// Uses the same copy-to-native pattern as LoadMatrixf; a four-value Diffuse color needs 4 × 4
    /// = 16 bytes.
    /// </summary>
    public unsafe void Materialfv(Context.FrontBack face, Context.MaterialParameter pname, float[] fParams) {
      uint byteCount = (uint)(fParams.Length);
      if (byteCount <= 1073741823U) {
        byteCount *=  4U;
      } else {
        byteCount =  uint.MaxValue;
      }
      float *buffer = (float *)Module1.malloc(byteCount);
      for (int index = 0; index < fParams.Length; index++) {
        buffer[index] = fParams[index];
      }
      Module1.glMaterialfv((uint)(face),  (uint)(pname), buffer);
      Module1.free(buffer);
    }
    
    public void Lightf(Context.LightName light, Context.LightParameter pname, float param) {
      Module1.glLightf((uint)(light),  (uint)(pname), param);
    }
    
    /// <summary>
    /// Uses the same pattern again; GL reads as many values as pname needs, for example four for
    /// Position.
    /// </summary>
    public unsafe void Lightfv(Context.LightName light, Context.LightParameter pname, float[] fParams) {
      uint byteCount = (uint)(fParams.Length);
      if (byteCount <= 1073741823U) {
        byteCount *=  4U;
      } else {
        byteCount =  uint.MaxValue;
      }
      float *buffer = (float *)Module1.malloc(byteCount);
      for (int index = 0; index < fParams.Length; index++) {
        buffer[index] = fParams[index];
      }
      Module1.glLightfv((uint)(light),  (uint)(pname), buffer);
      Module1.free(buffer);
    }
    
    /// <summary>
    /// Always binds a 2D texture.
    /// </summary>
    public void BindTexture(int texture) {
      Module1.glBindTexture((uint)(Context.Target.Texture2D),  (uint)(texture));
    }
    
    public void TexCoord2f(float s, float t) {
      Module1.glTexCoord2f(s, t);
    }
    
    public void TexEnvi(Context.Target target, Context.TextureEnvParameter pname, Context.TextureEnvMode param) {
      Module1.glTexEnvi((uint)(target),  (uint)(pname),  (int)(param));
    }
    
    /// <summary>
    /// Reserves size consecutive list ids and returns the first, or 0 when size is zero or no such
    /// range is free.
    /// </summary>
    public uint GenLists(int size) {
      return Module1.glGenLists(size);
    }
    
    public void NewList(uint listID) {
      // The mode argument is fixed, so callers cannot choose it; the list ends with EndList and is
      // replayed with CallList.
      Module1.glNewList(listID, 4865U);
    }
    
    public void EndList() {
      Module1.glEndList();
    }
    
    public void CallList(uint listID) {
      Module1.glCallList(listID);
    }
    
    /// <summary>
    /// Deletes size consecutive lists starting at listID, which matches a range from GenLists.
    /// </summary>
    public void DeleteLists(uint listID, int size) {
      Module1.glDeleteLists(listID, size);
    }
    
    public unsafe void ShareLists(Context mainContext) {
      // mainContext is the source whose lists this context will share; wglShareLists expects this
      // context to hold no lists yet, so call it before any NewList here.
      Module1.wglShareLists(mainContext.hRC, this.hRC);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool IsDisplayList(uint listID) {
      return Module1.glIsList(listID) != 0;
    }
    /// <summary>
    /// True only when rendering to a framebuffer object was requested and one exists; the Begin and
    /// End calls below do nothing otherwise, so drawing code can bracket itself unconditionally.
    /// </summary>
    public bool FramebufferObjectRenderEnabled {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get {
        return this.framebufferObjectRender && this.framebufferObject != null;
      }
    }
    
    public void BeginFramebufferObjectRender() {
      if ( this.FramebufferObjectRenderEnabled != false) {
        this.framebufferObject.BeginRender();
      }
    }
    
    public void EndFramebufferObjectRender() {
      if ( this.FramebufferObjectRenderEnabled != false) {
        this.framebufferObject.EndRender();
      }
    }
    
    public void PushAttrib(Context.Bitfield mask) {
      Module1.glPushAttrib((uint)(mask));
    }
    
    public void PopAttrib() {
      Module1.glPopAttrib();
    }
    
    public void Enable(Context.Target cap) {
      Module1.glEnable((uint)(cap));
    }
    
    public void Disable(Context.Target cap) {
      Module1.glDisable((uint)(cap));
    }
    
    public void BlendFunc(Context.BlendingFactor sfactor, Context.BlendingFactor dfactor) {
      Module1.glBlendFunc((uint)(sfactor),  (uint)(dfactor));
    }
    
    public void FrontFace(Context.FrontFaceDirection mode) {
      Module1.glFrontFace((uint)(mode));
    }
    
    public void PolygonMode(Context.FrontBack face, Context.FaceMode mode) {
      Module1.glPolygonMode((uint)(face),  (uint)(mode));
    }
    
    public void CullFace(Context.FrontBack mode) {
      Module1.glCullFace((uint)(mode));
    }
    
    public void DepthFunc(Context.Function func) {
      Module1.glDepthFunc((uint)(func));
    }
    
    public void DepthMask([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool flag) {
      // GL takes a one-byte boolean, so true becomes 1 and false becomes 0.
      Module1.glDepthMask((flag ? (byte)((1)) : (byte)((0))));
    }
    
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      // Both paths run the same release, so the argument changes nothing, and repeated calls are
      // harmless because the handles are already null.
      if (disposing) { 
        this.ReleaseResources();
      } else {
        this.ReleaseResources();
      }
    }
    
    public void Dispose() {
      this.Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// These are GL attribute-group bits for PushAttrib and may be ORed; AllAttribBits is 2^20 − 1
    /// = 1048575, the low 20 bits.
    /// </summary>
    public enum Bitfield :int {
      
      CurrentBit = 1,
      
      PointBit = 2,
      
      PolygonBit = 8,
      
      PolygonStippleBit = 16,
      
      PixelModeBit = 32,
      
      LightingBit = 64,
      
      FogBit = 128,
      
      DepthBufferBit = 256,
      
      AccumBufferBit = 512,
      
      StencilBufferBit = 1024,
      
      ViewportBit = 2048,
      
      TransformBit = 4096,
      
      EnableBit = 8192,
      
      ColorBufferBit = 16384,
      
      HintBit = 32768,
      
      EvalBit = 65536,
      
      ListBit = 131072,
      
      TextureBit = 262144,
      
      ScissorBit = 524288,
      
      AllAttribBits = 1048575,
    }
    
    public enum BlendingFactor :int {
      
      Zero = 0,
      
      One = 1,
      
      SrcColor = 768,
      
      OneMinusSrcColor = 769,
      
      SrcAlpha = 770,
      
      OneMinusSrcAlpha = 771,
      
      DstAlpha = 772,
      
      OneMinusDstAlpha = 773,
      
      DstColor = 774,
      
      OneMinusDstColor = 775,
      
      SrcAlphaSaturate = 776,
    }
    
    /// <summary>
    /// Reuses the Bitfield values of the two buffers that Clear accepts here.
    /// </summary>
    public enum BufferAttribute :int {
      
      DepthBufferBit = 256,
      
      ColorBufferBit = 16384,
    }
    
    public enum FaceMode :int {
      
      Point = 6912,
      
      Line = 6913,
      
      Fill = 6914,
    }
    
    public enum FrontBack :int {
      
      Front = 1028,
      
      Back = 1029,
      
      FrontAndBack = 1032,
    }
    
    public enum FrontFaceDirection :int {
      
      CW = 2304,
      
      CCW = 2305,
    }
    
    public enum Function :int {
      
      Never = 512,
      
      Less = 513,
      
      Equal = 514,
      
      LEqual = 515,
      
      Greater = 516,
      
      NotEqual = 517,
      
      GEqual = 518,
      
      Always = 519,
    }
    
    public enum LightName :int {
      
      Light0 = 16384,
      
      Light1 = 16385,
    }
    
    public enum LightParameter :int {
      
      Ambient = 4608,
      
      Diffuse = 4609,
      
      Specular = 4610,
      
      Position = 4611,
      
      SpotDirection = 4612,
      
      SpotExponent = 4613,
      
      SpotCutoff = 4614,
      
      ConstantAttenuation = 4615,
      
      LinearAttenuation = 4616,
      
      QuadraticAttenuation = 4617,
    }
    
    /// <summary>
    /// Ambient, Diffuse and Specular share 4608–4610 with LightParameter, as GL uses the same
    /// values for lights and materials.
    /// </summary>
    public enum MaterialParameter :int {
      
      Ambient = 4608,
      
      Diffuse = 4609,
      
      Specular = 4610,
      
      Emission = 5632,
      
      Shiniess = 5633,
      
      AmbientAndDiffuse = 5634,
      
      ColorIndexes = 5635,
    }
    
    /// <summary>
    /// Selects how the vertices sent between Begin and End are grouped into primitives.
    /// </summary>
    public enum ModeBegin :int {
      
      Points = 0,
      
      Lines = 1,
      
      LineLoop = 2,
      
      LineStrip = 3,
      
      Triangles = 4,
      
      TriangleStrip = 5,
      
      TriangleFan = 6,
      
      Quads = 7,
      
      QuadsStrip = 8,
      
      Polygon = 9,
    }
    
    public enum ModeMatrix :int {
      
      ModelView = 5888,
      
      Projection = 5889,
      
      Texture = 5890,
    }
    
    public enum PixelFormat :int {
      
      ColorIndex = 6400,
      
      StencilIndex = 6401,
      
      DepthComponent = 6402,
      
      Red = 6403,
      
      Green = 6404,
      
      Blue = 6405,
      
      Alpha = 6406,
      
      RGB = 6407,
      
      RGBA = 6408,
      
      Luminance = 6409,
      
      LuminanceAlpha = 6410,
      
      BGR = 32992,
      
      BGRA = 32993,
    }
    
    /// <summary>
    /// Serves Enable, Disable and TexEnvi, and BindTexture fixes Texture2D; Light0 and Light1 equal
    /// LightName's values, so a light can be enabled with the same number.
    /// </summary>
    public enum Target :int {
      
      CullFace = 2884,
      
      PointSmooth = 2832,
      
      LineStipple = 2852,
      
      Lighting = 2896,
      
      Light0 = 16384,
      
      Light1 = 16385,
      
      ColorMaterial = 2903,
      
      Blend = 3042,
      
      DepthTest = 2929,
      
      AlphaTest = 3008,
      
      Texture2D = 3553,
      
      TextureEnv = 8960,
    }
    
    /// <summary>
    /// Blend has the same value as Target.Blend.
    /// </summary>
    public enum TextureEnvMode :int {
      
      Modulate = 8448,
      
      Decal = 8449,
      
      Blend = 3042,
      
      Replace = 7681,
    }
    
    public enum TextureEnvParameter :int {
      
      TextureEnvMode = 8704,
      
      TextureEnvColor = 8705,
    }
    
    /// <summary>
    /// Set during initialization and returned by GetGLVersion.
    /// </summary>
    private float glVersion;
    
    private int maxTextureSize;
    
    /// <summary>
    /// Chooses the teardown path in ReleaseResources: true deletes a memory DC and its bitmap,
    /// false returns hDC to hWnd.
    /// </summary>
    private bool isOffScreenRender;
    
    /// <summary>
    /// This is only the request; FramebufferObjectRenderEnabled also needs framebufferObject to be
    /// non-null.
    /// </summary>
    private bool framebufferObjectRender;
    
    /// <summary>
    /// Used here only as the window argument to ReleaseDC.
    /// </summary>
    private unsafe NativeWindow *hWnd;
    
    private unsafe NativeDeviceContext *hDC;
    
    private unsafe NativeRenderContext *hRC;
    
    private unsafe NativeBitmapInfoHeader *pBitmapInfoHeader;
    
    private unsafe NativeBitmap *bitmapRenderTarget;
    
    /// <summary>
    /// Reselected into hDC before bitmapRenderTarget is deleted; it is never deleted itself.
    /// </summary>
    private unsafe NativeBitmap *oldBitmapRenderTarget;
    
    private unsafe void *pbits;
    
    /// <summary>
    /// ReleaseResources deletes this while the render context is current, then drops the reference.
    /// </summary>
    private FramebufferObject framebufferObject;
  }
}
