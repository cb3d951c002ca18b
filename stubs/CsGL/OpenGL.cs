// Stand-in for CsGL (the OpenGL binding, which no registry serves): this file hands calls to Mesa.
// The GL and GLU entry points and constants that 003 and 004 call, each a DllImport into Debian's
// libGL.so.1 / libGLU.so.1. As in CsGL, GL derives from GLU and GLU from OpenGL, so every static is
// reachable through each name (OpenGL.glVertex3f, GL.GL_QUADS, GL.gluPickMatrix, GLU.gluSphere).
// Types follow CsGL: GLenum/GLbitfield/GLuint are uint, GLint/GLsizei are int.
using System;
using System.Runtime.InteropServices;

namespace CsGL.OpenGL
{
    /// <summary>OpenGL 1.1 functions and constants used by the code.</summary>
    public abstract class OpenGL
    {
        internal const string LibGL = "libGL.so.1";

        // Primitives
        public const uint GL_POINTS = 0x0000;
        public const uint GL_LINES = 0x0001;
        public const uint GL_TRIANGLES = 0x0004;
        public const uint GL_QUADS = 0x0007;
        // Buffers
        public const uint GL_DEPTH_BUFFER_BIT = 0x00000100;
        public const uint GL_COLOR_BUFFER_BIT = 0x00004000;
        public const uint GL_FRONT = 0x0404;
        public const uint GL_BACK = 0x0405;
        // Depth, shading, hints
        public const uint GL_LEQUAL = 0x0203;
        public const uint GL_DEPTH_TEST = 0x0B71;
        public const uint GL_SMOOTH = 0x1D01;
        public const uint GL_PERSPECTIVE_CORRECTION_HINT = 0x0C50;
        public const uint GL_NICEST = 0x1102;
        // Matrices, state queries
        public const uint GL_MODELVIEW = 0x1700;
        public const uint GL_PROJECTION = 0x1701;
        public const uint GL_VIEWPORT = 0x0BA2;
        // Lighting and material
        public const uint GL_LIGHTING = 0x0B50;
        public const uint GL_COLOR_MATERIAL = 0x0B57;
        public const uint GL_LIGHT0 = 0x4000;
        public const uint GL_AMBIENT = 0x1200;
        public const uint GL_DIFFUSE = 0x1201;
        public const uint GL_POSITION = 0x1203;
        public const uint GL_SHININESS = 0x1601;
        // Display lists
        public const uint GL_COMPILE = 0x1300;
        // Render modes (picking)
        public const uint GL_RENDER = 0x1C00;
        public const uint GL_SELECT = 0x1C02;
        // Pixels
        public const uint GL_UNSIGNED_BYTE = 0x1401;
        public const uint GL_RGB = 0x1907;

        // Used only inside this stand-in.
        internal const uint GL_FLOAT = 0x1406;
        internal const uint GL_RGBA = 0x1908;
        internal const uint GL_BGR = 0x80E0;
        internal const uint GL_BGRA = 0x80E1;
        internal const uint GL_DRAW_BUFFER = 0x0C01;
        internal const uint GL_READ_BUFFER = 0x0C02;
        internal const uint GL_NEAREST = 0x2600;
        internal const uint GL_LIST_INDEX = 0x0B33;
        internal const uint GL_RENDER_MODE = 0x0C40;
        public const uint GL_PACK_ALIGNMENT = 0x0D05;
        internal const uint GL_UNPACK_ALIGNMENT = 0x0CF5;

        [DllImport(LibGL)] public static extern void glBegin(uint mode);
        [DllImport(LibGL)] public static extern void glEnd();
        [DllImport(LibGL)] public static extern void glVertex3f(float x, float y, float z);
        [DllImport(LibGL)] public static extern void glColor3f(float red, float green, float blue);
        [DllImport(LibGL)] public static extern void glColor3d(double red, double green, double blue);
        [DllImport(LibGL)] public static extern void glColor3ub(byte red, byte green, byte blue);
        [DllImport(LibGL)] public static extern void glPointSize(float size);

        [DllImport(LibGL)] public static extern void glClearColor(float red, float green, float blue, float alpha);
        [DllImport(LibGL)] public static extern void glClearDepth(double depth);
        [DllImport(LibGL)] public static extern void glClear(uint mask);

