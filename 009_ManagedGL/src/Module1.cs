// Native functions the part calls: OpenGL 1.1 and WGL (opengl32), GDI (gdi32), user32 and the C runtime
// (msvcrt), each named after its entry point. Under Mono the .dll.config maps the Windows libraries to the
// WGL stand-in on Mesa.
internal partial class Module1 {
  /// <summary>
  /// GLboolean crosses as one byte, so 0 stops writes to the depth buffer and 1 allows them again.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDepthMask")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glDepthMask(byte p0);

  /// <summary>
  /// The six doubles are left, right, bottom, top, near and far. The projection is multiplied onto
  /// the current matrix rather than replacing it, so a fresh projection needs glLoadIdentity first.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glOrtho")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glOrtho(double p0, double p1, double p2, double p3, double p4, double p5);

  /// <summary>
  /// Sets the value glClear writes into the depth buffer, clamped to 0..1. It only shows at the
  /// next glClear that includes the depth bit.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glClearDepth")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glClearDepth(double p0);

  /// <summary>
  /// RGBA clear colour with each component clamped to 0..1; for example, 0, 0, 0, 1 is opaque
  /// black. Like glClearDepth, it is stored state that only glClear uses.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glClearColor")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glClearColor(float p0, float p1, float p2, float p3);

  /// <summary>
  /// Between glBegin and glEnd, this emits a vertex carrying the current colour, normal and texture
  /// coordinate. Those must therefore be set before it, not after.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glVertex3f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glVertex3f(float p0, float p1, float p2);

  /// <summary>
  /// Sets the texture coordinate that the next glVertex call picks up.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTexCoord2f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glTexCoord2f(float p0, float p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPointSize")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glPointSize(float p0);

  /// <summary>
  /// p0 must point to 16 floats in column-major order. A managed array has to be pinned with fixed
  /// for the call, as FramebufferObject does with its ids.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLoadMatrixf")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glLoadMatrixf(float* p0);

  /// <summary>
  /// x and y of the lower-left corner, then width and height, in window pixels. Context.Initialize
  /// keeps its own sizes at least 1, so a minimised control never yields a zero-sized viewport from
  /// there.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glViewport")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glViewport(int p0, int p1, int p2, int p3);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glVertex2i")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glVertex2i(int p0, int p1);

  /// <summary>
  /// p0 is a repeat factor from 1 to 256 and p1 is the 16-bit pattern, read from its low bit. The
  /// pattern only applies while GL_LINE_STIPPLE is enabled.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLineStipple")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glLineStipple(int p0, ushort p1);

  /// <summary>
  /// Returns the first of p0 consecutive display-list names, or 0 when none can be allocated.
  /// glDeleteLists and glIsList take such names.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glGenLists")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern uint glGenLists(int p0);

  /// <summary>
  /// Returns 0 on failure, which Context.Initialize answers with ReleaseResources and an exception.
  /// Passing two null pointers leaves no context current on the calling thread.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglMakeCurrent")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int wglMakeCurrent(NativeDeviceContext* p0, NativeRenderContext* p1);

  /// <summary>
  /// Returns the object previously selected into the DC. Initialize stores it in
  /// oldBitmapRenderTarget; GDI does not delete a bitmap that is still selected into a DC, so that
  /// one has to be selected back before DeleteObject.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "SelectObject")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* SelectObject(NativeDeviceContext* p0, void* p1);

  /// <summary>
  /// Makes p1 share p0's display lists and textures. p1 should not have created any lists yet; the
  /// call returns 0 on failure.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglShareLists")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int wglShareLists(NativeRenderContext* p0, NativeRenderContext* p1);

  /// <summary>
  /// If the context is current on the calling thread, it is made not current and then deleted.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglDeleteContext")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int wglDeleteContext(NativeRenderContext* p0);

  /// <summary>
  /// ReleaseDC matches GetDC on the on-screen path, and DeleteDC below matches CreateCompatibleDC
  /// on the off-screen path; the two pairs are not interchangeable.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "ReleaseDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int ReleaseDC(NativeWindow* p0, NativeDeviceContext* p1);

  /// <summary>
  /// p0 is the first name and p1 the count, as returned from and passed to glGenLists.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDeleteLists")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glDeleteLists(uint p0, int p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glMaterialf")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glMaterialf(uint p0, uint p1, float p2);

  /// <summary>
  /// For colour parameters, p2 points to four floats (RGBA), so the managed array must be pinned
  /// for the call.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLightfv")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glLightfv(uint p0, uint p1, float* p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTexEnvi")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glTexEnvi(uint p0, uint p1, int p2);

  /// <summary>
  /// p1 is GL_COMPILE or GL_COMPILE_AND_EXECUTE. Commands up to glEndList are recorded under name
  /// p0; lists cannot be nested.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glNewList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glNewList(uint p0, uint p1);

  /// <summary>
  /// p0 is an OR of buffer bits. GL_COLOR_BUFFER_BIT is 0x4000, the same bit
  /// FramebufferObject.EndRender passes to glBlitFramebuffer.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glClear")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glClear(uint p0);

