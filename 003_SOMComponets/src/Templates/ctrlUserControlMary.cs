/*
 * Provides an OpenGL drawing surface for the map views: colour-coded point, sphere, line, triangle
 * and axis primitives, plus a perspective projection rebuilt on every resize. A camera is steered
 * by left-mouse drags and by arrow, WASD and X/Y/Z keys, and the move and key handlers end in
 * Refresh. glDraw renders nothing here; RetrieveObjectID reruns it in OpenGL selection mode to
 * find the nearest object under the cursor. saveImage copies the back buffer into a Bitmap file,
 * display lists are opened by Initlista and counted by endLista and delLista, and mouse positions
 * gathered during drags are written out by savePointsCaptured.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CsGL.OpenGL;
using SOMComponets.NET.somMary;
using SOMComponets.NET;
using SOMComponets.Util;
using Point = SOMComponets.Util.Point;

namespace SOMComponets.Templates
{
    public class ctrlUserControlMary : OpenGLControl
    {
        /// <summary>
        /// Quadric shared by every drawSphere call.
        /// </summary>
        private GLUquadric pObj = GLU.gluNewQuadric();
        public int[] coordToGraph = new int[3] { 0, 1, 2 };
        public int iter, iteracion;
        public ArrayList lists = new ArrayList();
        public double[][] X;
        public bool ND;
        public bool rotate = true;
        public bool prof = true;
        public bool blackColorOnBackground = true;
        public bool points = true;
        /// <summary>
        /// Window positions gathered while dragging with the left button; savePointsCaptured writes
        /// and then empties them.
        /// </summary>
        public ArrayList puntos = new ArrayList();
        public SOM net;
        public Camera camera;
        /// <summary>
        /// Set on a left press and after each drag move; while it is null a drag only records the
        /// position and does not rotate.
        /// </summary>
        public Point lastMousePosition;
        public uint listSom;
        public bool training;
        /// <summary>
        /// Number of lists closed by endLista less those removed by delLista; Initlista uses it to
        /// size its request.
        /// </summary>
        public int numListas;
        public int images;
        public bool saveIma;
        public bool video;
        public bool frec;
        public GDITextureFont myFont;
        public ArrayList features;

        private System.ComponentModel.Container components = null;

        public ctrlUserControlMary()
        {
            InitializeComponent();
            camera = new Camera();
            myFont = new GDITextureFont(new Font("Arial", 7.8f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0))));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Name = "GLUserControl";
            this.Size = new System.Drawing.Size(504, 472);
            this.KeyDown += new KeyEventHandler(UserControl_KeyDown);
            this.MouseMove += new MouseEventHandler(UserControl_MouseMove);
            this.MouseDown += new MouseEventHandler(UserControl_MouseDown);
        }

        /// <summary>
        /// Smooth shading, depth testing with LEQUAL so a fragment at equal depth still passes, and
        /// points drawn 2 pixels wide.
        /// </summary>
        protected override void InitGLContext()
        {
            OpenGL.glShadeModel(OpenGL.GL_SMOOTH);
            OpenGL.glClearDepth(1.0);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);
            OpenGL.glHint(OpenGL.GL_PERSPECTIVE_CORRECTION_HINT, OpenGL.GL_NICEST);
            OpenGL.glPointSize(2.0f);
        }

        /// <summary>
        /// Resets the camera, applies it with Look, and repaints.
        /// </summary>
        public void initialsCameraValues()
        {
            camera.initialsValues();
            camera.Look();
            Refresh();
        }

        public override void glDraw()
        {
        }

        /// <summary>
        /// Writes the back buffer to image&lt;iteracion&gt;.jpg in the working directory, e.g.
        /// iteracion 5 gives image5.jpg, and counts the file in images.
        /// </summary>
        public void saveImage()
        {
            int w = this.Width;
            int h = this.Height;
            byte[] dataImag;
            // Three bytes per pixel (RGB). Pack alignment is set to 1 so glReadPixels rows are
            // not padded and any width fits the buffer.
            dataImag = new byte[w * h * 3];

            OpenGL.glReadBuffer(OpenGL.GL_BACK);
            OpenGL.glPixelStorei(OpenGL.GL_PACK_ALIGNMENT, 1);
            GL.glReadPixels(0, 0, w, h, OpenGL.GL_RGB, OpenGL.GL_UNSIGNED_BYTE, dataImag);

            Bitmap bp = new Bitmap(w, h, this.CreateGraphics());
            // glReadPixels rows run bottom to top; copying row y to bitmap row y and then applying
            // Rotate180FlipX, a vertical flip, puts the image upright. Pixel (x, y) starts at byte
            // 3*y*w + 3*x, e.g. w = 504, x = 10, y = 2 gives 3054.
            for (int y = h - 1; y >= 0; y--)
                for (int x = 0; x < w; x++)
                    bp.SetPixel(x, y, Color.FromArgb(dataImag[3 * y * w + 3 * x], dataImag[3 * y * w + 3 * x + 1], dataImag[3 * y * w + 3 * x + 2])); 
            bp.RotateFlip(RotateFlipType.Rotate180FlipX);
            bp.Save("image" + this.iteracion + ".jpg");
            images++;
        }

        /// <summary>
        /// Same capture written to fileName; this variant does not update images.
        /// </summary>
        public void saveImage(string fileName)
        {
            int w = this.Width;
            int h = this.Height;
            byte[] dataImag;
            dataImag = new byte[w * h * 3];

            OpenGL.glReadBuffer(OpenGL.GL_BACK);
            OpenGL.glPixelStorei(OpenGL.GL_PACK_ALIGNMENT, 1);
            GL.glReadPixels(0, 0, w, h, OpenGL.GL_RGB, OpenGL.GL_UNSIGNED_BYTE, dataImag);

            Bitmap bp = new Bitmap(w, h, this.CreateGraphics());
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                    bp.SetPixel(x, y, Color.FromArgb(dataImag[3 * y * w + 3 * x], dataImag[3 * y * w + 3 * x + 1], dataImag[3 * y * w + 3 * x + 2]));
            bp.RotateFlip(RotateFlipType.Rotate180FlipX);
            bp.Save(fileName);
        }

        /// <summary>
        /// Reserves numListas + 1 consecutive list names and starts compiling the first one, so
        /// drawing calls made before endLista go into the list instead of to the screen.
        /// </summary>
        public uint Initlista()
        {
            uint graList = OpenGL.glGenLists((numListas + 1));
            OpenGL.glNewList(graList, OpenGL.GL_COMPILE);
            return graList;
        }

        /// <summary>
        /// Must follow Initlista with the same name: closes the open list and records it in lists.
        /// </summary>
        public void endLista(uint graList)
        {
            OpenGL.glEndList();
            lists.Add(graList);
            numListas++;
        }

        /// <summary>
        /// lists.Remove compares by value, so the uint handle finds the boxed entry that endLista
        /// added.
        /// </summary>
        public void delLista(uint list_)
        {
            OpenGL.glDeleteLists(list_, 1);
            lists.Remove(list_);
            numListas--;
        }

        private void translate(float x, float y, float z)
        {
            OpenGL.glTranslatef(0.0f, 0.0f, (-6.0f));//atras
        }

        private void changeScale(float x, float y, float z)
        {
            OpenGL.glScalef(x, y, z);
        }

        /// <summary>
        /// X axis in green and Y axis in red, each from -size to size.
        /// </summary>
        public void drawEjes(float size)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
                OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
                OpenGL.glVertex3f(-size, 0.0f, 0.0f);
                OpenGL.glVertex3f(size, 0.0f, 0.0f);
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
                OpenGL.glVertex3f(0.0f, -size, 0.0f);
                OpenGL.glVertex3f(0.0f, size, 0.0f);
            OpenGL.glEnd();
        }

        /// <summary>
        /// Like drawEjes with a blue Z axis added.
        /// </summary>
        public void drawEjes3(float size)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
            OpenGL.glVertex3f(-size, 0.0f, 0.0f);
            OpenGL.glVertex3f(size, 0.0f, 0.0f);
            OpenGL.glColor3f(1.0f, 0.0f, 0.0f); 
            OpenGL.glVertex3f(0.0f, -size, 0.0f);
            OpenGL.glVertex3f(0.0f, size, 0.0f);
            OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            OpenGL.glVertex3f(0.0f, 0.0f, -size);
            OpenGL.glVertex3f(0.0f, 0.0f, size);
            OpenGL.glEnd();
        }

        public void drawPoint(CVector v)
        {
            // Green on a black background and blue otherwise, so the point stays visible.
            if (this.blackColorOnBackground)
            {
                OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
                OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
            }
            else
            {
                OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
                OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
            }   
        }

        public void drawPoint(CVector v, System.Drawing.Color color)
        {
            OpenGL.glColor3ub(color.R,color.G,color.B);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }

        public void drawTriangle(CVector v1, CVector v2, CVector v3)
        {
            OpenGL.glBegin(OpenGL.GL_TRIANGLES);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glVertex3f(v3.x, v3.y, v3.z);
            OpenGL.glEnd();
        }

        /// <summary>
        /// The sphere of radius 0.1 takes whatever colour was set before the call, which
        /// drawRPoint, drawBPoint and the other sphere helpers rely on.
        /// </summary>
        public void drawSphere(CVector v)
        {
            OpenGL.glPushMatrix();
           
            OpenGL.glTranslatef(v.x, v.y, v.z);
            GLU.gluSphere(pObj, 0.1, 20, 20);
            OpenGL.glTranslatef(-v.x, -v.y, -v.z);
            
            OpenGL.glPopMatrix();
        }

        public void drawGPoint(CVector v)
        {
            OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }

        public void drawPoint(CVector v, float R, float G, float B)
        {
            OpenGL.glColor3f(R, G, B);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }

        public void drawSphere(CVector v, float R, float G, float B)
        {
            OpenGL.glColor3f(R, G, B);
            drawSphere(v);
        }

        public void drawRPoint(CVector v)
        {
            OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            drawSphere(v);
        }

        public void drawBPoint(CVector v)
        {
            OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            drawSphere(v);
        }

        /// <summary>
        /// sumColor 0 gives pure red; otherwise green rises with sumColor, e.g. 0.5 gives (1, 0.5,
        /// 0).
        /// </summary>
        public void drawAPoint(CVector v, float sumColor)
        {
            if (sumColor == 0)
            {
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            }
            else
            {
                OpenGL.glColor3f(1.0f, 0.0f + sumColor, 0.0f);
            }
            drawSphere(v);
        }

        /// <summary>
        /// sumColor 0 gives blue; otherwise the colour blends from red to green, e.g. 0.25 gives
        /// (0.75, 0.25, 0).
        /// </summary>
        public void drawGPoint(CVector v, float sumColor)
        {
            if (sumColor == 0)
            {
                OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            }
            else
            {
                OpenGL.glColor3f(1.0f - sumColor, 0.0f + sumColor, 0.0f);
            }
            drawSphere(v);
        }

        public void drawLine(CVector v1, CVector v2)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            // White on the black background, black otherwise; glColor is one of the calls OpenGL
            // allows between glBegin and glEnd.
            if (this.blackColorOnBackground)
            {
                OpenGL.glColor3f(1.0f, 1.0f, 1.0f);
            }
            else
            {
                OpenGL.glColor3f(0.0f, 0.0f, 0.0f);
            }
            
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }

        public void drawLine(CVector v1, CVector v2, System.Drawing.Color color)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            OpenGL.glColor3ub(color.R, color.G, color.B);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }

        /// <summary>
        /// Each end gets its own colour, so with the smooth shading set in InitGLContext the line
        /// fades from color1 to color2.
        /// </summary>
        public void drawLine(CVector v1, CVector v2, System.Drawing.Color color1, System.Drawing.Color color2)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            OpenGL.glColor3ub(color1.R, color1.G, color1.B);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glColor3ub(color2.R, color2.G, color2.B);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }

        public void drawBlackPoint(CVector v)
        {
            OpenGL.glColor3f(0.0f, 0.0f, 0.0f);
            drawSphere(v);
        }

        /// <summary>
        /// Height encodes the value: z = sumColor * 4, e.g. 0.5 is drawn at z = 2; colours follow
        /// drawGPoint except that 0 gives red.
        /// </summary>
        public void drawGPointZ(CVector v, float sumColor)
        {
            if(sumColor==0)
            {
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            }
            else
            {
                OpenGL.glColor3f(1.0f - sumColor, 0.0f + sumColor, 0.0f);
            }
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, ((float)sumColor)*(4));
            OpenGL.glEnd();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // Size changes are routed through reshape, which calls the base handler itself before
            // rebuilding the projection.
            reshape(e);
        }

        /// <summary>
        /// 45 degree field of view at the control's width/height ratio, e.g. 504 by 472 gives about
        /// 1.07, near plane 0.1 and far plane 100; the modelview matrix is left as identity.
        /// </summary>
        public void reshape(EventArgs e)
        {
            base.OnSizeChanged(e);
            Size size = base.Size;
            double ratio = (double)size.Width / (double)size.Height;
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            OpenGL.glLoadIdentity();
            GLU.gluPerspective(45.0f, ratio, 0.1f, 100f);
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            OpenGL.glLoadIdentity();
        }

        /// <summary>
        /// Only a left-button drag rotates: the pixel change since the last event divided by 1000
        /// becomes the angle, e.g. a 50 pixel move gives 0.05. The vertical change rotates about X
        /// by its negation and about Z by itself, the horizontal change about Y.
        /// </summary>
        public void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            Point currentMousePosition = new Point(e.X, e.Y,0.0f);
            
            if (e.Button.Equals(MouseButtons.Left))
            {
                float angleYZ = 0.0f;
                float angleZ = 0.0f;
                // Every drag position is kept for savePointsCaptured.
                puntos.Add(currentMousePosition);
                if (lastMousePosition != null)
                {
                    angleYZ = (float)(lastMousePosition.x - currentMousePosition.x) / 1000;
                    angleZ = (float)(lastMousePosition.y - currentMousePosition.y) / 1000;
                    camera.RotatePosition(-angleZ, 1, 0, 0);
                    camera.RotatePosition(angleYZ, 0, 1, 0);
                    camera.RotatePosition(angleZ, 0, 0, 1);
                }
                lastMousePosition = currentMousePosition;
            }
            Refresh();
        }

        public void UserControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The strafe direction is rebuilt from the current view, position and up vectors
            // before any move, so sideways keys act relative to where the camera looks now.
            camera.m_vStrafe = CVector.Normalize(CVector.Cross((camera.m_vView - camera.m_vPosition), camera.m_vUpVector));
            // Each press moves or strafes 0.2 units; X, Y and Z rotate by 0.02 about that axis.
            float speed = 0.2f;
            if (e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.W))
            {
                camera.MoveCamera(speed);
            }
            if (e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.S))
            {
                camera.MoveCamera(-speed);
            }
            if (e.KeyCode.Equals(Keys.Left) || e.KeyCode.Equals(Keys.A))
            {
                camera.StrafeCamera(speed);
            }
            if (e.KeyCode.Equals(Keys.Right) || e.KeyCode.Equals(Keys.D))
            {
                camera.StrafeCamera(-speed);
            }
            if (e.KeyCode.Equals(Keys.X))
            {
                camera.RotatePosition(0.02f, 1, 0, 0);
            }
            if (e.KeyCode.Equals(Keys.Y))
            {
                camera.RotatePosition(0.02f, 0, 1, 0);
            }
            if (e.KeyCode.Equals(Keys.Z))
            {
                // Errors from the Z rotation are shown in a message box instead of being passed
                // on.
                try
                {
                    camera.RotatePosition(0.02f, 0, 0, 1);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message+" \n "+exception.StackTrace);
                }
                
            }
            Refresh();
        }

        public void UserControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Picking runs on every button press, but its result is not used here; a left press
            // records the start point for drag rotation.
            RetrieveObjectID(e.X, e.Y);
            if (e.Button.Equals(MouseButtons.Left))
            {
                lastMousePosition = new Point(e.X, e.Y,0.0f);
            }

        } 
        
        /// <summary>
        /// Draws the scene through glDraw in selection mode, limited by gluPickMatrix to a 2 by 2
        /// pixel area at the cursor. It returns the name of the hit with the smallest minimum
        /// depth, or 0 when nothing is hit.
        /// </summary>
        public int RetrieveObjectID(int x, int y)
        {
            int numberOfHits = 0;
	        int[] viewport = new int[4];
            uint [] selectBuf = new uint[32];
            GL.glSelectBuffer(32, selectBuf);
	        
            GL.glGetIntegerv(OpenGL.GL_VIEWPORT, viewport);
	        OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
	        
            OpenGL.glPushMatrix();
            OpenGL.glRenderMode(OpenGL.GL_SELECT);
	        OpenGL.glLoadIdentity();
	        
            // Window y grows downward and GL y upward, so y is flipped: with a viewport height of
            // 472, y = 10 becomes 462.
            GL.gluPickMatrix(x, viewport[3] - y, 2, 2, viewport);
            // The far plane here is 100, matching reshape, so picking hits only objects that
            // are drawn.
            GLU.gluPerspective(45.0f, (float)this.Width / (float) this.Height, 0.1f, 100.0f);
            
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);

            glDraw();
	
	        // Switching back to render mode returns the hit count and leaves the hit records in
	        // selectBuf.
	        numberOfHits = OpenGL.glRenderMode(OpenGL.GL_RENDER);
	        OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
	        OpenGL.glPopMatrix();
	        OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            
	        if (numberOfHits > 0) 
	        {
                // Records are read four entries apiece (name count, min depth, max depth, name),
                // which fits hits carrying one name; 32 entries hold 8 such records.
                uint min = selectBuf[1];
                int idOG = (int)selectBuf[3];
                for (int i = 1; i < numberOfHits; i++)
                {
                    if (selectBuf[i * 4 + 1] < min)
                    {
                        min = selectBuf[i * 4 + 1];
                        idOG = (int)selectBuf[i * 4 + 3];
                    }
                }
		        return idOG;
	        }
            return 0;
        }

        /// <summary>
        /// Draws the neuron's name at (x, y), scaled to 0.08, with the texture font.
        /// </summary>
        private void drawLabel(Neuron n, float x, float y)
        {
            OpenGL.glTranslated((double)x, (double)y, 0);
            OpenGL.glScaled(0.08, 0.08, 0.08);
            myFont.DrawString(n.name);
            OpenGL.glTranslated((double)-x, (double)-y, 0);
            OpenGL.glScaled(1, 1, 1);
        }
        
        /// <summary>
        /// Writes the collected drag positions to filename, then empties the list so the next
        /// capture starts fresh.
        /// </summary>
        public void savePointsCaptured(string filename)
        {
            ReadSavePoints readSavePoints = new ReadSavePoints();
            readSavePoints.savePoints(filename, puntos);
            puntos.Clear();
        }
    }
}
