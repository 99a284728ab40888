// Native functions the part calls: OpenGL 1.1 and WGL (opengl32), GDI (gdi32), user32 and the C runtime
// (msvcrt). The single-letter names are the ones the wrapper calls; each stands for the entry point named
// in its DllImport. Under Mono the .dll.config maps the Windows libraries to the WGL stand-in on Mesa.
internal partial class Module1 {
  /// <summary>
  /// The overloads named a differ only in parameter types, so the argument type picks the GL call:
  /// a(1) with an int literal calls glGenLists, a(1.0) glClearDepth, a(1f) glPointSize, a((byte)1)
  /// glDepthMask and a(1u) glClear. Cast literals to the intended type.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDepthMask")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(byte p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glOrtho")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(double p0, double p1, double p2, double p3, double p4, double p5);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glClearDepth")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(double p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glClearColor")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(float p0, float p1, float p2, float p3);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glVertex3f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(float p0, float p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTexCoord2f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(float p0, float p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPointSize")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(float p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLoadMatrixf")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(float* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glViewport")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(int p0, int p1, int p2, int p3);

  /// <summary>
  /// a(int, int) is glVertex2i and a(float, float) is glTexCoord2f, while b(float, float) is
  /// glVertex2f. A float pair passed to a sets a texture coordinate, not a vertex.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glVertex2i")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(int p0, int p1);

  /// <summary>
  /// Takes effect only while GL_LINE_STIPPLE is enabled, and GL clamps the factor to 1..256.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLineStipple")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(int p0, ushort p1);

  /// <summary>
  /// Reserves p0 consecutive list names and returns the first, or 0 on failure. For example, a(3)
  /// returning 10 reserves 10, 11 and 12; a(uint, int) deletes such a range.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glGenLists")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern uint a(int p0);

  /// <summary>
  /// Returns nonzero on success. A context is current on at most one thread, and passing nulls
  /// releases it.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglMakeCurrent")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int a(NativeDeviceContext* p0, NativeRenderContext* p1);

  /// <summary>
  /// Returns the object previously selected. It has to be selected back before DeleteDC, or before
  /// DeleteObject on the bitmap, because a selected object cannot be deleted.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "SelectObject")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* a(NativeDeviceContext* p0, void* p1);

  /// <summary>
  /// Fails, returning 0, once the second context already holds display lists or textures, so it has
  /// to run before that context builds any.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglShareLists")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int a(NativeRenderContext* p0, NativeRenderContext* p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglDeleteContext")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int a(NativeRenderContext* p0);

  /// <summary>
  /// Pairs with GetDC; a DC from CreateCompatibleDC is released with DeleteDC,
  /// b(NativeDeviceContext*), instead.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "ReleaseDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int a(NativeWindow* p0, NativeDeviceContext* p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDeleteLists")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(uint p0, int p1);

  /// <summary>
  /// a(uint, uint, float) is glMaterialf and b(uint, uint, float) is glLightf. With float pointers
  /// the letters swap: a is glLightfv and b is glMaterialfv.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glMaterialf")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(uint p0, uint p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLightfv")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(uint p0, uint p1, float* p2);

  /// <summary>
  /// There is no a(uint, uint, uint). A uint third argument converts implicitly to float and binds
  /// to glMaterialf, so cast enum values to int to reach glTexEnvi.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTexEnvi")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(uint p0, uint p1, int p2);

  /// <summary>
  /// Commands up to k() (glEndList) are compiled into the list; lists cannot nest.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glNewList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glClear")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(uint p0);

  /// <summary>
  /// a(void*) and c(void*) both bind msvcrt free. Memory from j(uint), which is msvcrt malloc, has
  /// to go back through one of them, not Marshal.FreeHGlobal or another runtime's free.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "free")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void a(void* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glRotatef")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void b(float p0, float p1, float p2, float p3);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glColor3f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void b(float p0, float p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glVertex2f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void b(float p0, float p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLineWidth")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void b(float p0);

  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "DeleteDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int b(NativeDeviceContext* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLightf")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void b(uint p0, uint p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glMaterialfv")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void b(uint p0, uint p1, float* p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPolygonMode")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void b(uint p0, uint p1);

  /// <summary>
  /// Returns a GLboolean byte, 1 or 0.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glIsList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern byte b(uint p0);

  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "DeleteObject")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int b(void* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glColor4f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void c(float p0, float p1, float p2, float p3);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glNormal3f")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void c(float p0, float p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glBlendFunc")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void c(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glEnable")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void c(uint p0);

  [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "free")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void c(void* p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTranslatef")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void d(float p0, float p1, float p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glColorMaterial")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void d(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glCullFace")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void d(uint p0);

  /// <summary>
  /// Pops must match pushes made by m() in the same matrix mode; an empty stack raises
  /// GL_STACK_UNDERFLOW.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPopMatrix")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void e();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glBindTexture")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void e(uint p0, uint p1);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPopAttrib")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void f();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glCallList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void f(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglGetCurrentContext")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeRenderContext* g();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glMatrixMode")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void g(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glEnd")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void h();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glFrontFace")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void h(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglGetCurrentDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeDeviceContext* i();

  /// <summary>
  /// Between this and h() (glEnd), only vertex, color, normal, texture-coordinate, material and
  /// call-list commands are allowed.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glBegin")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void i(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glLoadIdentity")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void j();

  [System.Runtime.InteropServices.DllImport("msvcrt", EntryPoint = "malloc")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* j(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glEndList")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void k();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDisable")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void k(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glFlush")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void l();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glDepthFunc")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void l(uint p0);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPushMatrix")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void m();

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glPushAttrib")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void n(uint p0);

  [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeDeviceContext* GetDC(NativeWindow* p0);

  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "CreateCompatibleDC")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeDeviceContext* CreateCompatibleDC(NativeDeviceContext* p0);

  /// <summary>
  /// The bits pointer comes back through p3. That memory belongs to the bitmap and is released by
  /// DeleteObject, not by free.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "CreateDIBSection")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeBitmap* CreateDIBSection(NativeDeviceContext* p0, NativeBitmapInfoHeader* p1, uint p2, void** p3, void* p4, uint p5);

  /// <summary>
  /// Returns a 1-based format index, or 0 on failure. A window's pixel format can be set only once.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "ChoosePixelFormat")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int ChoosePixelFormat(NativeDeviceContext* p0, PixelFormatDescriptor* p1);

  [System.Runtime.InteropServices.DllImport("gdi32", EntryPoint = "SetPixelFormat")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern int SetPixelFormat(NativeDeviceContext* p0, int p1, PixelFormatDescriptor* p2);

  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglCreateContext")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern NativeRenderContext* wglCreateContext(NativeDeviceContext* p0);

  /// <summary>
  /// Needs a current context. It does not return the GL 1.1 functions that opengl32 exports
  /// directly.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "wglGetProcAddress")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void* wglGetProcAddress(sbyte* p0);

  /// <summary>
  /// Returns null without a current context. The string belongs to GL and must not be freed.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glGetString")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern sbyte* glGetString(uint p0);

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
  /// p8 may be null to allocate storage without uploading texels.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("opengl32", EntryPoint = "glTexImage2D")]
  [System.Security.SuppressUnmanagedCodeSecurity]
  internal static unsafe extern void glTexImage2D(uint p0, int p1, int p2, int p3, int p4, int p5, uint p6, uint p7, void* p8);
}