  /// <summary>
  /// Memory from malloc below, such as the BITMAPINFOHEADER block Initialize allocates, has to come
  /// back through this same runtime's free.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "free")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void free(void* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glRotatef")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glRotatef(float p0, float p1, float p2, float p3);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glColor3f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glColor3f(float p0, float p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glVertex2f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glVertex2f(float p0, float p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLineWidth")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glLineWidth(float p0);

  /// <summary>
  /// Deletes the memory DC from CreateCompatibleDC. Its selected DIB should be swapped back out
  /// first with SelectObject.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "DeleteDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int DeleteDC(NativeDeviceContext* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLightf")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glLightf(uint p0, uint p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glMaterialfv")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glMaterialfv(uint p0, uint p1, float* p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPolygonMode")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glPolygonMode(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glIsList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern byte glIsList(uint p0);

  /// <summary>
  /// Deleting the DIB section also frees the pixel memory whose address Initialize keeps in pbits.
  /// After this call, that pointer no longer refers to the bitmap.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "DeleteObject")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int DeleteObject(void* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glColor4f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glColor4f(float p0, float p1, float p2, float p3);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glNormal3f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glNormal3f(float p0, float p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glBlendFunc")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glBlendFunc(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glEnable")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glEnable(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTranslatef")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glTranslatef(float p0, float p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glColorMaterial")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glColorMaterial(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glCullFace")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glCullFace(uint p0);

  /// <summary>
  /// Pops what glPushMatrix saved on the current matrix mode's stack. Unbalanced pairs raise stack
  /// overflow or underflow errors.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPopMatrix")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glPopMatrix();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glBindTexture")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glBindTexture(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPopAttrib")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glPopAttrib();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glCallList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glCallList(uint p0);

  /// <summary>
  /// Both this and wglGetCurrentDC report state of the calling thread only, and return null when no
  /// context is current there.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglGetCurrentContext")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeRenderContext* wglGetCurrentContext();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glMatrixMode")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glMatrixMode(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glEnd")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glEnd();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glFrontFace")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glFrontFace(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglGetCurrentDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeDeviceContext* wglGetCurrentDC();

  /// <summary>
  /// p0 is the primitive mode. Only vertex-related calls are valid until glEnd.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glBegin")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glBegin(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLoadIdentity")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glLoadIdentity();

  /// <summary>
  /// p0 is a byte count; malloc returns null when it cannot allocate. Initialize writes through the
  /// result straight away.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "malloc")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* malloc(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glEndList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glEndList();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDisable")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glDisable(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glFlush")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glFlush();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDepthFunc")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glDepthFunc(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPushMatrix")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glPushMatrix();

  /// <summary>
  /// Saves the attribute groups named in the p0 bit mask; glPopAttrib restores them in stack order.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPushAttrib")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glPushAttrib(uint p0);

  [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeDeviceContext* GetDC(NativeWindow* p0);

  /// <summary>
  /// With a null DC, creates a memory DC compatible with the screen. It starts out holding a 1x1
  /// monochrome bitmap, which is why Initialize selects the DIB into it.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "CreateCompatibleDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeDeviceContext* CreateCompatibleDC(NativeDeviceContext* p0);

  /// <summary>
  /// p2 = 0 means the colours are RGB values, not palette indices. p3 receives the address of the
  /// pixel memory, and the null p4 with 0 for p5 lets the system allocate that memory itself.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "CreateDIBSection")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeBitmap* CreateDIBSection(NativeDeviceContext* p0, NativeBitmapInfoHeader* p1, uint p2, void** p3, void* p4, uint p5);

  /// <summary>
  /// Returns the 1-based index of the closest matching format, not necessarily an exact one, or 0
  /// when nothing matches.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "ChoosePixelFormat")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int ChoosePixelFormat(NativeDeviceContext* p0, PixelFormatDescriptor* p1);

  /// <summary>
  /// Returns nonzero on success. A window's pixel format can be set only once, so a DC from GetDC
  /// keeps the first format set on it.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "SetPixelFormat")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int SetPixelFormat(NativeDeviceContext* p0, int p1, PixelFormatDescriptor* p2);

  /// <summary>
  /// Creates a context for the pixel format already set on p0, or returns null on failure.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglCreateContext")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeRenderContext* wglCreateContext(NativeDeviceContext* p0);

  /// <summary>
  /// p0 must be a null-terminated ASCII name, as FramebufferObject.Proc builds it. A context must
  /// be current, and the result is null for an unknown name.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglGetProcAddress")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* wglGetProcAddress(sbyte* p0);

  /// <summary>
  /// Returns a null-terminated string owned by OpenGL that must not be freed, or null without a
  /// current context. Initialize copies it with new string(sbyte*).
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glGetString")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern sbyte* glGetString(uint p0);

  /// <summary>
  /// Writes as many ints as the queried parameter has; GL_MAX_TEXTURE_SIZE has one.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glGetIntegerv")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glGetIntegerv(uint p0, int* p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glGenTextures")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glGenTextures(int p0, uint* p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDeleteTextures")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glDeleteTextures(int p0, uint* p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTexParameteri")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glTexParameteri(uint p0, uint p1, int p2);

  /// <summary>
  /// target, level, internal format, width, height, border (0), format, type, data. A null data
  /// pointer only allocates storage, as the FramebufferObject constructor uses it.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTexImage2D")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glTexImage2D(uint p0, int p1, int p2, int p3, int p4, int p5, uint p6, uint p7, void* p8);
}
