using CsGL.OpenGL;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SOMComponets.Util;
using SOMComponets.NET;
using Point = SOMComponets.Util.Point;


namespace SOMComponets.Templates
{
    public class GLUserControl1D : OpenGLControl
	{
        public int iter;
        public double[][] X;
        public SOM1D net;
        public Camera camera;
        public Point lastMousePosition;
        public uint listSom;
        public bool training;
        public bool prof = true;
        public int numListas;
        public bool blackColorOnBackground = true;
        public ArrayList lists = new ArrayList();
        public int images;
        public bool saveIma;
        public bool video;
        public bool frec;
        private GDITextureFont myFont;
        private System.ComponentModel.Container components = null;
 
        #region Initialise the Control
        public GLUserControl1D()
		{
			InitializeComponent();
            camera = new Camera();
            myFont = new GDITextureFont(new Font("Arial", (float)7.8, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0))));
       }
        
        /// <summary>
		/// Clean up any resources being used.
		/// </summary> 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
 
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.Name = "GLUserControl1D";
            this.Size = new System.Drawing.Size(504, 488);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseDown);
            
		}
		#endregion	
        #endregion

        /// <summary>
        /// Initialise OpenGL's context for this control
        /// </summary> 
        protected override void InitGLContext()
        {
            OpenGL.glShadeModel(OpenGL.GL_SMOOTH);
            OpenGL.glClearDepth(1.0);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);
            OpenGL.glHint(OpenGL.GL_PERSPECTIVE_CORRECTION_HINT, OpenGL.GL_NICEST);
            OpenGL.glPointSize(6);
        }

        /// <summary>
        /// Resets the camera to its initial values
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

        

        #region Dibujo
        public void saveImage()
        {
            // glReadPixels returns rows bottom-up in tightly packed RGB, so the buffer is 3 bytes
            // per pixel; Width 504 by Height 488 gives 737,856 bytes.
            byte[] dest = new byte[Width*Height * 3];
            // Reads the front buffer, so the capture is whatever was last shown on screen, not an
            // unfinished back buffer.
            OpenGL.glReadBuffer(OpenGL.GL_FRONT);
            OpenGL.glPixelStorei(OpenGL.GL_PACK_ALIGNMENT, 1);
            GL.glReadPixels(0, 0, Width, Height, OpenGL.GL_RGB, OpenGL.GL_UNSIGNED_BYTE, dest);
            Bitmap bmp = new Bitmap(Width, Height, CreateGraphics());
            // Row y of the buffer is written to bitmap row y unchanged, so the image starts upside
            // down; the flip below corrects it.
            for (int y = Height - 1; y >= 0; y--)
            {
                for (int i = 0; i < Width; i++)
                {
                    // Pixel (i, y) starts at byte 3*(y*Width + i); for Width 504 the pixel (2, 1)
                    // starts at byte 1518.
                    bmp.SetPixel(i, y, Color.FromArgb(dest[3 * y * Width + 3 * i], dest[3 * y * Width + 3 * i + 1], dest[3 * y * Width + 3 * i + 2]));
                }
            }
            // Rotating 180 degrees and then mirroring in X amounts to a vertical flip, which turns
            // OpenGL's bottom-up rows into the top-down order the bitmap expects.
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
            // The name comes from the running counter, so each call writes a new file in the
            // working directory and repeated calls never overwrite one another.
            bmp.Save("image" + images + ".jpg");
            images++;
        }

        /// <summary>
        /// Saves to the given path. Apart from the row loop order, which has no effect on the
        /// result, it matches the overload above, including the same vertical flip.
        /// </summary>
        public void saveImage(String fileName)
        {
            byte[] dest = new byte[Width * Height * 3];
            OpenGL.glReadBuffer(OpenGL.GL_FRONT);
            OpenGL.glPixelStorei(OpenGL.GL_PACK_ALIGNMENT, 1);
            GL.glReadPixels(0, 0, Width, Height, OpenGL.GL_RGB, OpenGL.GL_UNSIGNED_BYTE, dest);
            Bitmap bmp = new Bitmap(Width, Height, CreateGraphics());
            for (int y = 0; y < Height; y++)
            {
                for (int i = 0; i < Width; i++)
                {
                    bmp.SetPixel(i, y, Color.FromArgb(dest[3 * y * Width + 3 * i], dest[3 * y * Width + 3 * i + 1], dest[3 * y * Width + 3 * i + 2]));
                }
            }
            bmp.RotateFlip(RotateFlipType.Rotate180FlipX);
            bmp.Save(fileName);
        }
        
        /// <summary>
        /// Inicializa una lista opengl
        /// </summary>
        /// <returns>Retorna el valor de la lista</returns>
        public uint Initlista()
        {
            // Asks for numListas + 1 consecutive list names but compiles only into the first, so
            // the name count grows with every list already made.
            uint graList = OpenGL.glGenLists(numListas + 1);
            // Leaves a list open in compile mode; every draw call until endLista is recorded, not
            // run, so each Initlista must be paired with endLista.
            OpenGL.glNewList(graList, OpenGL.GL_COMPILE);
            return graList;
        }
        /// <summary>
        /// Indica cuando la lista termima
        /// </summary>
        /// <param name="graList">Valor de la lista</param>
        public void endLista(uint graList)
        {
            OpenGL.glEndList();
            // Registering and counting happen only here, so a list opened without endLista is
            // never tracked in lists or numListas.
            lists.Add(graList);
            numListas++;
        }
        /// <summary>
        /// Eliminar una lista
        /// </summary>
        /// <param name="list_">Valor de la lista</param>
        public void delLista(uint list_)
        {
            // Deletes a single name; numListas is reduced even when list_ was not in lists, so the
            // count can drift from lists.Count.
            OpenGL.glDeleteLists(list_, 1);
            lists.Remove(list_);
            numListas--;
        }

        /// <summary>
        /// Traslada la escena a la posición de vista fija (0, 0, -6)
        /// </summary>
        private void translate(float x, float y, float z)
        {
            // The arguments are ignored; the scene always moves to the fixed offset (0, 0, -6).
            OpenGL.glTranslatef(0.0f, 0.0f, -6.0f);
        }
        /// <summary>
        /// Cambia la escala en la dimesiones de los ejes
        /// </summary>
        /// <param name="x">Escala en el eje X</param>
        /// <param name="y">Escala en el eje Y</param>
        /// <param name="z">Escala en el eje Z</param>
        private void changeScale(float x, float y, float z)
        {
            OpenGL.glScalef(x, y, z);
        }
        /// <summary>
        /// Cambia el tamaño de los puntos
        /// </summary>
        /// <param name="size">Tamaño de los puntos</param>
        public void changePointSize(float size)
        {
            OpenGL.glPointSize(size);
        }
        /// <summary>
        /// Dibuja los ejes X,Y en opengl
        /// </summary>
        /// <param name="size">Tamaño de los ejes</param>
        public void drawEjes(float size)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            OpenGL.glColor3f(0, 1, 0);
            OpenGL.glVertex3f(-1, 0, 0);
            OpenGL.glVertex3f(size, 0, 0);
            OpenGL.glColor3f(1, 0, 0);
            OpenGL.glVertex3f(0, -1, 0);
            OpenGL.glVertex3f(0, size, 0);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja los ejes X,Y,Z en opengl
        /// </summary>
        /// <param name="size">Tamaño de los ejes</param>
        public void drawEjes3(float size)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
           
                OpenGL.glColor3f(0, 1, 0);
                OpenGL.glVertex3f(-size, 0, 0);
                OpenGL.glVertex3f(size, 0, 0);
                OpenGL.glColor3f(1, 0, 0);
                OpenGL.glVertex3f(0, -size, 0);
                OpenGL.glVertex3f(0, size, 0);
                OpenGL.glColor3f(0, 0, 1);
                OpenGL.glVertex3f(0, 0, -size);
                OpenGL.glVertex3f(0, 0, size);
            
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja un Triángulo en opengl
        /// </summary>
        /// <param name="v1">Vertice 1</param>
        /// <param name="v2">Vertice 2</param>
        /// <param name="v3">Vertice 3</param>
        public void drawTriangle(CVector v1, CVector v2, CVector v3)
        {
            OpenGL.glBegin(OpenGL.GL_TRIANGLES);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glVertex3f(v3.x, v3.y, v3.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja un punto en opengl
        /// </summary>
        /// <param name="v">Posición del punto</param>
        public void drawPoint(CVector v)
        {
            // On a black background the point is green, otherwise black, so it stays visible
            // either way.
            if (blackColorOnBackground)
            {
                OpenGL.glColor3f(0, 1, 0);
                OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
            }
            else
            {
                OpenGL.glColor3f(0, 0, 0);
                OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
            }
        }
        /// <summary>
        /// Dibuja un punto en opengl
        /// </summary>
        /// <param name="v">Posición del punto</param>
        public void drawPoint(CVector v, Color color)
        {
            // Only a black background uses the given colour; any other background draws the point
            // blue and ignores color.
            if (blackColorOnBackground)
            {

                OpenGL.glColor3ub(color.R, color.G, color.B);
                OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
            }
            else
                drawBPoint(v);
        }
        public void drawGPoint(CVector v)
        {
            OpenGL.glColor3f(0, 1, 0);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja un punto en un color entre amarillo y azul en escala opengl
        /// </summary>
        /// <param name="v">Posición del punto</param>
        /// <param name="sumColor">Valor del color</param>
        public void drawAPoint(CVector v,float sumColor)
        {
            // Zero is shown as blue; other values fade from yellow at 0+ to red at 1, so sumColor
            // is expected to be in [0, 1].
            if (sumColor == 0)
                OpenGL.glColor3f(0, 0, 1);
            else
            OpenGL.glColor3f(1, 1-sumColor, 0);
            OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja un punto en un color entre rojo y verde en escala opengl
        /// </summary>
        /// <param name="v">Posición del punto</param>
        /// <param name="sumColor">Valor del color</param>
        public void drawGPoint(CVector v, float sumColor)
        {
            // Zero is shown as blue; other values go from red to green as sumColor moves from 0 to
            // 1, for example 0.25 gives (0.75, 0.25, 0).
            if(sumColor == 0)
                OpenGL.glColor3f(0, 0, 1);
            else
            OpenGL.glColor3f(1-sumColor, 0+sumColor, 0);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        public void drawRPoint(CVector v)
        {
            OpenGL.glColor3f(1, 0, 0);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        public void drawBPoint(CVector v)
        {
            OpenGL.glColor3f(0, 0, 1);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
 
        /// <summary>
        /// Dibuja una linea en opengl
        /// </summary>
        /// <param name="v1">Vertice 1</param>
        /// <param name="v2">Vertice 2</param>
        public void drawLine(CVector v1, CVector v2)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            // Colour is set after glBegin, which is allowed, but it must stay before the first
            // vertex so it takes effect.
            if (blackColorOnBackground)
                OpenGL.glColor3f(1, 1, 1);
            else
                OpenGL.glColor3f(0, 0, 0);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja una linea en opengl
        /// </summary>
        /// <param name="v1">Vertice 1</param>
        /// <param name="v2">Vertice 2</param>
        /// <param name="color">Color</param>
        public void drawLine(CVector v1, CVector v2, Color color)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            OpenGL.glColor3ub(color.R,color.G,color.B);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja una linea en opengl
        /// </summary>
        /// <param name="v1">Vertice 1</param>
        /// <param name="v2">Vertice 2</param>
        /// <param name="color1">Color en el vértice 1</param>
        /// <param name="color2">Color en el vértice 2</param>
        public void drawLine(CVector v1, CVector v2, Color color1, Color color2)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            OpenGL.glColor3ub(color1.R, color1.G, color1.B);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glColor3ub(color2.R, color2.G, color2.B);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }

        public void drawGPointZ(CVector v, float sumColor)
        {
            // Like drawGPoint but zero is red, and the value also sets the height: z = 2*sumColor,
            // so 0.5 is drawn at z = 1.
            if (sumColor==0)
                OpenGL.glColor3f(1, 0, 0);
            else
                OpenGL.glColor3f(1 - sumColor, 0 + sumColor, 0);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            // The z of v is replaced, so this point's height comes only from sumColor.
            OpenGL.glVertex3f(v.x, v.y, sumColor*2);
            OpenGL.glEnd();
        }

        /// <summary>
        /// One-dimensional U-matrix pass: stores each neuron's mean neighbour distance and records
        /// min, max and the largest Voronoi set size in net for colour scaling.
        /// </summary>
        public void calculateProm()
        {
            // Min starts from neuron 0's value, not from a sentinel, so the range is always one of
            // the real values; an empty neuron array throws here.
            double min = net.neurons[0].promUM = getPromU(0);
            double max = min;
            int maxiFrec = 0;
            double temp = 0;
            for (int i = 0; i < net.neurons.Length; i++)
            {
                temp = getPromU(i);
                net.neurons[i].promUM = temp;
                if (temp < min)
                    min = temp;
                if (temp > max)
                    max = temp;
                if (maxiFrec < net.neurons[i].voronoiVectors.Count)
                    maxiFrec = net.neurons[i].voronoiVectors.Count;
            }
            net.minUM = min;
            net.maxUM = max;
            net.maxFrec = maxiFrec;
        }

        /// <summary>
        /// The divisor starts at 1 for the neuron itself, so an end neuron with one neighbour at
        /// distance 4 gives 4/2 = 2 and an inner neuron with distances 2 and 4 gives 6/3 = 2.
        /// </summary>
        public double getPromU(int i)
        {
            double sum = 0,p=0;

            p = p + 1;
            // End neurons have only one neighbour; these bounds checks keep indices inside the
            // array.
            if (i - 1 > -1)
            {
                sum = sum + net.neurons[i].getDistancia(net.neurons[i - 1]);
                p = p + 1;
            }
            if (i + 1 < net.neurons.Length)
            {
                sum = sum + net.neurons[i].getDistancia(net.neurons[i + 1]);
                p = p + 1;
            }
            return sum / p;
        }

        /// <summary>
        /// Redimensiona la capa de opengl de acuerdo a las nueva medida
        /// </summary>
        /// <param name="e">Argumentos del evento</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            reshape(e);
        }
        /// <summary>
        /// Redimensiona la capa de opengl de acuerdo a las nueva medida
        /// </summary>
        /// <param name="e">Argumentos del evento</param>
        public void reshape(EventArgs e)
        {
            // Calls the base handler here because OnSizeChanged is overridden to run this method
            // only.
            base.OnSizeChanged(e);
            Size tamaño = this.Size;
            // A control with zero height gives an infinite aspect ratio; nothing here checks for
            // it.
            double aspecto = (double)tamaño.Width / (double)tamaño.Height;
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            OpenGL.glLoadIdentity();
            // 45 degree vertical field of view; geometry closer than 0.1 or farther than 100 units
            // is clipped.
            GLU.gluPerspective(45.0, aspecto, 0.1, 100.0);
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            // Leaves modelview selected with identity, so drawing that follows starts from a clean
            // view matrix.
            OpenGL.glLoadIdentity();
        }
        /// <summary>
        /// Way to move the camera with mouse movement
        /// </summary>
        /// <param name="e"></param>
        public void UserControl_MouseMove(Object sender, MouseEventArgs e)
        {
            // Save the current mouse position
            Point mousePosition = new Point(e.X, e.Y, 0);

            // Check if the left mouse button was pressed
            if (e.Button.Equals(MouseButtons.Left))
            {
                float angleY = 0.0f;
                float angleZ = 0.0f;
                // Pixel movement is divided by 1000 to turn it into a small angle; 50 pixels gives
                // a rotation of 0.05.
                angleY = (float)(lastMousePosition.x - mousePosition.x) / 1000.0f;
                angleZ = (float)(lastMousePosition.y - mousePosition.y) / 1000.0f;

                // Vertical drag turns the camera about X and Z in opposite directions, and
                // horizontal drag turns it about Y.
                camera.RotatePosition(-angleZ, 1, 0, 0);
                camera.RotatePosition(angleY, 0, 1, 0);
                camera.RotatePosition(angleZ, 0, 0, 1);

                // Store the new mouse position as the last position known
                lastMousePosition = mousePosition;
            }
            Refresh();
        }


        /// <summary>
        /// Way to capture the key pressed
        /// </summary>
        /// <param name="e"></param>
        public void UserControl_KeyDown(Object sender, KeyEventArgs e)
        {
            // Strafe is recomputed before each key action from the view and up vectors, so
            // sideways moves follow the current camera direction.
            camera.m_vStrafe = CVector.Normalize(CVector.Cross(camera.m_vView - camera.m_vPosition, camera.m_vUpVector));
            float speed = 0.2f;
            // Separate ifs, not else-if; each event has one KeyCode, so only one branch runs per
            // key press.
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
                camera.RotatePosition(0.02f, 1.0f, 0.0f, 0.0f);
            }
            if (e.KeyCode.Equals(Keys.Y))
            {
                camera.RotatePosition(0.02f, 0.0f, 1.0f, 0.0f);
            }
            if (e.KeyCode.Equals(Keys.Z))
            {
                try
                {
                    camera.RotatePosition(0.02f, 0.0f, 0.0f, 1.0f);
                }
                catch (Exception ex)
                {
                    // A failed Z rotation shows the exception to the user and the control then
                    // repaints as usual.
                    MessageBox.Show(ex.Message + " \n " + ex.StackTrace);
                }
            }
            Refresh();
        }
        /// <summary>
        /// Ways to safe the position of the mouse
        /// </summary>
        /// <param name="e"></param>
        public void UserControl_MouseDown(Object sender, MouseEventArgs e)
        {
            // If the left mouse button was clicked down, store its coordinates.
            // As long as the mouse doesn't move, nothing will rotate.  That's why
            // we store the coordinates of the mouse when it has been pressed down.
            if (e.Button.Equals(MouseButtons.Left))
                lastMousePosition = new Point(e.X, e.Y, 0);
        }

        /// <summary>
        /// Dibuja un label en opengl
        /// </summary>
        /// <param name="n">Neurona a la cual se le asigna el label</param>
        /// <param name="x">Posición del eje X</param>
        /// <param name="y">Posición del eje Y</param>
        private void drawLabel(Neuron n, float x, float y)
        {
            // Moves to the label position and scales down to 0.08 so the font fits the scene
            // units.
            OpenGL.glTranslated(x, y, 0);

            OpenGL.glScaled(.08, .08, .08);
            myFont.DrawString(n.name);
            // The translation is undone while the scale is still 0.08, so it moves back only 0.08
            // of the way, and glScaled(1,1,1) does not change the matrix; every call leaves the
            // modelview changed.
            OpenGL.glTranslated(-x, -y, 0);
            OpenGL.glScaled(1, 1, 1);
        }
        #endregion
    }
}