        [DllImport(LibGL)] public static extern void glMatrixMode(uint mode);
        [DllImport(LibGL)] public static extern void glLoadIdentity();
        [DllImport(LibGL)] public static extern void glPushMatrix();
        [DllImport(LibGL)] public static extern void glPopMatrix();
        [DllImport(LibGL)] public static extern void glTranslatef(float x, float y, float z);
        [DllImport(LibGL)] public static extern void glTranslated(double x, double y, double z);
        [DllImport(LibGL)] public static extern void glScalef(float x, float y, float z);
        [DllImport(LibGL)] public static extern void glScaled(double x, double y, double z);

        [DllImport(LibGL)] public static extern void glEnable(uint cap);
        [DllImport(LibGL)] public static extern void glDepthFunc(uint func);
        [DllImport(LibGL)] public static extern void glHint(uint target, uint mode);
        [DllImport(LibGL)] public static extern void glShadeModel(uint mode);
        [DllImport(LibGL)] public static extern void glLightfv(uint light, uint pname, float[] parameters);
        [DllImport(LibGL)] public static extern void glMaterialf(uint face, uint pname, float param);
        [DllImport(LibGL)] public static extern void glGetIntegerv(uint pname, [Out] int[] parameters);

        [DllImport(LibGL)] public static extern uint glGenLists(int range);
        [DllImport(LibGL)] public static extern void glNewList(uint list, uint mode);
        [DllImport(LibGL)] public static extern void glEndList();
        [DllImport(LibGL)] public static extern void glDeleteLists(uint list, int range);

        [DllImport(LibGL)] public static extern int glRenderMode(uint mode);
        [DllImport(LibGL)] public static extern void glPushName(uint name);
        [DllImport(LibGL)] public static extern void glPopName();

        [DllImport(LibGL)] public static extern void glReadBuffer(uint mode);
        [DllImport(LibGL)] public static extern void glPixelStorei(uint pname, int param);

        [DllImport(LibGL, EntryPoint = "glCallList")] static extern void CallList(uint list);
        [DllImport(LibGL, EntryPoint = "glSelectBuffer")] static extern void SelectBuffer(int size, IntPtr buffer);
        [DllImport(LibGL, EntryPoint = "glReadPixels")] static extern void ReadPixels(int x, int y, int width, int height, uint format, uint type, byte[] pixels);

        // Used only inside this stand-in.
        [DllImport(LibGL)] internal static extern void glViewport(int x, int y, int width, int height);
        [DllImport(LibGL)] internal static extern void glRasterPos3f(float x, float y, float z);
        [DllImport(LibGL)] internal static extern void glDrawBuffer(uint mode);
        [DllImport(LibGL)]
        internal static extern void glBlitFramebuffer(int srcX0, int srcY0, int srcX1, int srcY1, int dstX0, int dstY0, int dstX1, int dstY1,
            uint mask, uint filter);
        [DllImport(LibGL)] internal static extern void glBitmap(int width, int height, float xorig, float yorig, float xmove, float ymove, byte[] bitmap);

        /// <summary>
        /// Calls a display list, except in GL_SELECT mode: Debian 12's Mesa (22.3, llvmpipe and
        /// softpipe alike) crashes the process (SIGSEGV) when it replays in selection mode a list
        /// holding mixed primitives, such as one with a gluSphere (the code's point lists). So
        /// picking (RetrieveObjectID) sees only what is drawn outside lists (the named neurons);
        /// lists are still recorded into a list being compiled.
        /// </summary>
        public static void glCallList(uint list)
        {
            int[] value = { 0 };
            glGetIntegerv(GL_RENDER_MODE, value);
            if (value[0] == (int)GL_SELECT)
            {
                value[0] = 0;
                glGetIntegerv(GL_LIST_INDEX, value);
                if (value[0] == 0) return;
            }
            CallList(list);
        }

        static GCHandle selectBuffer;

