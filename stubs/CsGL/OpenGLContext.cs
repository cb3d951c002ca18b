// Stand-in for CsGL (the OpenGL binding, which no registry serves): this file hands calls to Mesa.
// The GL context of one OpenGLControl: a GLX context on the control's own X window, sharing
// display lists with the hidden root context (see Glx.cs).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CsGL.OpenGL
{
    public class OpenGLContext
    {
        readonly OpenGLControl owner;
        IntPtr context, window;
        // False once the back buffer holds a whole frame of the owner's scene; true before the
        // first frame, and after a frame meant for another control was drawn into this context.
        internal bool Stale = true;
        internal int Swaps;
        bool redrawing;

        internal OpenGLContext(OpenGLControl owner)
        {
            this.owner = owner;
        }

        internal bool IsBound { get { return context != IntPtr.Zero; } }

        /// <summary>
        /// Makes this context current on the control's window, creating it on first use (the
        /// control must have a handle). A new context gets the owner's InitGLContext and a
        /// SizeChanged pass, so the owner's reshape sets its projection inside it.
        /// </summary>
        internal bool MakeCurrent()
        {
            if (!Glx.OnGLThread || !owner.IsHandleCreated) return false;
            if (context != IntPtr.Zero && window != owner.Handle) Release(); // handle was recreated
            if (context == IntPtr.Zero)
            {
                context = Glx.CreateContext(this);
                if (context == IntPtr.Zero) return false;
                window = owner.Handle;
                Stale = true;
                if (!Glx.MakeCurrent(window, context)) { Release(); return false; }
                owner.ContextCreated();
                return Glx.MakeCurrent(window, context);
            }
            return Glx.MakeCurrent(window, context);
        }

        /// <summary>Destroys the GLX context (the window is going away). Lists survive in the root.</summary>
        internal void Release()
        {
            if (context == IntPtr.Zero) return;
            Glx.DestroyContext(context);
            context = IntPtr.Zero;
            window = IntPtr.Zero;
            Stale = true;
        }

        /// <summary>
        /// Shows the frame drawn into the back buffer. The code calls glDraw() directly (trainers,
        /// initNet, ...) and not only from painting; such a frame is drawn into whatever context
        /// is current, which may be another control's. When that happened, this context is made
        /// current and the owner's glDraw() is run once more, so the window shows the owner's
        /// scene; the context that received the stray frame is marked stale. From a thread other
        /// than the UI thread (where no context is current) the owner is asked to repaint.
        /// </summary>
        public void SwapBuffer()
        {
            if (!Glx.OnGLThread)
            {
                try { if (owner.IsHandleCreated) owner.BeginInvoke(new MethodInvoker(owner.Invalidate)); }
                catch (InvalidOperationException) { }
                return;
            }
            if (Glx.IsCurrent(context))
            {
                Present();
                return;
            }
            if (redrawing) return;
            OpenGLContext other = Glx.CurrentOwner();
            if (other != null) other.Stale = true;
            if (!owner.IsHandleCreated) return; // not on screen yet: it draws itself when first painted
            if (!MakeCurrent()) return;
            Redraw();
        }

        /// <summary>Runs the owner's glDraw() with this context current, swapping if it does not.</summary>
        void Redraw()
        {
            int before = Swaps;
            redrawing = true;
            try { owner.glDraw(); }
            finally { redrawing = false; }
            if (Swaps == before && Glx.IsCurrent(context)) Present();
        }

        /// <summary>
        /// Swaps, after copying the frame into the front buffer too. Mesa's software rasterizer
        /// (llvmpipe under Xvfb) does not read the front buffer back from the window: without the
        /// copy, the code's glReadBuffer(GL_FRONT) + glReadPixels (saveImage) reads zeros. With
        /// it, the front buffer holds the last frame shown, as on a hardware driver.
        /// </summary>
        void Present()
        {
            Size size = owner.ClientSize;
            int[] read = { (int)OpenGL.GL_BACK }, draw = { (int)OpenGL.GL_BACK };
            OpenGL.glGetIntegerv(OpenGL.GL_READ_BUFFER, read);
            OpenGL.glGetIntegerv(OpenGL.GL_DRAW_BUFFER, draw);
            OpenGL.glReadBuffer(OpenGL.GL_BACK);
            OpenGL.glDrawBuffer(OpenGL.GL_FRONT);
            OpenGL.glBlitFramebuffer(0, 0, size.Width, size.Height, 0, 0, size.Width, size.Height, OpenGL.GL_COLOR_BUFFER_BIT, OpenGL.GL_NEAREST);
            OpenGL.glDrawBuffer((uint)draw[0]);
            OpenGL.glReadBuffer((uint)read[0]);
            Glx.SwapBuffers(window);
            Swaps++;
            Stale = false;
        }

        /// <summary>
        /// A bitmap of what the control shows: its last frame, read from this context's back
        /// buffer (Mesa keeps it after a swap) and turned right way up. If no frame of the owner's
        /// scene is there yet (never drawn, or a stray frame landed here), it is drawn first. A
        /// control without a window yet (e.g. on a tab not shown) gets one for this.
        /// </summary>
        public Bitmap ToImage()
        {
            if (!Glx.OnGLThread && owner.IsHandleCreated && owner.InvokeRequired)
                return (Bitmap)owner.Invoke(new Func<Bitmap>(ToImage));
            Size size = owner.ClientSize;
            int width = Math.Max(1, size.Width), height = Math.Max(1, size.Height);
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            IntPtr handle = owner.Handle; // creates the window if the control has none yet
            if (!MakeCurrent()) return bitmap;
            if (Stale) Redraw();
            if (!Glx.IsCurrent(context)) return bitmap;

            int[] readBuffer = { (int)OpenGL.GL_BACK };
            OpenGL.glGetIntegerv(OpenGL.GL_READ_BUFFER, readBuffer);
            OpenGL.glReadBuffer(OpenGL.GL_BACK);
            byte[] bgra = new byte[width * height * 4];
            OpenGL.glReadPixels(0, 0, width, height, OpenGL.GL_BGRA, OpenGL.GL_UNSIGNED_BYTE, bgra);
            OpenGL.glReadBuffer((uint)readBuffer[0]);

            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[data.Stride];
                for (int y = 0; y < height; y++)
                {
                    int source = (height - 1 - y) * width * 4; // GL rows run bottom-up
                    for (int x = 0; x < width; x++)
                    {
                        row[3 * x] = bgra[source + 4 * x];
                        row[3 * x + 1] = bgra[source + 4 * x + 1];
                        row[3 * x + 2] = bgra[source + 4 * x + 2];
                    }
                    System.Runtime.InteropServices.Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, data.Stride);
                }
            }
            finally { bitmap.UnlockBits(data); }
            return bitmap;
        }
    }
}
