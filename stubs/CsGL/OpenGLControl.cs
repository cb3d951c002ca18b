// Stand-in for CsGL (the OpenGL binding, which no registry serves): this file hands calls to Mesa.
// A UserControl that renders with OpenGL into its own X window: when painted it makes its context
// current, calls glDraw() and swaps.
using System;
using System.Windows.Forms;

namespace CsGL.OpenGL
{
    /// <summary>
    /// Base of the code's OpenGL views. Override InitGLContext() (called once per new context,
    /// with it current) and glDraw() (called when painted, with the context current).
    ///
    /// GL calls made outside painting (display lists built by Initlista, projection set in
    /// OnSizeChanged, picking in mouse handlers) go to the current context: the control makes its
    /// own context current whenever it is resized, clicked, moved over, typed into or painted,
    /// and leaves it current afterwards. A control that has no window yet makes the hidden root
    /// context current instead. All contexts share display lists with the root, so a list built
    /// in any of them can be called from every control.
    /// </summary>
    public class OpenGLControl : UserControl
    {
        readonly OpenGLContext context;

        public OpenGLControl()
        {
            Glx.Init();
            context = new OpenGLContext(this);
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            // GL draws straight into the window; a GDI back buffer would be painted over it.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.DoubleBuffer, false);
        }

        /// <summary>This control's GL context (SwapBuffer, ToImage).</summary>
        public OpenGLContext Context { get { return context; } }

        /// <summary>Sets up GL state for a new context; the context is current.</summary>
        protected virtual void InitGLContext()
        {
        }

        /// <summary>Draws the scene; called when the control is painted, with its context current.</summary>
        public virtual void glDraw()
        {
        }

        /// <summary>Called by the context right after it was created and made current.</summary>
        internal void ContextCreated()
        {
            SetViewport();
            InitGLContext();
            // Lets the subclass's OnSizeChanged (reshape) set its projection in this context:
            // the earlier size changes happened before the context existed.
            OnSizeChanged(EventArgs.Empty);
        }

        void SetViewport()
        {
            OpenGL.glViewport(0, 0, Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));
        }

        /// <summary>Makes this control's context current, or the root context if it has no window yet.</summary>
        void MakeCurrent()
        {
            if (!Glx.OnGLThread) return;
            if (!IsHandleCreated || !context.MakeCurrent()) Glx.MakeRootCurrent();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            MakeCurrent();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            context.Release();
            base.OnHandleDestroyed(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // GL paints every pixel.
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Glx.OnGLThread || !context.MakeCurrent()) return;
            SetViewport();
            int swaps = context.Swaps;
            glDraw();
            // Most glDraw() overrides of the code swap themselves; swap only if this one did not.
            if (context.Swaps == swaps) context.SwapBuffer();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            MakeCurrent();
            if (Glx.OnGLThread && context.IsBound) SetViewport();
            base.OnSizeChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) { MakeCurrent(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { MakeCurrent(); base.OnMouseUp(e); }
        protected override void OnMouseMove(MouseEventArgs e) { MakeCurrent(); base.OnMouseMove(e); }
        protected override void OnMouseWheel(MouseEventArgs e) { MakeCurrent(); base.OnMouseWheel(e); }
        protected override void OnClick(EventArgs e) { MakeCurrent(); base.OnClick(e); }
        protected override void OnDoubleClick(EventArgs e) { MakeCurrent(); base.OnDoubleClick(e); }
        protected override void OnKeyDown(KeyEventArgs e) { MakeCurrent(); base.OnKeyDown(e); }
        protected override void OnKeyUp(KeyEventArgs e) { MakeCurrent(); base.OnKeyUp(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { MakeCurrent(); base.OnKeyPress(e); }
    }
}
