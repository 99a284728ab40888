/*
 * Integration tests for the managed OpenGL `Context`. They draw a known scene and read the colours
 * back: on screen by copying the screen, and off screen by reading the bitmap selected into the
 * current GL device context through GDI and WGL calls. Because `BitmapPixel` reads whichever
 * context is current, every check follows a `MakeCurrent` or the creation of the context being
 * checked. Further tests check that switching between two contexts, and releasing or disposing one
 * of them, leaves the other usable.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrasaBex.Aquarius.ManagedGL;
using Xunit;

namespace DrasaBex.Aquarius.ManagedGL.Tests {
  // Needs an X display (xvfb-run): a context is made for a WinForms control.
  public class ContextTests {
    /// <summary>
    /// One size is shared by the controls, the viewport and the orthographic projection, so one
    /// unit of the scene is one pixel.
    /// </summary>
    private const int Width = 64, Height = 48;

    /// <summary>
    /// With these styles the control paints no background of its own, so WinForms does not paint
    /// over the GL output during the paint cycle.
    /// </summary>
    private sealed class GLControl : Control {
      public GLControl() {
        this.SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
      }
    }

    /// <summary>
    /// Native calls used only to reach the current device context, its GL context and the bitmap
    /// selected into that device context.
    /// </summary>
    [DllImport("opengl32")] private static extern IntPtr wglGetCurrentDC();
    [DllImport("opengl32")] private static extern IntPtr wglGetCurrentContext();
    [DllImport("gdi32")] private static extern IntPtr GetCurrentObject(IntPtr hdc, uint type);
    [DllImport("gdi32")] private static extern int GetObjectW(IntPtr handle, int size, out BITMAP bitmap);

    [StructLayout(LayoutKind.Sequential)]
    private struct BITMAP {
      public int bmType, bmWidth, bmHeight, bmWidthBytes;
      public ushort bmPlanes, bmBitsPixel;
      public IntPtr bmBits;
    }

    // A pixel of the current context's off-screen bitmap, y counted from the bottom as in GL.
    private static Color BitmapPixel(int x, int y) {
      BITMAP bitmap;
      // The bitmap header has to be obtained first; a return of 0 means no object of type 7 was
      // found on the current device context. Its `bmBits` and `bmWidthBytes` then locate the
      // pixel.
      Assert.NotEqual(0, GetObjectW(GetCurrentObject(wglGetCurrentDC(), 7), Marshal.SizeOf(typeof(BITMAP)), out bitmap));
      // Each pixel takes 4 bytes. The alpha byte is masked off, so the tests compare RGB only.
      return Color.FromArgb(Marshal.ReadInt32(bitmap.bmBits + y * bitmap.bmWidthBytes + x * 4) & 0xFFFFFF);
    }

    /// <summary>
    /// A control that is never shown, used for contexts that are read back through their bitmap and
    /// not from the screen.
    /// </summary>
    private static Control Hidden() {
      return new Control { Size = new Size(Width, Height) };
    }

    // Dark background, a red triangle on the left and a green quad drawn from a display list on the right.
    private static void Draw(Context gl) {
      // The viewport and projection map scene units to pixels, with y growing upward from the
      // bottom row.
      gl.Viewport(0, 0, Width, Height);
      gl.MatrixMode(Context.ModeMatrix.Projection);
      gl.LoadIdentity();
      gl.Ortho(0, Width, 0, Height, -1, 1);
      gl.MatrixMode(Context.ModeMatrix.ModelView);
      gl.LoadIdentity();
      // NewList compiles and executes: the clear after it removes the quad drawn while recording.
      uint list = gl.GenLists(1);
      gl.NewList(list);
      gl.Color3f(0F, 1F, 0F);
      gl.Begin(Context.ModeBegin.Quads);
      gl.Vertex2i(0, 0);
      gl.Vertex2i(20, 0);
      gl.Vertex2i(20, 20);
      gl.Vertex2i(0, 20);
      gl.End();
      gl.EndList();
      Assert.True(gl.IsDisplayList(list));
      gl.ClearColor(0F, 0F, 0.2F, 1F);
      gl.Clear(Context.BufferAttribute.ColorBufferBit);
      gl.Color3f(1F, 0F, 0F);
      // The triangle, with vertices (2, 2), (30, 2) and (16, 40), covers pixel (16, 10).
      gl.Begin(Context.ModeBegin.Triangles);
      gl.Vertex2f(2F, 2F);
      gl.Vertex2f(30F, 2F);
      gl.Vertex2f(16F, 40F);
      gl.End();
      // The translation moves the 20 × 20 quad of the list to cover x from 40 to 60 and y from 10
      // to 30, which includes pixel (50, 20). Pixel (50, 2) below it stays at the clear colour.
      gl.Translatef(40F, 10F, 0F);
      gl.CallList(list);
      // The list has already been executed, so deleting it here leaves no list behind between
      // repeated paints.
      gl.DeleteLists(list, 1);
      gl.Flush();
    }

    [Fact]
    public void DrawnPrimitivesHaveTheirColours_OnScreenAndOffScreenThroughFramebufferObject() {
      // The form has to be shown and its messages pumped before the context is made, so the
      // control has a handle and is visible on the screen.
      using (Form form = new Form { ClientSize = new Size(200, 150), StartPosition = FormStartPosition.Manual, Location = new Point(20, 20) }) {
        GLControl control = new GLControl { Location = new Point(10, 10), Size = new Size(Width, Height) };
        form.Controls.Add(control);
        form.Show();
        Application.DoEvents();
        using (Context gl = new Context(control)) {
          // Drawing happens in `Paint`. `Refresh` followed by `DoEvents` runs it before the screen
          // is copied.
          control.Paint += (sender, e) => Draw(gl);
          control.Refresh();
          Application.DoEvents();
          using (Bitmap screen = new Bitmap(Width, Height)) {
            using (Graphics graphics = Graphics.FromImage(screen)) {
              graphics.CopyFromScreen(control.PointToScreen(Point.Empty), Point.Empty, screen.Size);
            }
            // Screen rows count from the top.
            Assert.Equal(Color.Red.ToArgb(), screen.GetPixel(16, Height - 1 - 10).ToArgb());
            // The quad point (50, 20) is at screen row 47 - 20. The clear colour's blue of 0.2 is
            // 51 of 255, which gives the colour 0, 0, 51 at row 2.
            Assert.Equal(Color.Lime.ToArgb(), screen.GetPixel(50, Height - 1 - 20).ToArgb());
            Assert.Equal(Color.FromArgb(0, 0, 51).ToArgb(), screen.GetPixel(50, 2).ToArgb());
          }
        }
      }

      // The second constructor argument is `true` for this context, and the test expects
      // framebuffer-object rendering to be enabled. Drawing sits between
      // `BeginFramebufferObjectRender` and `EndFramebufferObjectRender`, and the result is read
      // from the context's bitmap.
      using (Control hidden = Hidden())
      using (Context gl = new Context(hidden, true)) {
        Assert.True(gl.FramebufferObjectRenderEnabled);
        gl.BeginFramebufferObjectRender();
        Draw(gl);
        gl.EndFramebufferObjectRender();
        gl.Flush();
        // `BitmapPixel` counts y from the bottom, so the GL coordinates are used unchanged. Row 46
        // lies above the quad and shows the background 0x000033.
        Assert.Equal(Color.Red.ToArgb() & 0xFFFFFF, BitmapPixel(16, 10).ToArgb());
        Assert.Equal(Color.Lime.ToArgb() & 0xFFFFFF, BitmapPixel(50, 20).ToArgb());
        Assert.Equal(0x000033, BitmapPixel(50, Height - 2).ToArgb());
      }
    }

    [Fact]
    public void MakeCurrent_SwitchesWhichOfTwoContextsIsCurrentAndDrawnInto() {
      // The contexts are created one after the other, and the asserts expect the most recently
      // created one to be current.
      using (Control firstControl = Hidden())
      using (Control secondControl = Hidden())
      using (Context first = new Context(firstControl))
      using (Context second = new Context(secondControl)) {
        // After each `MakeCurrent`, exactly one of the two contexts reports being current.
        Assert.True(second.IsCurrent());
        Assert.False(first.IsCurrent());

        first.MakeCurrent();
        Assert.True(first.IsCurrent());
        Assert.False(second.IsCurrent());
        first.ClearColor(1F, 0F, 0F, 1F);
        first.Clear(Context.BufferAttribute.ColorBufferBit);
        first.Flush();

        second.MakeCurrent();
        Assert.True(second.IsCurrent());
        Assert.False(first.IsCurrent());
        second.ClearColor(0F, 0F, 1F, 1F);
        second.Clear(Context.BufferAttribute.ColorBufferBit);
        second.Flush();
        Assert.Equal(0x0000FF, BitmapPixel(5, 5).ToArgb());

        first.MakeCurrent();
        // Going back to the first context shows its red while the second context holds blue, so
        // each context keeps a separate bitmap.
        Assert.Equal(0xFF0000, BitmapPixel(5, 5).ToArgb());
      }
    }

    [Fact]
    public void Release_ThenDispose_LeavesALaterContextOfTheControlWorking() {
      // The control is shown on a form, as in the drawing test, before any context is made for it.
      using (Form form = new Form { ClientSize = new Size(200, 150), StartPosition = FormStartPosition.Manual, Location = new Point(20, 20) }) {
        GLControl control = new GLControl { Location = new Point(10, 10), Size = new Size(Width, Height) };
        form.Controls.Add(control);
        form.Show();
        Application.DoEvents();
        Context released = new Context(control);
        // The first context is released before a second context of the same control is made. It is
        // disposed only after that, while the second context still exists.
        released.Release(null);
        using (Context later = new Context(control)) {
          // Disposing the released context must not take away what the later context needs, so
          // `MakeCurrent` still succeeds afterwards.
          released.Dispose();
          later.MakeCurrent();
          Assert.True(later.IsCurrent());
        }
      }
    }

    [Fact]
    public void Dispose_ReleasesTheContextAndItsBitmapAndLeavesTheOtherContextWorking() {
      // `other` exists first and stays alive for the whole test.
      using (Control otherControl = Hidden())
      using (Control disposedControl = Hidden())
      using (Context other = new Context(otherControl)) {
        Context disposed = new Context(disposedControl, true);
        // The context created last is current, so its device context and bitmap are captured here
        // for comparison after disposal.
        IntPtr deviceContext = wglGetCurrentDC();
        Assert.NotEqual(IntPtr.Zero, GetCurrentObject(deviceContext, 7));

        disposed.Dispose();
        // After `Dispose`, no GL context is current and the device context no longer has a bitmap
        // selected. The disposed object reports version 0 and framebuffer rendering as off.
        Assert.Equal(IntPtr.Zero, wglGetCurrentContext());
        Assert.Equal(IntPtr.Zero, GetCurrentObject(deviceContext, 7));
        Assert.Equal(0F, disposed.GetGLVersion());
        Assert.False(disposed.FramebufferObjectRenderEnabled);
        // A second `Dispose` is expected to return without throwing.
        disposed.Dispose();

        // The surviving context can be made current and drawn into, and its pixel reads back
        // green.
        other.MakeCurrent();
        Assert.True(other.IsCurrent());
        other.ClearColor(0F, 1F, 0F, 1F);
        other.Clear(Context.BufferAttribute.ColorBufferBit);
        other.Flush();
        Assert.Equal(0x00FF00, BitmapPixel(5, 5).ToArgb());
      }
    }
  }
}
