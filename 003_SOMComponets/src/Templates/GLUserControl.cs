/*
 * An OpenGL control built on CsGL and Windows Forms that draws the neuron grid held in net,
 * together with markers for data points. Each drawPlane*, drawMap and drawFlatMap call emits one
 * quad spanning neurons (i,j) to (i+1,j+1). The quad is coloured, and raised when prof is set, by
 * a per-neuron statistic; the point, sphere, line and label helpers draw markers with the shared
 * GLU quadric and font. calculateProm, calculateWeightedProm, findMaxFrec and calculateFrec write
 * promUM, voronoiVectors, minUM, maxUM and maxFrec into net. Several plane methods divide by those
 * values, so the statistics must be computed before the planes are drawn. Mouse drags and keys
 * move the camera and repaint, a mouse press runs OpenGL selection through glDraw, and the frame
 * buffer can be read back into bitmap files.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CsGL.OpenGL;
using SOMComponets.Util;
using SOMComponets.NET;

namespace SOMComponets.Templates 
{
	/// <summary>
	/// Rendering options are public fields that the draw methods read at call time, so changing a
	/// flag such as colores or drawGraph takes effect on the next repaint without any other call.
	/// </summary>
	public class GLUserControl : CsGL.OpenGL.OpenGLControl
	{

        #region Variables

        public int iter;
		/// <summary>
		/// Appended to the file name by the parameterless saveImage, so a value of 12 produces
		/// image12.jpg.
		/// </summary>
		public int iteracion;

        /// <summary>
        /// calculateFrec walks every row of this jagged array and passes each row to net.getWinner;
        /// its Length sets how many entries are added to the neurons' lists.
        /// </summary>
        public double[][] X;
        public string[] X_names;

        public bool ND;
        /// <summary>
        /// Reads and writes blackColorOnBackground directly, so both names always hold the same
        /// value.
        /// </summary>
        public bool B_W
        {
            get { return blackColorOnBackground; }
            set { blackColorOnBackground = value; }
        }

        /// <summary>
        /// Every drawing and statistics method dereferences this without a null check, so it must
        /// be assigned before any of them run.
        /// </summary>
        public Net net;
        /// <summary>
        /// Created in the constructor and changed in place by the mouse and keyboard handlers and
        /// by initialsCameraValues.
        /// </summary>
        public SOMComponets.Util.Camera camera;

        /// <summary>
        /// Null until the first left-button press; MouseMove only rotates once it holds a previous
        /// position to subtract from.
        /// </summary>
        public SOMComponets.Util.Point lastMousePosition;

        public uint listSom;

        public bool training;
        public bool rotate;

        public bool points = true;
        
        public int datoPresentado;

        public static int numListas = 0;

        /// <summary>
        /// Picks the default palette: when true, plain spheres are green and drawLine is white;
        /// when false, spheres are blue and lines are black, so markers contrast with the
        /// background.
        /// </summary>
        public bool blackColorOnBackground = true;

        public int images;

        public bool saveIma;

        public bool video;

        public bool frec;

        /// <summary>
        /// Created once in the constructor and shared by drawString and drawLabel.
        /// </summary>
        public GDITextureFont myFont;

        public bool drawLabels;

        /// <summary>
        /// When non-null, calculateFrec stores features[g] in the winner's list instead of the row
        /// index g, so it needs at least as many entries as X has rows.
        /// </summary>
        public ArrayList features;

        /// <summary>
        /// Static, so it is shared by every instance of the control; when false, every quad corner
        /// is drawn at z = 0, giving a flat map.
        /// </summary>
        public static bool prof = false;

        /// <summary>
        /// When true, drawPoint colours each sphere by its position instead of using the fixed
        /// palette.
        /// </summary>
        public bool colores;

        /// <summary>
        /// One quadric object shared by every sphere drawn by this control; it is created when the
        /// field is initialised, before the constructor body runs.
        /// </summary>
        private GLUquadric pObj = GLU.gluNewQuadric();

        /// <summary>
        /// Width of the coordinate range mapped to colour by (c + scale/2) / scale; with 8.5, a
        /// coordinate of -4.25 gives 0, 0 gives 0.5, and 4.25 gives 1.
        /// </summary>
        public double scale = 8.5;
        public double[] autoCenterScale;

        /// <summary>
        /// Receives every mouse position seen during a left-button drag; savePointsCaptured writes
        /// the list out and then empties it.
        /// </summary>
        public ArrayList puntos = new ArrayList();

        /// <summary>
        /// When set, drawMap and drawFlatMap mark each cell with a blue sphere and draw lines to
        /// neighbouring cells whose entry in M is non-zero.
        /// </summary>
        public bool drawGraph;

        public int[] coordToGraph = new int[] { 0, 1, 2 };

        /// <summary>
        /// Ids of display lists closed by endLista; delLista removes them again.
        /// </summary>
        public ArrayList lists = new ArrayList();

        public static bool swapBuffer = true;

        public static bool drawMappedLables = false;

        /// <summary>
        /// Designer container; it stays null unless something assigns it, which is why Dispose
        /// checks it.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        public GLUserControl()
        {
            InitializeComponent();
            camera = new Camera();
            // The label font is created once here, so every label drawn by drawString and
            // drawLabel uses this face and size.
            myFont = new GDITextureFont(new Font("Arial", 7.8f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(1))));
        }				
		
		/// <summary>
		/// Standard dispose pattern: the component container is released only on an explicit
		/// dispose, while the base control is released on both paths.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Sets the initial size and wires the mouse and keyboard handlers that drive the camera
        /// and picking.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // GLUserControl
            //
            this.Name = "GLUserControl";
            this.Size = new System.Drawing.Size(479, 444);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseMove);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_KeyDown);
            this.ResumeLayout(false);

        }
		
		/// <summary>
		/// Sets up depth testing, smooth shading and a single light. Because GL_COLOR_MATERIAL is
		/// enabled, the glColor calls in the draw methods set the lit material colour.
		/// </summary>
		protected override void InitGLContext()
		{
			OpenGL.glShadeModel(GL.GL_SMOOTH);
			OpenGL.glClearDepth(1.0);
			OpenGL.glEnable(GL.GL_DEPTH_TEST);
			// GL_LEQUAL lets a fragment at the same depth as an existing one pass, so geometry
			// drawn later at equal depth still shows.
			OpenGL.glDepthFunc(GL.GL_LEQUAL);
			OpenGL.glHint(GL.GL_PERSPECTIVE_CORRECTION_HINT, GL.GL_NICEST);
			// Size of every GL_POINTS vertex drawn by the point helpers that do not use spheres.
			OpenGL.glPointSize(2.0f);

            float[] LightAmbient = {0.2f, 0.2f, 0.2f, 1.0f}; // Definición de luz componenete Ambiente de OpenGL.... en fin!!! :)
			float[] LightDiffuse = {0.8f, 0.8f, 0.8f, 1.0f}; // Definición de luz componenete Difusa de OpenGL.... en fin!!! :)
            // A fourth component of 1.0 makes this a positional light at that point rather than a
            // directional one.
            float[] LightPosition = { 0.95f, 0.95f, 0.95f, 1.0f }; // Localización de luz de OpenGL.... en fin!!! :)
   
			GL.glLightfv( GL.GL_LIGHT0, GL.GL_AMBIENT, LightAmbient );
			GL.glLightfv( GL.GL_LIGHT0, GL.GL_DIFFUSE, LightDiffuse );
			GL.glLightfv( GL.GL_LIGHT0, GL.GL_POSITION, LightPosition );		

			// Shininess is set for front faces only.
			OpenGL.glMaterialf( GL.GL_FRONT, GL.GL_SHININESS, 100.0f );

			OpenGL.glEnable( GL.GL_LIGHTING );

			OpenGL.glEnable( GL.GL_LIGHT0 );			
            OpenGL.glEnable(GL.GL_COLOR_MATERIAL);	
		}

        /// <summary>
        /// Resets the camera, applies its view, and requests a repaint so the reset is visible at
        /// once.
        /// </summary>
        public void initialsCameraValues()
        {
            camera.initialsValues();

            camera.Look();

            this.Refresh();
        }

        #region Métodos de Dibujo

        /// <summary>
        /// Draws nothing in this class. RetrieveObjectID calls it while in selection mode, so
        /// whatever glDraw draws determines what a mouse press can hit.
        /// </summary>
        public override void glDraw()
		{
		}

        /// <summary>
        /// Reads the front buffer as tightly packed RGB bytes and copies them pixel by pixel into a
        /// bitmap. The bitmap is then flipped vertically and saved as image&lt;iteracion&gt;.jpg,
        /// and the images counter increases by one.
        /// </summary>
        public void saveImage()
        {
           byte[] pixels = new byte[Width*Height*3];
           OpenGL.glReadBuffer(GL.GL_FRONT);
           // Pack alignment 1 keeps rows at exactly Width*3 bytes, matching the buffer size; at
           // width 479, a row is 1437 bytes, which is not a multiple of the default alignment of
           // 4.
           OpenGL.glPixelStorei(GL.GL_PACK_ALIGNMENT, 1);
           GL.glReadPixels(0,0,Width,Height,GL.GL_RGB, GL.GL_UNSIGNED_BYTE, pixels);
           Bitmap bitmap = new Bitmap(Width, Height,this.CreateGraphics());
           
           // Rows are visited from the last to the first, but every pixel is written exactly once,
           // so the order does not change the result.
           for(int y=Height - 1; y>=0; y--)
               for(int x=0; x<Width; x++)
                   bitmap.SetPixel( x,y, Color.FromArgb(pixels[3*y*Width+3*x],pixels[3*y*Width+3*x+1],pixels[3*y*Width+3*x+2]));
           // OpenGL returns rows bottom-up; Rotate180FlipX is a vertical flip, which puts the top
           // screen row at the top of the image.
           bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
           bitmap.Save("image"+iteracion+".jpg");
           images++;
		}

        /// <summary>
        /// Same read-back and vertical flip as the parameterless version, but saved under the given
        /// name and without touching the images counter.
        /// </summary>
        public void saveImage(string fileName)
        {
            byte[] pixels = new byte[Width * Height * 3];
            OpenGL.glReadBuffer(GL.GL_FRONT);
            OpenGL.glPixelStorei(GL.GL_PACK_ALIGNMENT, 1);
            GL.glReadPixels(0, 0, Width, Height, GL.GL_RGB, GL.GL_UNSIGNED_BYTE, pixels);
            Bitmap bitmap = new Bitmap(Width, Height, this.CreateGraphics());

            for (int y = 0; y < Height; y++)
                for (int x = 0; x < Width; x++)
                    bitmap.SetPixel(x, y, Color.FromArgb(pixels[3 * y * Width + 3 * x], pixels[3 * y * Width + 3 * x + 1], pixels[3 * y * Width + 3 * x + 2]));
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            bitmap.Save(fileName);
        }

        /// <summary>
        /// Writes the given bitmap in BMP format whatever extension fileName carries; nothing is
        /// read from the GL buffers.
        /// </summary>
        public void saveImageNet(string fileName, Bitmap imag)
        {
            imag.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
        }

        /// <summary>
        /// Delegates to the control's OpenGL context to produce the bitmap.
        /// </summary>
        public Bitmap getImage()
        {
            return Context.ToImage();
        }

        /// <summary>
        /// Allocates one display list id and opens it in compile mode, so GL calls are recorded
        /// rather than executed until endLista is called with the returned id.
        /// </summary>
        public uint Initlista()
        {
           uint graList  = 0;
            graList = OpenGL.glGenLists(1);
            OpenGL.glNewList(graList, GL.GL_COMPILE);
            return graList;
        }

        /// <summary>
        /// Closes the list opened by Initlista and registers its id in lists so delLista can find
        /// it later.
        /// </summary>
        public void endLista(uint graList)
        {
            OpenGL.glEndList();
            lists.Add(graList);
        }

        /// <summary>
        /// Frees the GL list and drops its id from lists; Remove compares the boxed uint by value
        /// and does nothing if the id is absent.
        /// </summary>
        public void delLista(uint list_)
        {
            OpenGL.glDeleteLists(list_, 1);
            lists.Remove(list_);
        }

        /// <summary>
        /// Applies a fixed translation of -6 along z to the current matrix; the x, y and z
        /// arguments are not read.
        /// </summary>
        private void translate(float x, float y, float z)
        {
            OpenGL.glTranslatef(0, 0, -6f);
        }

        /// <summary>
        /// Multiplies the current matrix by a scale, so it accumulates with any earlier transforms.
        /// </summary>
        private void changeScale(float x, float y, float z)
        {
            OpenGL.glScalef(x, y, z);
        }

        /// <summary>
        /// Draws two lines: a green horizontal one at y = 1 - size and a red vertical one at x =
        /// -size. With size 5, they run from (-5,-4) to (5,-4) and from (-5,-5) to (-5,5).
        /// </summary>
        public void drawEjes(float size)
        {
           OpenGL.glBegin(GL.GL_LINES);
           OpenGL.glColor3f(0, 1, 0);
			 OpenGL.glVertex3f(-size, -size+1, 0);
			 OpenGL.glVertex3f(size, -size+1, 0);

			OpenGL.glColor3f(1, 0, 0);
           OpenGL.glVertex3f(-size, -size, 0);
			 OpenGL.glVertex3f(-size,size, 0);
           OpenGL.glEnd();
        }

        
        /// <summary>
        /// Draws three lines through the origin, each 2*size long: green along x, red along y and
        /// blue along z.
        /// </summary>
        public void drawEjes3(float size)
        {
            
            OpenGL.glBegin(GL.GL_LINES);
            OpenGL.glColor3f(0, 1, 0);
            OpenGL.glVertex3f(-size, 0, 0);
            OpenGL.glVertex3f(size, 0, 0);

            OpenGL.glColor3f(1, 0, 0);
            OpenGL.glVertex3f(0, -size, 0);
            OpenGL.glVertex3f(0, size, 0);

            OpenGL.glColor3f(0, 0, 1);
            OpenGL.glVertex3f(0, 0,-size);
            OpenGL.glVertex3f(0, 0, size);
            OpenGL.glEnd();
            
        }

        /// <summary>
        /// Draws a small sphere. With colores set, the position maps to RGB through scale; for
        /// example, with scale 8.5, (4.25, 0, -4.25) gives (1, 0.5, 0). Otherwise the colour
        /// follows the background palette.
        /// </summary>
        public void drawPoint(CVector v)
        {
                if (colores)
                {
                    double R, G, B;
                    R = (v.x + scale / 2) / scale;
                    G = (v.y + scale / 2) / scale;
                    B = (v.z + scale / 2) / scale;

                    OpenGL.glColor3d(R, G, B);

                    drawSphere(v);

                }
                else
                {
                    if (blackColorOnBackground)
                    {
                        OpenGL.glColor3f(0, 1, 0);
                        drawSphere(v);
                    }
                    else
                    {
                        OpenGL.glColor3f(0, 0, 1);
                        drawSphere(v);
                    }


                }
        }

        /// <summary>
        /// Draws a single GL point using the colour's byte components; its size comes from the
        /// glPointSize set in InitGLContext.
        /// </summary>
        public void drawPoint(CVector v, Color color)
        {
                OpenGL.glColor3ub(color.R, color.G, color.B);
                OpenGL.glBegin(GL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
        }

        /// <summary>
        /// Sets no colour, so the triangle takes whatever colour was set last.
        /// </summary>
        public void drawTriangle(CVector v1, CVector v2, CVector v3)
        {
                OpenGL.glBegin(GL.GL_TRIANGLES);
                OpenGL.glVertex3f(v1.x, v1.y, v1.z);
                OpenGL.glVertex3f(v2.x, v2.y, v2.z);
                OpenGL.glVertex3f(v3.x, v3.y, v3.z);
                OpenGL.glEnd();
        }

        /// <summary>
        /// Push and pop around the translation leave the caller's matrix as it was; the sphere has
        /// radius 0.05 with 8 slices and 10 stacks.
        /// </summary>
        public void drawSphere(CVector v)
        {
                OpenGL.glPushMatrix();


                OpenGL.glTranslatef(v.x, v.y, v.z);
                GLU.gluSphere(pObj, 0.05f, 8, 10);
                OpenGL.glTranslatef(-v.x, -v.y, -v.z);

                OpenGL.glPopMatrix();
        }

        /// <summary>
        /// Fixed green GL point, not a sphere.
        /// </summary>
        public void drawGPoint(CVector v)
        {
            OpenGL.glColor3f(0, 1, 0);
            OpenGL.glBegin(GL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }

        public void drawPoint(CVector v, float R, float G, float B)
        {
                OpenGL.glColor3f(R, G, B);
                OpenGL.glBegin(GL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
        }

        /// <summary>
        /// Sets the colour and then defers to the default-radius sphere.
        /// </summary>
        public void drawSphere(CVector v, float R, float G, float B)
        {
            OpenGL.glColor3f(R, G, B);
            this.drawSphere(v);    
        }


        /// <summary>
        /// Red sphere of the default radius.
        /// </summary>
        public void drawRPoint(CVector v)
        {
            OpenGL.glColor3f(1, 0, 0);
            this.drawSphere(v);
        }

        public void drawRPoint(CVector v, double radio)
        {
            OpenGL.glColor3f(1, 0, 0);
            this.drawSphere(v,radio);
        }

        /// <summary>
        /// Blue sphere of the default radius.
        /// </summary>
        public void drawBPoint(CVector v)
        {
            OpenGL.glColor3f(0, 0, 1);
            this.drawSphere(v);
        }

        /// <summary>
        /// drawMap and drawFlatMap use this with radius 0.3 to mark cells when drawGraph is set.
        /// </summary>
        public void drawBPoint(CVector v,double radius)
        {
            OpenGL.glColor3f(0, 0, 1);

            this.drawSphere(v, radius);

        }
        /// <summary>
        /// Like drawSphere(v) but with the radius chosen by the caller.
        /// </summary>
        public void drawSphere(CVector v, double radius)
        {
            OpenGL.glPushMatrix();
            OpenGL.glTranslatef(v.x, v.y, v.z);
            GLU.gluSphere(pObj, radius, 8, 10);
            OpenGL.glTranslatef(-v.x, -v.y, -v.z);
            OpenGL.glPopMatrix();
        }

        public void drawSphere(CVector v, float R, float G, float B, double radius)
        {
            OpenGL.glColor3f(R, G, B);
            this.drawSphere(v, radius);
        }

        /// <summary>
        /// A sumColor of 0 gives pure red; any other value becomes the green channel, so 0.5 gives
        /// (1, 0.5, 0) and 1 gives yellow.
        /// </summary>
        public void drawAPoint(CVector v, float sumColor)
        {
            if (sumColor == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(1f,0f + sumColor,0f);

            this.drawSphere(v);
        }

        public void drawAPoint(CVector v, float sumColor, double radio)
        {
            if (sumColor == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(1f, 0f + sumColor, 0f);

            this.drawSphere(v, radio);
        }

        /// <summary>
        /// A sumColor of 0 gives blue; any other value blends from red towards green, so 0.25 gives
        /// (0.75, 0.25, 0).
        /// </summary>
        public void drawGPoint(CVector v, float sumColor)
        {
            if (sumColor == 0)
                OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            else
                OpenGL.glColor3f(1f - sumColor, 0f + sumColor, 0f);

            this.drawSphere(v);
        }

        /// <summary>
        /// Line colour contrasts with the background: white when blackColorOnBackground is set,
        /// black otherwise.
        /// </summary>
        public void drawLine(CVector v1, CVector v2)
        {
                OpenGL.glBegin(GL.GL_LINES);
                if (blackColorOnBackground)
                    OpenGL.glColor3f(1, 1, 1);
                else
                    OpenGL.glColor3f(0, 0, 0);
                OpenGL.glVertex3f(v1.x, v1.y, v1.z);
                OpenGL.glVertex3f(v2.x, v2.y, v2.z);
                OpenGL.glEnd();
        }

        public void drawLine(CVector v1, CVector v2, Color color)
        {
                OpenGL.glBegin(GL.GL_LINES);
                OpenGL.glColor3ub(color.R, color.G, color.B);
                OpenGL.glVertex3f(v1.x, v1.y, v1.z);
                OpenGL.glVertex3f(v2.x, v2.y, v2.z);
                OpenGL.glEnd();
        }

        /// <summary>
        /// Because InitGLContext enables smooth shading, the line colour blends from color1 at v1
        /// to color2 at v2.
        /// </summary>
        public void drawLine(CVector v1, CVector v2, Color color1, Color color2)
        {
                OpenGL.glBegin(GL.GL_LINES);
                OpenGL.glColor3ub(color1.R, color1.G, color1.B);
                OpenGL.glVertex3f(v1.x, v1.y, v1.z);
                OpenGL.glColor3ub(color2.R, color2.G, color2.B);
                OpenGL.glVertex3f(v2.x, v2.y, v2.z);
                OpenGL.glEnd();
        }

        public void drawBlackPoint(CVector v)
        {
            OpenGL.glColor3f(0, 0, 0);
            drawSphere(v);
        }


        /// <summary>
        /// Draws one quad whose corners are taken, in order, from neurons (i,j), (i,j+1), (i+1,j+1)
        /// and (i+1,j), so i+1 and j+1 must be valid indices. Corner height is promUM normalised by
        /// the minUM and maxUM that calculateProm stored; as an example, minUM 1, maxUM 3 and
        /// promUM 2 give 0.5. A black sphere is drawn offset half a cell from the first corner.
        /// </summary>
        public void drawPlaneUM(int i, int j)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1]
             */


            float ampl = 15.0f / net.ns;
            double min = net.minUM;
            // If every promUM is equal, dif is 0 and each height becomes NaN.
            double dif = net.maxUM - net.minUM;

            // x is ia*ampl - 7.5, where ampl = 15 / net.ns; with ns = 10, ampl is 1.5, so an ia of
            // 0 maps to -7.5 and an ia of 10 maps to 7.5.
            float x = net.neurons[i][j].ia * ampl - 7.5f;
            float y = net.neurons[i][j].ja * ampl - 7.5f;


            CVector v = new CVector(x, y, (float)((net.neurons[i][j].promUM - min) / dif));
            float zt = v.z;

            CVector vm = new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z);
            this.drawBlackPoint(vm);

            OpenGL.glBegin(GL.GL_QUADS);


            // A height of exactly 0 is drawn red; any other value sets the green channel to zt, so
            // corners shade from red towards yellow as the value grows.
            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(1f, 0f + zt, 0f);

            // With prof set, the normalised height is doubled, so corners rise between 0 and 2.
            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i][j + 1].ja * ampl - 7.5f;
            

            v = new CVector(x, y, (float)((net.neurons[i][j + 1].promUM - min) / dif));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(1f, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j + 1].ja * ampl - 7.5f;
            v = new CVector(x, y, (float)((net.neurons[i + 1][j + 1].promUM - min) / dif));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(1f, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j].ja * ampl - 7.5f;
            v = new CVector(x, y, (float)((net.neurons[i + 1][j].promUM - min) / dif));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(1f, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            OpenGL.glEnd();

        }



        /// <summary>
        /// Draws the same four-corner quad as drawPlaneUM, but each height is qError divided by
        /// net.maxQE with no minimum subtracted; for example, qError 2 with maxQE 8 gives 0.25.
        /// </summary>
        public void drawPlaneQE(int i, int j)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1] 
             */


            float ampl = 15.0f / net.ns;
            double max = net.maxQE;

            float x = net.neurons[i][j].ia * ampl - 7.5f;
            float y = net.neurons[i][j].ja * ampl - 7.5f;

            CVector v = new CVector(x, y, (float)((net.neurons[i][j].qError ) / max));
            float zt = v.z;

            CVector vm = new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z);
            this.drawBlackPoint(vm);

            OpenGL.glBegin(GL.GL_QUADS);

            // A height of 0 is drawn red; otherwise the corner is green with brightness zt, so a
            // larger qError gives a brighter green.
            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i][j + 1].ja * ampl - 7.5f;

            v = new CVector(x, y, (float)((net.neurons[i][j + 1].qError) / max));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j + 1].ja * ampl - 7.5f;

            v = new CVector(x, y, (float)((net.neurons[i + 1][j + 1].qError) / max));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j].ja * ampl - 7.5f;

            v = new CVector(x, y, (float)((net.neurons[i + 1][j].qError) / max));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            OpenGL.glEnd();

        }

        /// <summary>
        /// Draws a quad whose heights come from promUM, as in drawPlaneUM. Each corner's colour
        /// maps the x, y and z of a vector built from that neuron's w through (c + scale/2) /
        /// scale.
        /// </summary>
        public void drawPlaneColors(int i, int j)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1]
             */

            float ampl = 15.0f / net.ns;
            double min = net.minUM;
            double dif = net.maxUM - net.minUM;

            float x = net.neurons[i][j].ia * ampl - 7.5f;
            float y = net.neurons[i][j].ja * ampl - 7.5f;


            CVector v = new CVector(x, y, (float)((net.neurons[i][j].promUM - min) / dif));

            CVector vm = new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z);
            this.drawBlackPoint(vm);

            OpenGL.glBegin(GL.GL_QUADS);

            // P takes its x, y and z from the neuron's w, and those three components become red,
            // green and blue.
            CVector P = new CVector(net.neurons[i][j].w);
            double R, G, B;
            R = (P.x + scale / 2) / scale;
            G = (P.y + scale / 2) / scale;
            B = (P.z + scale / 2) / scale;

            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //---------------------------------------
            x = net.neurons[i][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i][j + 1].ja * ampl - 7.5f;

            v = new CVector(x, y, (float)((net.neurons[i][j + 1].promUM - min) / dif));

            P = new CVector(net.neurons[i][j + 1].w);
            R = (P.x + scale / 2) / scale;
            G = (P.y + scale / 2) / scale;
            B = (P.z + scale / 2) / scale;

            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            //--------------------------------------
            x = net.neurons[i + 1][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j + 1].ja * ampl - 7.5f;

            v = new CVector(x, y, (float)((net.neurons[i + 1][j + 1].promUM - min) / dif));

            P = new CVector(net.neurons[i + 1][j + 1].w);
            R = (P.x + scale / 2) / scale;
            G = (P.y + scale / 2) / scale;
            B = (P.z + scale / 2) / scale;


            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            //--------------------------------------
            x = net.neurons[i + 1][j].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j].ja * ampl - 7.5f;

            v = new CVector(x, y, (float)((net.neurons[i + 1][j].promUM - min) / dif));

            P = new CVector(net.neurons[i + 1][j].w);
            R = (P.x + scale / 2) / scale;
            G = (P.y + scale / 2) / scale;
            B = (P.z + scale / 2) / scale;


            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------

            OpenGL.glEnd();

        }

        /// <summary>
        /// The scale parameter hides the scale field, so the text is sized by the caller's value.
        /// Push and pop keep the translation and scaling local to the string.
        /// </summary>
        public void drawString(CVector v, string s, double scale)
        {
            OpenGL.glColor3d(185 , 79, 167);

            OpenGL.glPushMatrix();
            OpenGL.glTranslated(v.x, v.y, v.z);

            OpenGL.glScaled(scale, scale, scale);

            myFont.DrawString(s);

            OpenGL.glPopMatrix();
        }



        /// <summary>
        /// Draws a quad whose corner heights come from high and whose corner colours come from
        /// mapColors, both indexed like the neurons. With drawGraph set, a blue sphere marks the
        /// cell and a line is drawn to each neighbouring corner whose link in M is non-zero.
        /// </summary>
        public void drawMap(int i, int j, coloresFloat[][] mapColors, float[][] high, double[][] M)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1]
             */

            float ampl = 15.0f / net.ns;
            double min = net.minUM;
            double max = net.maxUM;
            double dif = net.minUM;

            float x = net.neurons[i][j].ia * ampl - 7.5f;
            float y = net.neurons[i][j].ja * ampl - 7.5f;

            // v.z carries high[i][j] so that the vm marker and the graph lines sit at the cell's
            // height, even when prof leaves the quad flat.
            CVector v = new CVector(x, y, high[i][j]);
            CVector vm = new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z);

            ArrayList al = new ArrayList();

            
            if(drawGraph)
            drawBPoint(vm,.3);
            OpenGL.glBegin(GL.GL_QUADS);

                double R = mapColors[i][j].R;
                double G = mapColors[i][j].G;
                double B = mapColors[i][j].B;

                OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //---------------------------------------

            x = net.neurons[i][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i][j + 1].ja * ampl - 7.5f;
            v = new CVector(x, y, high[i][j + 1]);

                R = mapColors[i][j + 1].R;
                G = mapColors[i][j + 1].G;
                B = mapColors[i][j + 1].B;

                OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            if(drawGraph){
                // M is indexed by ia*net.ns + ja for both neurons; with ns = 10, a neuron at ia 2,
                // ja 3 uses index 23, and a non-zero entry queues a line endpoint half a cell
                // inward.
                if(M[net.neurons[i][j+1].ia*net.ns+net.neurons[i][j+1].ja][net.neurons[i][j].ia*net.ns+net.neurons[i][j].ja]!=0)
                    al.Add(new CVector(v.x+ampl/2.0f,v.y+ampl/2.0f,v.z));
            }

            //--------------------------------------
            x = net.neurons[i + 1][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j + 1].ja * ampl - 7.5f;
            v = new CVector(x, y, high[i + 1][j + 1]);

                R = mapColors[i + 1][j + 1].R;
                G = mapColors[i + 1][j + 1].G;
                B = mapColors[i + 1][j + 1].B;


                OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            if(drawGraph){
                if(M[net.neurons[i+1][j+1].ia*net.ns+net.neurons[i+1][j+1].ja][net.neurons[i][j].ia*net.ns+net.neurons[i][j].ja]!=0)

                    al.Add(new CVector(v.x+ampl/2.0f,v.y+ampl/2.0f,v.z));

            }

            //--------------------------------------
            x = net.neurons[i + 1][j].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j].ja * ampl - 7.5f;
            v = new CVector(x, y, high[i + 1][j]);

                R = mapColors[i + 1][j].R;
                G = mapColors[i + 1][j].G;
                B = mapColors[i + 1][j].B;

                OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            if(drawGraph){
                if(M[net.neurons[i+1][j].ia*net.ns+net.neurons[i+1][j].ja][net.neurons[i][j].ia*net.ns+net.neurons[i][j].ja]!=0)

                    al.Add(new CVector(v.x+ampl/2.0f,v.y+ampl/2.0f,v.z));
            }

            // The queued lines are drawn only after glEnd, because drawLine issues its own
            // glBegin, and GL does not allow glBegin to nest.
            OpenGL.glEnd();
            for(int k=0;k<al.Count;k++){
                drawLine(vm,(CVector)al[k]);
            }
        }


        /// <summary>
        /// Same geometry and graph lines as drawMap, but all four corners use the colour of
        /// mapColors[i][j], so each cell is filled with a single colour.
        /// </summary>
        public void drawFlatMap(int i, int j, coloresFloat[][] mapColors, float[][] high, double[][] M)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1]
             */

            float ampl = 15.0f / net.ns;
            double min = net.minUM;
            double max = net.maxUM;
            double dif = net.minUM;

            float x = net.neurons[i][j].ia * ampl - 7.5f;
            float y = net.neurons[i][j].ja * ampl - 7.5f;
            CVector v = new CVector(x, y, high[i][j]);
            CVector vm = new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z);

            ArrayList al = new ArrayList();
            if (drawGraph)
                drawBPoint(vm, .3);
            OpenGL.glBegin(GL.GL_QUADS);

            double R = mapColors[i][j].R;
            double G = mapColors[i][j].G;
            double B = mapColors[i][j].B;

            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //---------------------------------------

            x = net.neurons[i][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i][j + 1].ja * ampl - 7.5f;

            v = new CVector(x, y, high[i][j + 1]);

            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            if (drawGraph)
            {
                if (M[net.neurons[i][j + 1].ia * net.ns + net.neurons[i][j + 1].ja][net.neurons[i][j].ia * net.ns + net.neurons[i][j].ja] != 0)
                    al.Add(new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z));
            }

            //--------------------------------------
            x = net.neurons[i + 1][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j + 1].ja * ampl - 7.5f;
            v = new CVector(x, y, high[i + 1][j + 1]);

            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            if (drawGraph)
            {
                if (M[net.neurons[i + 1][j + 1].ia * net.ns + net.neurons[i + 1][j + 1].ja][net.neurons[i][j].ia * net.ns + net.neurons[i][j].ja] != 0)

                    al.Add(new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z));

            }

            //--------------------------------------
            x = net.neurons[i + 1][j].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j].ja * ampl - 7.5f;
            v = new CVector(x, y, high[i + 1][j]);

            OpenGL.glColor3d(R, G, B);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            if (drawGraph)
            {
                if (M[net.neurons[i + 1][j].ia * net.ns + net.neurons[i + 1][j].ja][net.neurons[i][j].ia * net.ns + net.neurons[i][j].ja] != 0)

                    al.Add(new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z));
            }

            OpenGL.glEnd();
            for (int k = 0; k < al.Count; k++)
            {
                drawLine(vm, (CVector)al[k]);
            }
        }

        /// <summary>
        /// Draws a quad whose corner heights are the size of each neuron's voronoiVectors list
        /// divided by net.maxFrec, so the largest list reaches 1. Unlike the other planes, the
        /// height is not doubled when prof is set.
        /// </summary>
        public void drawPlaneFrec(int i, int j)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1]
             */

            float ampl = 15.0f / net.ns;
            float x = net.neurons[i][j].ia * ampl - 7.5f;
            float y = net.neurons[i][j].ja * ampl - 7.5f;

            // The count is divided as a float, so when maxFrec is 0, an empty list gives NaN
            // rather than raising an exception.
            CVector v = new CVector(x, y, net.neurons[i][j].voronoiVectors.Count / (float)net.maxFrec);
            float zt = v.z;

            OpenGL.glBegin(GL.GL_QUADS);

            // A height of 0 is green; otherwise the colour runs from green towards red, so a list
            // 3 of 12 long gives 0.25 and (0.25, 0.75, 0).
            if (zt == 0)
                OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 1f - zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //---------------------------------------
            x = net.neurons[i][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i][j + 1].ja * ampl - 7.5f;

            v = new CVector(x, y, net.neurons[i][j + 1].voronoiVectors.Count / (float)net.maxFrec);
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 1f - zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j + 1].ja * ampl - 7.5f;
            v = new CVector(x, y, net.neurons[i + 1][j + 1].voronoiVectors.Count / (float)net.maxFrec);
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 1f - zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j].ja * ampl - 7.5f;
            v = new CVector(x, y, net.neurons[i + 1][j].voronoiVectors.Count / (float)net.maxFrec);
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(0.0f, 1.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 1f - zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            OpenGL.glEnd();
        }

        /// <summary>
        /// Draws a quad for weight component compMapType, normalised by net.minComp and
        /// net.maxComp. Every corner takes its height and colour from neurons[i][j].w[k]; only x
        /// and y come from each corner's own neuron, so the quad is level.
        /// </summary>
        public void drawPlaneComp(int i, int j, int compMapType)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1]
             */
            int k = compMapType;
            float ampl = 15.0f / net.ns;
            double min = net.minComp;
            double dif = net.maxComp - net.minComp;

            float x = net.neurons[i][j].ia * ampl - 7.5f;
            float y = net.neurons[i][j].ja * ampl - 7.5f;

            CVector v = new CVector(x, y, (float)((net.neurons[i][j].w[k] - min) / dif));
            float zt = v.z;

            CVector vm = new CVector(v.x + ampl / 2.0f, v.y + ampl / 2.0f, v.z);
            drawBlackPoint(vm);


            OpenGL.glBegin(GL.GL_QUADS);


            // A height of 0 is red; otherwise the colour runs from blue at low values to red at
            // high values through (zt, 0, 1 - zt).
            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 0f, 1f - zt);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i][j + 1].ja * ampl - 7.5f;

            v = new CVector(x, y, (float)((net.neurons[i][j].w[k] - min) / dif));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 0f, 1f - zt);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j + 1].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j + 1].ja * ampl - 7.5f;
            v = new CVector(x, y, (float)((net.neurons[i][j].w[k] - min) / dif));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 0f, 1f - zt);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            x = net.neurons[i + 1][j].ia * ampl - 7.5f;
            y = net.neurons[i + 1][j].ja * ampl - 7.5f;
            v = new CVector(x, y, (float)((net.neurons[i][j].w[k] - min) / dif));
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(0f + zt, 0f, 1f - zt);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, v.z * 2);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);
            //--------------------------------------
            OpenGL.glEnd();

        }

        /// <summary>
        /// Draws a quad from each corner's activacion minus the winner's, divided by the largest
        /// such difference over the grid. The quad is pushed down to -4 times that ratio when prof
        /// is set; for example, a difference of 0.5 against a maximum of 2 gives 0.25, drawn at z =
        /// -1.
        /// </summary>
        public void drawPlaneAc(int i, int j, Neuron win)
        {
            /*
             * net.neurons[i][j] ---- net.neurons[i][j+1]
             *            |                |
             *            |                |
             * net.neurons[i+1][j] --- net.neurons[i+1][j+1]
             */
            float hlt = 4.0f;
            float ampl = 15.0f / net.ns;
            // getMasAlejado scans the whole net.ns by net.ns grid on every call, so drawing all
            // cells repeats that scan once per cell; a result of 0 makes every height NaN or
            // infinite.
            float maxDif = (float)getMasAlejado(win);
            CVector v;

            v = new CVector(net.neurons[i][j].ia * ampl - 7.5f, net.neurons[i][j].ja * ampl - 7.5f, (float)(net.neurons[i][j].activacion - win.activacion) / maxDif);
            float zt = v.z;

            OpenGL.glBegin(GL.GL_QUADS);



            // A height of 0 is blue; any other value runs from red towards green through (1 - zt,
            // zt, 0).
            if (zt == 0)
                OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            else
                OpenGL.glColor3f(1f - zt, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, -v.z * hlt);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            v = new CVector(net.neurons[i][j + 1].ia * ampl - 7.5f, net.neurons[i][j + 1].ja * ampl - 7.5f, (float)(net.neurons[i][j + 1].activacion - win.activacion) / maxDif);
            zt = v.z;

            if (zt == 0)
                OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            else
                OpenGL.glColor3f(1f - zt, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, -v.z * hlt);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            v = new CVector(net.neurons[i + 1][j + 1].ia * ampl - 7.5f, net.neurons[i + 1][j + 1].ja * ampl - 7.5f, (float)(net.neurons[i + 1][j + 1].activacion - win.activacion) / maxDif);
            zt = v.z;

            zt = v.z;
            if (zt == 0)
                OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            else
                OpenGL.glColor3f(1f - zt, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, -v.z * hlt);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);

            v = new CVector(net.neurons[i + 1][j].ia * ampl - 7.5f, net.neurons[i + 1][j].ja * ampl - 7.5f, (float)(net.neurons[i + 1][j].activacion - win.activacion) / maxDif);
            zt = v.z;

            zt = v.z;
            if (zt == 0)
                OpenGL.glColor3f(0.0f, 0.0f, 1.0f);
            else
                OpenGL.glColor3f(1f - zt, 0f + zt, 0f);

            if (prof)
                OpenGL.glVertex3f(v.x, v.y, -v.z * hlt);
            else
                OpenGL.glVertex3f(v.x, v.y, 0);


            OpenGL.glEnd();

        }



        /// <summary>
        /// Draws a GL point whose z is replaced by sumColor*4, keeping v's x and y; the colour rule
        /// matches drawGPoint, except that 0 gives red instead of blue.
        /// </summary>
        public void drawGPointZ(CVector v, float sumColor)
        {
            if (sumColor == 0)
                OpenGL.glColor3f(1.0f, 0.0f, 0.0f);
            else
                OpenGL.glColor3f(1f - sumColor, 0f + sumColor, 0f);
            OpenGL.glBegin(GL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, sumColor * 4);
            OpenGL.glEnd();
        }

        #endregion

        /// <summary>
        /// Stores promUM for every neuron and records their minimum and maximum as minUM and maxUM,
        /// plus the longest voronoiVectors list as maxFrec. It seeds min and max from neuron (0,0),
        /// so the grid needs at least one neuron. Run calculateFrec first if maxFrec should reflect
        /// the current data.
        /// </summary>
        public void calculateProm()
        {
            double min = net.neurons[0][0].promUM = getPromU(0, 0);
            double max = min;

            int caux = 0;
            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons[i].Length; j++)
                {
                    double d = getPromU(i, j);
                    net.neurons[i][j].promUM = d;
                    if (d < min)
                        min = d;
                    if (d > max)
                        max = d;
                    if (caux < net.neurons[i][j].voronoiVectors.Count)
                        caux = net.neurons[i][j].voronoiVectors.Count;
                }
            }

            net.minUM = min;
            net.maxUM = max;
            net.maxFrec = caux;
        }

        /// <summary>
        /// Same bookkeeping as calculateProm, but each promUM comes from getPromUWeighted; min and
        /// max start from the unweighted value at (0,0) and are then compared with every weighted
        /// value.
        /// </summary>
        public void calculateWeightedProm(float[][] weight)
        {
            double min = net.neurons[0][0].promUM = getPromU(0, 0);
            double max = min;

            int caux = 0;
            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons[i].Length; j++)
                {
                    double d = getPromUWeighted(i, j,weight);
                    net.neurons[i][j].promUM = d;
                    if (d < min)
                        min = d;
                    if (d > max)
                        max = d;
                    if (caux < net.neurons[i][j].voronoiVectors.Count)
                        caux = net.neurons[i][j].voronoiVectors.Count;
                }
            }

            net.minUM = min;
            net.maxUM = max;
            net.maxFrec = caux;
        }

        /// <summary>
        /// Updates only maxFrec, for when the lists have changed but promUM has not.
        /// </summary>
        public void findMaxFrec()
        {
            int caux = 0;
            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons[i].Length; j++)
                {
                    if (caux < net.neurons[i][j].voronoiVectors.Count)
                        caux = net.neurons[i][j].voronoiVectors.Count;
                }
            }
            net.maxFrec = caux;
        }

        /// <summary>
        /// Delegates to net, so the averaging rule lives in net.getPromU.
        /// </summary>
        public double getPromU(int i, int j)
        {
            return net.getPromU(i, j);
        }

        /// <summary>
        /// Returns a weighted mean of the distances from neuron (i,j) to its up to eight
        /// neighbours, each weighted by weight at the neighbour's cell. Corner (0,0) uses only
        /// (0,1), (1,0) and (1,1); distances 1, 2, 3 with weights 1, 1, 2 give (1+2+6)/4 = 2.25.
        /// All-zero weights give 0/0, which is NaN.
        /// </summary>
        public double getPromUWeighted(int i, int j,float[][] weight)
        {

            double prom = 0;
            double sides = 0;
            double weightAcum = 0;

            // The j-1 block also covers the two diagonal neighbours on the left, so each diagonal
            // is counted once, inside its column's block.
            if (j - 1 > -1)
            {
                prom += net.neurons[i][j].getDistancia(net.neurons[i][j - 1]) * weight[i][j - 1];
                weightAcum += weight[i][j - 1];
                sides++;

                if (i - 1 > -1)
                {
                    prom += net.neurons[i][j].getDistancia(net.neurons[i - 1][j - 1]) * weight[i - 1][j - 1];
                    weightAcum += weight[i - 1][j - 1];
                    sides++;
                }
                if (i + 1 < net.neurons.Length)
                {
                    prom += net.neurons[i][j].getDistancia(net.neurons[i + 1][j - 1]) * weight[i + 1][j - 1];
                    weightAcum += weight[i + 1][j - 1];
                    sides++;
                }
            }
            if (i - 1 > -1)
            {
                prom += net.neurons[i][j].getDistancia(net.neurons[i - 1][j]) * weight[i - 1][j];
                weightAcum += weight[i - 1][j];
                sides++;
            }
            if (i + 1 < net.neurons.Length)
            {
                prom += net.neurons[i][j].getDistancia(net.neurons[i + 1][j]) * weight[i + 1][j];
                weightAcum += weight[i + 1][j];
                sides++;
            }
            // The column bound uses row 0's length, so every row is taken to be as long as the
            // first.
            if (j + 1 < net.neurons[0].Length)
            {
                prom += net.neurons[i][j].getDistancia(net.neurons[i][j + 1]) * weight[i][j + 1];
                weightAcum += weight[i][j + 1];
                sides++;

                if (i - 1 > -1)
                {
                    prom += net.neurons[i][j].getDistancia(net.neurons[i - 1][j + 1]) * weight[i - 1][j + 1];
                    weightAcum += weight[i - 1][j + 1];
                    sides++;
                }

                if (i + 1 < net.neurons.Length)
                {
                    prom += net.neurons[i][j].getDistancia(net.neurons[i + 1][j + 1])*weight[i+1][j+1];
                    weightAcum += weight[i + 1][j + 1];
                    sides++;
                }
            }

            return prom / weightAcum;
        }

        /// <summary>
        /// Clears every neuron's Voronoi list and adds each data vector (its index or its feature) to its winner
        /// </summary>
        public void calculateFrec()
        {
            // The lists are emptied first, so counts reflect only this pass and do not build up
            // across calls.
            this.clearFeatures();
            if (features == null)
            {
                for (int t = 0; t < X.Length; t++)
                {
                    Neuron win = net.getWinner(X[t]);
                    win.voronoiVectors.Add(t);
                }
            }
            else
            {
                for (int g = 0; g < X.Length; g++)
                {
                    Neuron win = net.getWinner(X[g]);
                    win.voronoiVectors.Add(features[g]);
                }
            }
        }

        /// <summary>
        /// Empties every neuron's voronoiVectors list in place.
        /// </summary>
        private void clearFeatures()
        {
            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons[i].Length; j++)
                {
                        net.neurons[i][j].voronoiVectors.Clear();
                }
            }

        }

        /// <summary>
        /// Returns the largest positive activacion minus win.activacion over an ns by ns scan.
        /// Because dif starts at 0, the result is never negative, and it is 0 when no neuron
        /// exceeds the winner.
        /// </summary>
        public double getMasAlejado(Neuron win)
        {
            double dif = 0;
            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {
                    double aux = net.neurons[i][j].activacion - win.activacion;
                    if (aux > dif)
                        dif = aux;
                }
            }

            return dif;
        }

		/// <summary>
		/// Sends every resize through reshape so the projection follows the new aspect ratio.
		/// </summary>
		protected override void OnSizeChanged( System.EventArgs e )
		{
            reshape(e);
		}

        /// <summary>
        /// Calls base.OnSizeChanged so the SizeChanged event is still raised. It then rebuilds a
        /// 45-degree perspective with near 0.1 and far 100 and resets the modelview to identity, so
        /// any earlier modelview transform is lost on resize.
        /// </summary>
        public void reshape(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            // obtain size and draw area
            System.Drawing.Size size = Size;
            // Aspect is width over height; the default 479 by 444 gives about 1.079, and a height
            // of 0 makes it infinite.
            double w = (double)(size.Width) / (double)(size.Height);

            // change projection
            OpenGL.glMatrixMode(GL.GL_PROJECTION);
            OpenGL.glLoadIdentity();

            GLU.gluPerspective(45.0, w, 0.1f, 100.0f);

            // set default mode to modelview
            OpenGL.glMatrixMode(GL.GL_MODELVIEW);
            OpenGL.glLoadIdentity();
        }

        /// <summary>
        /// While the left button is held, each move is recorded in puntos and turned into camera
        /// rotations by the change since the last position divided by 1000. A 50-pixel move to the
        /// right gives -0.05 about y. The control repaints on every move, whether a button is held
        /// or not.
        /// </summary>
        public void UserControl_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Util.Point p = new Util.Point(e.X, e.Y, 0);
            if (e.Button.Equals(MouseButtons.Left))
            {
                float fyChangeX = 0, fyChangeY = 0;
                puntos.Add(p);
                if (lastMousePosition != null)
                {
                    fyChangeX = (float)(lastMousePosition.x - p.x) / 1000;
                    fyChangeY = (float)(lastMousePosition.y - p.y) / 1000;
                    // Vertical motion rotates about x and, with the opposite sign, about z, while
                    // horizontal motion rotates about y.
                    camera.RotatePosition(-fyChangeY, 1, 0, 0);
                    camera.RotatePosition(fyChangeX, 0, 1, 0);
                    camera.RotatePosition(fyChangeY, 0, 0, 1);
                }

                lastMousePosition = p;
            }
            this.Refresh();
        }

        /// <summary>
        /// The strafe vector is recomputed first as the normalised cross product of the view
        /// direction and the up vector, so sideways moves follow the camera's current orientation.
        /// </summary>
        public void UserControl_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            camera.m_vStrafe = CVector.Normalize(CVector.Cross(camera.m_vView - camera.m_vPosition, camera.m_vUpVector));

            float fSpeed = 0.2f; // The default speed, can be increased when you key up 
            // Up/W and Down/S move along the view by 0.2, Left/A and Right/D strafe by 0.2, and X,
            // Y and Z rotate by 0.02 about their axes.
            if (e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.W))
            {
                camera.MoveCamera(fSpeed);
            }
            if (e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.S))
            {
                camera.MoveCamera(-fSpeed);
            }
            if (e.KeyCode.Equals(Keys.Left) || e.KeyCode.Equals(Keys.A))
            {
                camera.StrafeCamera(fSpeed);
            }
            if (e.KeyCode.Equals(Keys.Right) || e.KeyCode.Equals(Keys.D))
            {
                camera.StrafeCamera(-fSpeed);
            }

            if (e.KeyCode.Equals(Keys.X))
            {
                camera.RotatePosition(.02f, 1, 0, 0);
            }
            if (e.KeyCode.Equals(Keys.Y))
            {
                camera.RotatePosition(.02f, 0, 1, 0);
            }
            if (e.KeyCode.Equals(Keys.Z))
            {
                // An exception from the z rotation is shown in a message box instead of leaving
                // the handler.
                try
                {
                    camera.RotatePosition(.02f, 0, 0, 1);
                }
                catch (Exception rex)
                {
                    MessageBox.Show(rex.Message + " \n " + rex.StackTrace);
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// Picking runs on every button press, and its result is discarded here. A left press also
        /// stores the start position so the first drag step has a reference point.
        /// </summary>
        public void UserControl_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            RetrieveObjectID(e.X, e.Y);

            if (e.Button.Equals(MouseButtons.Left))
            {
                lastMousePosition = new Util.Point(e.X, e.Y, 0);
            }
        }

        /// <summary>
        /// Redraws the scene in GL selection mode within a 2 by 2 pixel region around the cursor.
        /// It returns the entry at offset 3 of the hit with the smallest minimum depth, or 0 when
        /// nothing is hit.
        /// </summary>
        public int RetrieveObjectID(int x, int y)
        {
            int hits = 0;
            int[] viewport = new int[4];
            // Each hit record is read as four uints: name count, minimum depth, maximum depth and
            // one name, so record i starts at i*4.
            uint[] selectionBuffer = new uint[32];

            GL.glSelectBuffer(32, selectionBuffer);
            GL.glGetIntegerv(GL.GL_VIEWPORT, viewport);

            OpenGL.glMatrixMode(GL.GL_PROJECTION);

            OpenGL.glPushMatrix();
            OpenGL.glRenderMode(GL.GL_SELECT);
            OpenGL.glLoadIdentity();

            // Window y grows downwards while GL viewport y grows upwards, so y is flipped against
            // the viewport height.
            GL.gluPickMatrix(x, (viewport[3] - y), 2, 2, viewport);

            // The aspect ratio and far plane match reshape, so picking hits only what is drawn.
            GLU.gluPerspective(45.0, (float)Width / (float)Height, .1f, 100.0);

            OpenGL.glMatrixMode(GL.GL_MODELVIEW);

            glDraw();

            // Returning to render mode yields the hit count; a negative count, which GL reports
            // when the buffer overflows, falls through to the 0 result.
            hits = OpenGL.glRenderMode(GL.GL_RENDER);

            // Popping the saved projection restores the matrix that reshape built before normal
            // drawing resumes.
            OpenGL.glMatrixMode(GL.GL_PROJECTION);
            OpenGL.glPopMatrix();
            OpenGL.glMatrixMode(GL.GL_MODELVIEW);

            if (hits > 0)
            {
                uint winner = selectionBuffer[1];
                int temp1 = (int)selectionBuffer[3];
                for (int i = 1; i < hits; i++)
                {
                    if (selectionBuffer[i * 4 + 1] < winner)
                    {
                        winner = selectionBuffer[i * 4 + 1];
                        temp1 = (int)selectionBuffer[i * 4 + 3];
                    }
                }
                return (int)temp1;
            }
            return 0;
        }

        /// <summary>
        /// Draws the label text at (x, y, z), scaled to 0.04, between a push and a pop so the
        /// caller's matrix is unchanged afterwards.
        /// </summary>
        public void drawLabel(string label, float x, float y, float z)
        {
            OpenGL.glPushMatrix();
            OpenGL.glTranslatef(x, y, z);
            OpenGL.glScaled(0.04, 0.04, 0.04);
            myFont.DrawString(label);
            OpenGL.glTranslatef(-x, -y, -z);
            OpenGL.glScaled(1, 1, 1);
        
            OpenGL.glPopMatrix();
        }
        /// <summary>
        /// Writes every captured drag point to the file, then clears the list so the next save
        /// holds only newer points.
        /// </summary>
        public void savePointsCaptured(string filename)
        {
            SOMComponets.Util.ReadSavePoints rw = new Util.ReadSavePoints();
            rw.savePoints(filename, this.puntos);
            puntos.Clear();
        }
	}
}
