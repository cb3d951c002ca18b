using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CsGL.OpenGL;
using System.Collections;

namespace SOMComponets.Templates
{
    /// <summary>
    /// Control OpenGL para graficar en 3D con camara manejada por mouse y teclado.
    /// </summary>
    public class GLUserControl3D : OpenGLControl
    {
        public int iter;
        public double[][] X;
        public SOMComponets.NET.Net3d net;
        public SOMComponets.Util.Camera camera;
        public SOMComponets.Util.Point lastMousePosition;
        public uint listSom;
        public bool training = false;
        public int numListas;
        public System.Collections.ArrayList lists = new ArrayList();
        public bool prof = true;
        public int images = 0;
        public bool saveIma = false;
        public bool blackColorOnBackground = true;

        public bool video = false;
        public bool frec = false;
        GDITextureFont myFont;

        private System.ComponentModel.Container components = null;
        public GLUserControl3D()
        {
            InitializeComponent();
            this.camera = new SOMComponets.Util.Camera();

            myFont = new GDITextureFont(new Font("Arial", 7.8f, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.Name = "GLUserControl3D";
            this.Size = new System.Drawing.Size(504, 488);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_KeyDown);
            this.MouseMove += new MouseEventHandler(this.UserControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseDown);

        }

        protected override void InitGLContext()
        {
            OpenGL.glShadeModel(OpenGL.GL_SMOOTH);                      // Color Shading (FLAT or SMOOTH)
            OpenGL.glClearDepth(1.0f);                                  // Depth Buffer Setup

            // Enabels
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);                      // Enables Depth Testing
            OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);                       // The Type Of Depth Testing To Do

            OpenGL.glHint(OpenGL.GL_PERSPECTIVE_CORRECTION_HINT, OpenGL.GL_NICEST);
            OpenGL.glPointSize(2);
        }

        /// <summary>
        /// Toma los valores iniciales d ela Camara 
        /// </summary>
        public void initialsCameraValues()
        {
            camera.initialsValues();
            camera.Look();
            Refresh();
        }

        public override void glDraw()
        {
            return;
        }

        #region metodos para graficar

        /// <summary>
        /// Toma la imagen del areqa de dibuijo y lo guaerda en la carpeta actual con el nombre de image0.jpg...
        /// </summary>
        public void saveImage()
        {
            // Three bytes per pixel because the read uses GL_RGB with unsigned bytes; a 504x488
            // control needs 737,856 bytes.
            byte[] array = new byte[this.Width * this.Height * 3];
            // Reads the front buffer, so the capture is whatever was last shown on screen, not a
            // frame being drawn.
            CsGL.OpenGL.OpenGL.glReadBuffer(CsGL.OpenGL.OpenGL.GL_FRONT);
            CsGL.OpenGL.OpenGL.glPixelStorei(CsGL.OpenGL.OpenGL.GL_PACK_ALIGNMENT, 1);
            CsGL.OpenGL.GL.glReadPixels(0, 0, this.Width, this.Height, CsGL.OpenGL.OpenGL.GL_RGB, CsGL.OpenGL.OpenGL.GL_UNSIGNED_BYTE, array);

            Bitmap bitmap = new Bitmap(this.Width, this.Height, this.CreateGraphics());

            // glReadPixels returns rows bottom-up; the RotateFlip after the loop turns the copied
            // image upright.
            for (int i = Height - 1; i >= 0; i--)
            {
                for (int j = 0; j < Width; j++)
                {
                    // Pixel (j, i) sits at byte 3*(i*Width + j); at Width 504, pixel (2, 1) starts
                    // at byte 1518.
                    bitmap.SetPixel(j, i, Color.FromArgb(array[(3 * i * Width) + (3 * j)],
                                                   array[(3 * i * Width) + (3 * j + 1)],
                                                   array[(3 * i * Width) + (3 * j + 2)]));
                }
            }
            // Rotate180FlipX equals a vertical flip, undoing OpenGL's bottom-up row order.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            // Saves to the working directory, and each call bumps the counter so earlier images
            // are not overwritten.
            bitmap.Save("image" + images + ".jpg");
            images++;
        }