        /// <summary>
        /// GL keeps the selection buffer's address and writes hit records into it until
        /// glRenderMode leaves GL_SELECT, so the array is pinned (until the next call) to keep
        /// Mono's moving collector from relocating it meanwhile.
        /// </summary>
        public static void glSelectBuffer(int size, uint[] buffer)
        {
            if (selectBuffer.IsAllocated) selectBuffer.Free();
            if (buffer == null) { SelectBuffer(size, IntPtr.Zero); return; }
            selectBuffer = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            SelectBuffer(Math.Min(size, buffer.Length), selectBuffer.AddrOfPinnedObject());
        }

        /// <summary>
        /// glReadPixels into a byte array. GL pads each row to GL_PACK_ALIGNMENT (4 by default), so
        /// a caller that sized the array as width*height*3 would get up to 3*(height-1) bytes
        /// written past its end; in that case the pixels are read into a big enough buffer and
        /// the first pixels.Length bytes are copied (the same bytes GL would have put in the
        /// array, without overrunning it).
        /// </summary>
        public static void glReadPixels(int x, int y, int width, int height, uint format, uint type, byte[] pixels)
        {
            if (pixels == null || width <= 0 || height <= 0) { ReadPixels(x, y, width, height, format, type, pixels); return; }
            long needed = BytesNeeded(width, height, format, type, GL_PACK_ALIGNMENT);
            if (needed <= pixels.Length) { ReadPixels(x, y, width, height, format, type, pixels); return; }
            byte[] whole = new byte[needed];
            ReadPixels(x, y, width, height, format, type, whole);
            Array.Copy(whole, pixels, pixels.Length);
        }

        internal static long BytesNeeded(int width, int height, uint format, uint type, uint alignmentParameter)
        {
            int components;
            switch (format)
            {
                case GL_RGB: case GL_BGR: components = 3; break;
                case GL_RGBA: case GL_BGRA: components = 4; break;
                case 0x190A: components = 2; break;                 // GL_LUMINANCE_ALPHA
                default: components = 1; break;
            }
            int size;
            switch (type)
            {
                case 0x1402: case 0x1403: size = 2; break;          // GL_SHORT, GL_UNSIGNED_SHORT
                case 0x1404: case 0x1405: case GL_FLOAT: size = 4; break; // GL_INT, GL_UNSIGNED_INT
                default: size = 1; break;
            }
            int[] alignment = { 4 };
            glGetIntegerv(alignmentParameter, alignment);
            int a = Math.Max(1, alignment[0]);
            long row = (long)width * components * size;
            long stride = (row + a - 1) / a * a;
            return stride * (height - 1) + row;
        }
    }

    /// <summary>GLU functions used by the code (libGLU.so.1).</summary>
    public abstract class GLU : OpenGL
    {
        internal const string LibGLU = "libGLU.so.1";

        [DllImport(LibGLU)] public static extern void gluPerspective(double fovy, double aspect, double zNear, double zFar);
        [DllImport(LibGLU)]
        public static extern void gluLookAt(double eyeX, double eyeY, double eyeZ, double centerX, double centerY, double centerZ,
            double upX, double upY, double upZ);
        [DllImport(LibGLU)] public static extern void gluPickMatrix(double x, double y, double width, double height, int[] viewport);

        [DllImport(LibGLU, EntryPoint = "gluNewQuadric")] static extern IntPtr NewQuadric();
        [DllImport(LibGLU, EntryPoint = "gluSphere")] static extern void Sphere(IntPtr quadric, double radius, int slices, int stacks);

        /// <summary>Mesa's gluNewQuadric only allocates, so it works before any context exists (field initializers).</summary>
        public static GLUquadric gluNewQuadric()
        {
            return new GLUquadric(NewQuadric());
        }

        public static void gluSphere(GLUquadric quadric, double radius, int slices, int stacks)
        {
            if (quadric == null || quadric.Handle == IntPtr.Zero) return;
            Sphere(quadric.Handle, radius, slices, stacks);
        }
    }

    /// <summary>The class most CsGL code calls through: every GL and GLU member.</summary>
    public abstract class GL : GLU
    {
    }

    /// <summary>A GLU quadric object, made by GLU.gluNewQuadric().</summary>
    public class GLUquadric
    {
        internal readonly IntPtr Handle;
        internal GLUquadric(IntPtr handle) { Handle = handle; }
    }
}
