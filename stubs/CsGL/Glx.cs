// Stand-in for CsGL (the OpenGL binding, which no registry serves): this file hands calls to Mesa.
// It holds the X11/GLX plumbing: one X connection, one hidden shared "root" GL context, and the
// bookkeeping of which OpenGLContext owns which GLX context.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace CsGL.OpenGL
{
    internal static class Glx
    {
        const string X11 = "libX11.so.6";
        const string LibGL = "libGL.so.1";

        [DllImport(X11)] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport(X11)] static extern int XDefaultScreen(IntPtr display);
        [DllImport(X11)] static extern IntPtr XRootWindow(IntPtr display, int screen);
        [DllImport(X11)]
        static extern IntPtr XCreateSimpleWindow(IntPtr display, IntPtr parent, int x, int y, uint width, uint height,
            uint borderWidth, IntPtr border, IntPtr background);
        [DllImport(X11)] internal static extern int XSync(IntPtr display, int discard);

        [DllImport(LibGL)] static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);
        [DllImport(LibGL)] static extern IntPtr glXCreateContext(IntPtr display, IntPtr visual, IntPtr shareList, int direct);
        [DllImport(LibGL)] static extern int glXMakeCurrent(IntPtr display, IntPtr drawable, IntPtr context);
        [DllImport(LibGL)] static extern void glXSwapBuffers(IntPtr display, IntPtr drawable);
        [DllImport(LibGL)] static extern IntPtr glXGetCurrentContext();
        [DllImport(LibGL)] static extern void glXDestroyContext(IntPtr display, IntPtr context);

        const int GLX_RGBA = 4, GLX_DOUBLEBUFFER = 5, GLX_RED_SIZE = 8, GLX_GREEN_SIZE = 9, GLX_BLUE_SIZE = 10, GLX_DEPTH_SIZE = 12;

        static bool initialised;
        static IntPtr display, visual, rootWindow, rootContext;
        static int uiThread;
        // GLX context -> the OpenGLContext that owns it (the root context has none).
        static readonly Dictionary<IntPtr, OpenGLContext> owners = new Dictionary<IntPtr, OpenGLContext>();

        internal static IntPtr Display { get { return display; } }

        /// <summary>True on the thread that opened the display (the UI thread), where GLX calls are made.</summary>
        internal static bool OnGLThread { get { return initialised && Thread.CurrentThread.ManagedThreadId == uiThread; } }

        /// <summary>
        /// Opens the X connection and creates the hidden root context, once. Every later context
        /// shares its display lists with it, so lists built before any control has a window (or
        /// while another control's context is current) are usable by every control. The root is
        /// made current if this thread has no context, so GL calls made outside painting always
        /// land somewhere.
        /// </summary>
        internal static void Init()
        {
            if (!initialised)
            {
                initialised = true;
                uiThread = Thread.CurrentThread.ManagedThreadId;
                // Starts Mono's X11 driver first: it installs the process-wide X error handler
                // (which reports errors) in place of Xlib's default one (which exits).
                System.Drawing.Rectangle unused = System.Windows.Forms.SystemInformation.WorkingArea;
                display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                {
                    Console.Error.WriteLine("CsGL stand-in: cannot open the X display; OpenGL calls do nothing.");
                    return;
                }
                int screen = XDefaultScreen(display);
                visual = glXChooseVisual(display, screen, new int[] {
                    GLX_RGBA, GLX_RED_SIZE, 1, GLX_GREEN_SIZE, 1, GLX_BLUE_SIZE, 1,
                    GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE, 16, 0 });
                if (visual == IntPtr.Zero)
                {
                    Console.Error.WriteLine("CsGL stand-in: no RGBA double-buffered GLX visual; OpenGL calls do nothing.");
                    return;
                }
                rootWindow = XCreateSimpleWindow(display, XRootWindow(display, screen), 0, 0, 16, 16, 0, IntPtr.Zero, IntPtr.Zero);
                rootContext = glXCreateContext(display, visual, IntPtr.Zero, 1);
                if (rootContext == IntPtr.Zero)
                {
                    Console.Error.WriteLine("CsGL stand-in: glXCreateContext failed; OpenGL calls do nothing.");
                    return;
                }
            }
            if (OnGLThread && rootContext != IntPtr.Zero && glXGetCurrentContext() == IntPtr.Zero)
                glXMakeCurrent(display, rootWindow, rootContext);
        }

        /// <summary>Makes the hidden root context current (for GL calls that belong to no shown control).</summary>
        internal static void MakeRootCurrent()
        {
            Init();
            if (OnGLThread && rootContext != IntPtr.Zero && glXGetCurrentContext() != rootContext)
                glXMakeCurrent(display, rootWindow, rootContext);
        }

        /// <summary>Creates a context for an X window, sharing display lists with the root context.</summary>
        internal static IntPtr CreateContext(OpenGLContext owner)
        {
            Init();
            if (rootContext == IntPtr.Zero || !OnGLThread) return IntPtr.Zero;
            IntPtr context = glXCreateContext(display, visual, rootContext, 1);
            if (context != IntPtr.Zero) owners[context] = owner;
            return context;
        }

        internal static void DestroyContext(IntPtr context)
        {
            if (context == IntPtr.Zero || !OnGLThread) return;
            if (glXGetCurrentContext() == context) MakeRootCurrent();
            owners.Remove(context);
            glXDestroyContext(display, context);
        }

        internal static bool MakeCurrent(IntPtr window, IntPtr context)
        {
            if (context == IntPtr.Zero || !OnGLThread) return false;
            if (glXGetCurrentContext() == context) return true;
            return glXMakeCurrent(display, window, context) != 0;
        }

        internal static bool IsCurrent(IntPtr context)
        {
            return context != IntPtr.Zero && OnGLThread && glXGetCurrentContext() == context;
        }

        /// <summary>The OpenGLContext whose GLX context is current on this thread, or null.</summary>
        internal static OpenGLContext CurrentOwner()
        {
            if (!OnGLThread) return null;
            OpenGLContext owner;
            return owners.TryGetValue(glXGetCurrentContext(), out owner) ? owner : null;
        }

        internal static void SwapBuffers(IntPtr window)
        {
            if (OnGLThread) glXSwapBuffers(display, window);
        }
    }
}