        /// <summary>
        /// Guarda la imagen en la carpetea actua con el nombre pasado por parametros
        /// </summary>
        public void saveImage(string fileName)
        {
            byte[] array = new byte[this.Width * this.Height * 3];
            CsGL.OpenGL.OpenGL.glReadBuffer(CsGL.OpenGL.OpenGL.GL_FRONT);
            CsGL.OpenGL.OpenGL.glPixelStorei(CsGL.OpenGL.OpenGL.GL_PACK_ALIGNMENT, 1);
            CsGL.OpenGL.GL.glReadPixels(0, 0, this.Width, this.Height, CsGL.OpenGL.OpenGL.GL_RGB, CsGL.OpenGL.OpenGL.GL_UNSIGNED_BYTE, array);

            Bitmap bitmap = new Bitmap(this.Width, this.Height, this.CreateGraphics());

            for (int i = 0; i < Height; i++)
            {
                for (int j = 0; j < Width; j++)
                {
                    bitmap.SetPixel(j, i, Color.FromArgb(array[(3 * i * Width) + (3 * j)],
                                                   array[(3 * i * Width) + (3 * j + 1)],
                                                   array[(3 * i * Width) + (3 * j + 2)]));
                }
            }
            // Same vertical flip as the numbered save; without it the saved image is upside down.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            bitmap.Save(fileName);
        }

        /// <summary>
        /// Incicia una lista de grafico con un idenificador de lista.
        /// </summary>
        public uint Initlista()
        {
            // The argument is a count of lists to reserve, not an index; only the first returned
            // name is compiled and used.
            uint graList = OpenGL.glGenLists(numListas + 1); //obtiene una identificador de lista
            // Leaves the context in list-compile mode: every GL call until endLista is recorded,
            // not drawn.
            OpenGL.glNewList(graList, OpenGL.GL_COMPILE); //inicalisa la lista a grabar
            return graList;
        }
        /// <summary>
        /// esta funcion finaliza una lista y su ideneitifcaor para saber cuantas hay
        /// </summary>
        public void endLista(uint graList)
        {
            // Must pair with a prior Initlista; the counter and ArrayList only track lists that
            // were ended here.
            OpenGL.glEndList();
            lists.Add(graList);
            numListas++;
        }
        /// <summary>
        /// Esta funcion elimina una lista a partir de una identificador de lista
        /// </summary>
        public void delLista(uint list_)
        {
            // Deletes one GL list by name; the counter drops even when the name was not in the
            // ArrayList.
            OpenGL.glDeleteLists(list_, 1); //La lista esta compilada solo al graficar
            // The uint is boxed, and ArrayList.Remove matches by value, so the stored boxed entry
            // is still found.
            lists.Remove(list_); //eliminamos la lista de las listas cargadas
            numListas--;
        }
        
        /// <summary>
        /// Cambia la posicion de los vertices del grafico ( valores entr 0:1 )
        /// </summary>
        private void translate(float x, float y, float z)
        {
            // The parameters are ignored; this always moves the scene 6 units into the screen.
            OpenGL.glTranslatef(0.0f, 0.0f, -6.0f);                // Move Right And Into The Screen
        }

        /// <summary>
        /// Cambia el tamaño del grafico ( valores entr 0:1 )
        /// </summary>
        private void changeScale(float x, float y, float z)
        {
            OpenGL.glScalef(x, y, z);
        }
        
