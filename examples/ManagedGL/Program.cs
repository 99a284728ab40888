// Example for part 009 ManagedGL: draws a few primitives and a display list through the GL wrapper,
// once into a window on screen and once off screen (a bitmap, drawing through a framebuffer object),
// and saves both results as PNG files. Run under X (xvfb-run): mono ManagedGLExample.exe [output folder]
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrasaBex.Aquarius.ManagedGL;

internal static class Program {
  private const int Width = 240, Height = 180;

  // A control a GL context draws into: it paints no background of its own.
  private sealed class GLControl : Control {
    public GLControl() {
      this.SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
    }
  }

  // The current device context and the bitmap selected into it, read the way a Windows caller does.
  [DllImport("opengl32")] private static extern IntPtr wglGetCurrentDC();
  [DllImport("gdi32")] private static extern IntPtr GetCurrentObject(IntPtr hdc, uint type);
  [DllImport("gdi32")] private static extern int GetObjectW(IntPtr handle, int size, out BITMAP bitmap);

  [StructLayout(LayoutKind.Sequential)]
  private struct BITMAP {
    public int bmType, bmWidth, bmHeight, bmWidthBytes;
    public ushort bmPlanes, bmBitsPixel;
    public IntPtr bmBits;
  }

  [STAThread]
  private static int Main(string[] args) {
    string folder = args.Length > 0 ? args[0] : ".";
    Directory.CreateDirectory(folder);

    // On screen: a shown form with a GL control.
    using (Form form = new Form { Text = "ManagedGL", ClientSize = new Size(Width + 20, Height + 20), StartPosition = FormStartPosition.Manual, Location = new Point(30, 30) }) {
      GLControl control = new GLControl { Location = new Point(10, 10), Size = new Size(Width, Height) };
      form.Controls.Add(control);
      form.Show();
      Application.DoEvents();
      using (Context gl = new Context(control)) {
        Console.WriteLine("on screen: OpenGL {0}, max texture size {1}, current {2}", gl.GetGLVersion(), gl.GetMaxTextureSize(), gl.IsCurrent());
        control.Paint += (sender, e) => { gl.MakeCurrent(); DrawScene(gl); gl.Flush(); };
        control.Refresh();
        Application.DoEvents();
        using (Bitmap screen = new Bitmap(Width, Height)) {
          using (Graphics graphics = Graphics.FromImage(screen)) {
            graphics.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, screen.Size);
          }
          Save(screen, Path.Combine(folder, "managedgl-onscreen.png"));
        }
      }
    }

    // Off screen: a control that is not shown gets a bitmap; the drawing goes through a framebuffer object.
    using (Control hidden = new Control { Size = new Size(Width, Height) })
    using (Context gl = new Context(hidden, true)) {
      Console.WriteLine("off screen: OpenGL {0}, framebuffer object {1}", gl.GetGLVersion(), gl.FramebufferObjectRenderEnabled);
      gl.MakeCurrent();
      gl.BeginFramebufferObjectRender();
      DrawScene(gl);
      gl.EndFramebufferObjectRender();
      gl.Flush();
      BITMAP bitmap;
      IntPtr handle = GetCurrentObject(wglGetCurrentDC(), 7 /* OBJ_BITMAP */);
      if (GetObjectW(handle, Marshal.SizeOf(typeof(BITMAP)), out bitmap) == 0 || bitmap.bmBits == IntPtr.Zero) {
        Console.Error.WriteLine("The off-screen bitmap could not be read.");
        return 1;
      }
      // A DIB with a positive height holds its bottom row first: the rows are copied in reverse.
      using (Bitmap image = new Bitmap(bitmap.bmWidth, bitmap.bmHeight, PixelFormat.Format32bppRgb)) {
        BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.WriteOnly, image.PixelFormat);
        byte[] row = new byte[bitmap.bmWidthBytes];
        for (int y = 0; y < bitmap.bmHeight; y++) {
          Marshal.Copy(bitmap.bmBits + (bitmap.bmHeight - 1 - y) * bitmap.bmWidthBytes, row, 0, row.Length);
          Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
        }
        image.UnlockBits(data);
        Save(image, Path.Combine(folder, "managedgl-offscreen.png"));
      }
    }
    return 0;
  }

  private static void Save(Bitmap bitmap, string path) {
    bitmap.Save(path, ImageFormat.Png);
    Console.WriteLine("wrote {0}", Path.GetFullPath(path));
  }

  // A red triangle, a green quad, a yellow line loop, white points and a display list (a blue
  // square) drawn twice; y grows upwards.
  private static void DrawScene(Context gl) {
    gl.Viewport(0, 0, Width, Height);
    gl.MatrixMode(Context.ModeMatrix.Projection);
    gl.LoadIdentity();
    gl.Ortho(0, Width, 0, Height, -1, 1);
    gl.MatrixMode(Context.ModeMatrix.ModelView);
    gl.LoadIdentity();
    gl.ClearColor(0.1F, 0.1F, 0.2F, 1F);
    gl.Clear(Context.BufferAttribute.ColorBufferBit | Context.BufferAttribute.DepthBufferBit);

    gl.Color3f(1F, 0F, 0F);
    gl.Begin(Context.ModeBegin.Triangles);
    gl.Vertex2f(20F, 20F);
    gl.Vertex2f(110F, 20F);
    gl.Vertex2f(65F, 100F);
    gl.End();

    gl.Color3f(0F, 1F, 0F);
    gl.Begin(Context.ModeBegin.Quads);
    gl.Vertex2i(130, 20);
    gl.Vertex2i(220, 20);
    gl.Vertex2i(220, 90);
    gl.Vertex2i(130, 90);
    gl.End();

    gl.LineWidth(2F);
    gl.Color3f(1F, 1F, 0F);
    gl.Begin(Context.ModeBegin.LineLoop);
    gl.Vertex2f(10F, 10F);
    gl.Vertex2f(Width - 10F, 10F);
    gl.Vertex2f(Width - 10F, Height - 10F);
    gl.Vertex2f(10F, Height - 10F);
    gl.End();

    gl.PointSize(6F);
    gl.Color3f(1F, 1F, 1F);
    gl.Begin(Context.ModeBegin.Points);
    gl.Vertex2f(30F, 150F);
    gl.Vertex2f(50F, 150F);
    gl.End();

    uint list = gl.GenLists(1);
    gl.NewList(list);
    gl.Color3f(0F, 0.4F, 1F);
    gl.Begin(Context.ModeBegin.Quads);
    gl.Vertex2f(0F, 0F);
    gl.Vertex2f(30F, 0F);
    gl.Vertex2f(30F, 30F);
    gl.Vertex2f(0F, 30F);
    gl.End();
    gl.EndList();
    gl.PushMatrix();
    gl.Translatef(130F, 120F, 0F);
    gl.CallList(list);
    gl.Translatef(50F, 0F, 0F);
    gl.CallList(list);
    gl.PopMatrix();
    gl.DeleteLists(list, 1);
  }
}