        /// <summary>
        /// Dibuja un los ejes sobre la grilla, donde size es el tamaño de los ejes, si 1 entonces es del largo del grafico 
        /// </summary>
        public void drawEjes(float size)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);

            OpenGL.glColor3f(0f, 1f, 0f);
            OpenGL.glVertex3f(-size, 0.0f, 0.0f);
            OpenGL.glVertex3f(size, 0.0f, 0.0f);

            OpenGL.glColor3f(1f, 0f, 0f);
            OpenGL.glVertex3f(0.0f, -size, 0.0f);
            OpenGL.glVertex3f(0.0f, size, 0.0f);

            OpenGL.glEnd();
        }

        /// <summary>
        /// Dibuja un los 3 ejes sobre la grilla, donde size es el tamaño de los ejes, si 1 entonces es del largo del grafico 
        /// </summary>
        public void drawEjes3(float size)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);

            OpenGL.glColor3f(0f, 1f, 0f);
            OpenGL.glVertex3f(-size, 0.0f, 0.0f);
            OpenGL.glVertex3f(size, 0.0f, 0.0f);

            OpenGL.glColor3f(1f, 0f, 0f);
            OpenGL.glVertex3f(0.0f, -size, 0.0f);
            OpenGL.glVertex3f(0.0f, size, 0.0f);

            OpenGL.glColor3f(0.0f, 0.0f, 1f);
            OpenGL.glVertex3f(0.0f, 0.0f, -size);
            OpenGL.glVertex3f(0.0f, 0.0f, size);

            OpenGL.glEnd();
        }

        public void drawPoint(SOMComponets.Util.CVector v)
        {
            // When the flag is set, points are drawn green; otherwise blue.
            if (blackColorOnBackground)
            {
                OpenGL.glColor3f(0f, 1f, 0f);
                OpenGL.glBegin(OpenGL.GL_POINTS);
                OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.glEnd();
            }
            else
                drawBPoint(v);
        }
        public void drawPoint(SOMComponets.Util.CVector v, Color color)
        {
            OpenGL.glColor3ub(color.R, color.G, color.B);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        public void drawGPoint(SOMComponets.Util.CVector v)
        {
            OpenGL.glColor3f(0f, 1f, 0f);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        public void drawRPoint(SOMComponets.Util.CVector v)
        {
            OpenGL.glColor3f(1f, 0f, 0f);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        public void drawBPoint(SOMComponets.Util.CVector v)
        {
            OpenGL.glColor3f(0f, 0f, 1f);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja un color mapeado a partir de un número..
        /// </summary>
        public void drawAPoint(SOMComponets.Util.CVector v, float sumColor)
        {
            // Zero maps to blue; values in 0..1 shade from yellow (0) toward red (1), e.g. 0.25
            // gives (1, 0.75, 0).
            if (sumColor == 0)
                OpenGL.glColor3f(0f, 0f, 1f);
            else
                OpenGL.glColor3f(1f, 1f - sumColor, 0f);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja un punto del color intensidaad sumColor de verde.  
        /// </summary>
        public void drawGPoint(SOMComponets.Util.CVector v, float sumColor)
        {
            // Zero maps to blue; otherwise red fades into green, e.g. 0.25 gives (0.75, 0.25, 0).
            if (sumColor == 0)
                OpenGL.glColor3f(0f, 0f, 1f);
            else
                OpenGL.glColor3f(1f - sumColor, 0f + sumColor, 0f);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            OpenGL.glVertex3f(v.x, v.y, v.z);
            OpenGL.glEnd();
        }

        public void drawLine(SOMComponets.Util.CVector v1, SOMComponets.Util.CVector v2)
        {
            // glColor is allowed inside glBegin/glEnd, and it applies to the vertices that follow.
            OpenGL.glBegin(OpenGL.GL_LINES);

            // White lines when the flag is set, black otherwise, so lines contrast with the
            // background.
            if (blackColorOnBackground)
                OpenGL.glColor3f(1.0f, 1f, 1f);
            else
                OpenGL.glColor3f(0f, 0f, 0f);

            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }
        public void drawLine(SOMComponets.Util.CVector v1, SOMComponets.Util.CVector v2, Color color)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);
            
            OpenGL.glColor3ub(color.R, color.G, color.B);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }
        public void drawLine(SOMComponets.Util.CVector v1, SOMComponets.Util.CVector v2, Color color1, Color color2)
        {
            OpenGL.glBegin(OpenGL.GL_LINES);

            OpenGL.glColor3ub(color1.R, color1.G, color1.B);
            OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            // Setting a color per vertex with smooth shading blends the line from color1 to
            // color2.
            OpenGL.glColor3ub(color2.R, color2.G, color2.B);
            OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.glEnd();
        }
        /// <summary>
        /// Dibuja un punto del color intensidaad sumColor de verde.  
        /// </summary>
        public void drawGPointZ(SOMComponets.Util.CVector v, float sumColor)
        {
            // Here zero maps to red, not blue as in drawGPoint.
            if (sumColor == 0)
                OpenGL.glColor3f(1f, 0f, 0f);
            else
                OpenGL.glColor3f(1f - sumColor, 0f + sumColor, 0f);
            OpenGL.glBegin(OpenGL.GL_POINTS);
            // The point height comes from sumColor, not v.z: a value of 0.5 is drawn at z = 1.
            OpenGL.glVertex3f(v.x, v.y, sumColor * 2);
            OpenGL.glEnd();
        }
        #endregion
        #region metodos de mouse y teclado
        /// <summary>
        /// Evento cuando cambia de tamaño la ventana
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Routes the resize through reshape, which also calls the base handler.
            reshape(e);
        }

        /// <summary>
        /// Calcula los numeros magicos cuanod cambia de tamaago la ventana 
        /// </summary>
        public void reshape(EventArgs e) 
        {
            // The base handler runs before the projection is rebuilt.
            base.OnSizeChanged(e);
            Size r = this.Size;
            // A zero-height control makes the ratio infinity or NaN because this is double
            // division.
            double aspectRatio = (double)r.Width / (double)r.Height;

            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            OpenGL.glLoadIdentity();

            // Create a perspective projection matrix with a 45 degree
            // field-of-view, the screen's aspect ratio, and a near and
            // far clipping plane.
            GLU.gluPerspective(45.0, aspectRatio, 0.1f, 100.0f);

            // Leaves the modelview matrix current and reset, which the later drawing code relies
            // on.
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            OpenGL.glLoadIdentity();
        }


        /// <summary>
        /// Evento del mouse cuando presiona el el botton de t1ma.. para rotar la camara
        /// </summary>
        public void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
               SOMComponets.Util.Point currentMousePosition = new SOMComponets.Util.Point(e.X, e.Y, 0);
               // Rotates only while the left button is held; any move still triggers a repaint.
               if (e.Button.Equals(MouseButtons.Left))
               {
                   float xOffset = 0; ;
                   float yOffset = 0; ;
                   // A 100 pixel drag becomes 0.1 in the rotation call; lastMousePosition must be
                   // set by MouseDown first.
                   xOffset = (float)(lastMousePosition.x - currentMousePosition.x) / 1000;
                   yOffset = (float)(lastMousePosition.y - currentMousePosition.y) / 1000;
                   //Rotación de la Camara
                   camera.RotatePosition(-yOffset, 1, 0, 0);
                   camera.RotatePosition(xOffset, 0, 1, 0);
                   // Vertical drag rotates about both X and Z, in opposite directions.
                   camera.RotatePosition(yOffset, 0, 0, 1);

                   // Each delta is taken from the previous move, not the press point, so rotation
                   // adds up step by step.
                   lastMousePosition = currentMousePosition;
               }
            
            Refresh();
        }


        /// <summary>
        /// Evento de teclado del control...
        /// </summary>
        public void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Strafe is recomputed from the current view before each key so sideways moves follow
            // camera rotation.
            camera.m_vStrafe = SOMComponets.Util.CVector.Normalize(SOMComponets.Util.CVector.Cross(camera.m_vView - camera.m_vPosition, camera.m_vUpVector));
            
            float speed = 0.2f; //velocidad
            
            // Ifs rather than else-ifs; each key event has one KeyCode, so only one branch fires.
            if (e.KeyCode.Equals(Keys.Up)||e.KeyCode.Equals(Keys.W)) //acercarse
                camera.MoveCamera(speed);
            if (e.KeyCode.Equals(Keys.Down)||e.KeyCode.Equals(Keys.S)) //alejarse
                camera.MoveCamera(-speed);
            if (e.KeyCode.Equals(Keys.Left)||e.KeyCode.Equals(Keys.A))//strefar izquierda
                camera.StrafeCamera(speed);
            if (e.KeyCode.Equals(Keys.Right)||e.KeyCode.Equals(Keys.D)) // strefar derecha
                camera.StrafeCamera(-speed);
            if (e.KeyCode.Equals(Keys.X))
                camera.RotatePosition(0.02f, 1, 0, 0);
            if (e.KeyCode.Equals(Keys.Y))
                camera.RotatePosition(0.02f, 0, 1, 0);
            if (e.KeyCode.Equals(Keys.Z))
            {
                try
                {
                    camera.RotatePosition(0.02f, 0, 0, 1);
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message+" \n "+err.StackTrace);
                }
            }
            Refresh();
        }


        /// <summary>
        /// Evento del mouse cuando se presiona el clic
        /// </summary>
        public void UserControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Left))
            {
                 lastMousePosition = new SOMComponets.Util.Point(e.X, e.Y, 0);
            }
        }


        #endregion
        private void drawLabel(SOMComponets.NET.Neuron n, float x, float y)
        {
            // Scale is not undone by glScaled(1,1,1) and the translate is applied before scaling,
            // so the matrix drifts after each call.
            OpenGL.glTranslated(x, y, 0);
            OpenGL.glScaled(0.08, 0.08, 0.08);
            myFont.DrawString(n.name);
            OpenGL.glTranslated(-x, -y, 0);
            OpenGL.glScaled(1, 1, 1);
        }
    }
}
