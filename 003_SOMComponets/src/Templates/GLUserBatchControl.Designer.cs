using System;
using System.Windows.Forms;
using CsGL.OpenGL;
using SOMComponets.NET.Batch;
using SOMComponets.Util;
using System.Collections;
using System.Drawing;
using OpenGL = CsGL.OpenGL;

namespace SOMComponets.Templates
{
    public class GLUserBatchControl : OpenGLControl
    {
        public int iter;
        public double[][] X;
        public BatchSOM net;
        public Camera camera;
        public Util.Point lastMousePosition;
        public uint listSom;
        public bool training;

        public ArrayList lists = new ArrayList();
        public int numListas;
        public int images;
        public bool saveIma;
        public bool video;
        public bool frec;

        public GDITextureFont myFont;
        public ArrayList features;

        private System.ComponentModel.Container components;
        public bool prof = true;
        public bool blackColorOnBackground = true;

        public GLUserBatchControl()
        {
            InitializeComponent();
            camera = new Camera();
            myFont = new GDITextureFont(new System.Drawing.Font("Arial", 7.8f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))));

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
            this.Name = "GLUserBatchControl";
            this.Size = new System.Drawing.Size(504, 472);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseDown);
        }
        protected override void InitGLContext()
        {
            OpenGL.OpenGL.glShadeModel(OpenGL.OpenGL.GL_SMOOTH);
            OpenGL.OpenGL.glClearDepth(1.0f);
            OpenGL.OpenGL.glEnable(OpenGL.OpenGL.GL_DEPTH_TEST);
            OpenGL.OpenGL.glDepthFunc(OpenGL.OpenGL.GL_LEQUAL);
            OpenGL.OpenGL.glHint(OpenGL.OpenGL.GL_PERSPECTIVE_CORRECTION_HINT, OpenGL.OpenGL.GL_NICEST);
            OpenGL.OpenGL.glPointSize(2f);
        }

        public void initialsCameraValues()
        {
            camera.initialsValues();
            camera.Look();
            this.Refresh();

        }

        public override void glDraw()
        {
        }

        public void saveImage()
        {
            byte[] buffer = new byte[Width * Height * 3];
            OpenGL.OpenGL.glPixelStorei(OpenGL.OpenGL.GL_PACK_ALIGNMENT, 1);

            OpenGL.OpenGL.glReadBuffer(OpenGL.OpenGL.GL_FRONT);
            OpenGL.GL.glReadPixels(0, 0, Width, Height, OpenGL.OpenGL.GL_RGB, OpenGL.OpenGL.GL_UNSIGNED_BYTE, buffer);
            System.Drawing.Bitmap imagen = new System.Drawing.Bitmap(this.Width, this.Height, this.CreateGraphics());

            for (int y = Height - 1; y >= 0; y--)
            {
                for (int x = 0; x < Width; x++)
                {
                    imagen.SetPixel(x, y, System.Drawing.Color.FromArgb(((int)buffer[3 * y * Width + 3 * x]),
                    ((int)buffer[3 * y * Width + 3 * x + 1]),
                    ((int)buffer[3 * y * Width + 3 * x + 2])));
                }
            }

            imagen.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
            imagen.Save("image" + images + ".jpg");
            images++;


        }
        public void saveImage(string fileName)
        {
            byte[] buffer = new byte[Width * Height * 3];
            OpenGL.OpenGL.glPixelStorei(OpenGL.OpenGL.GL_PACK_ALIGNMENT, 1);
            OpenGL.OpenGL.glReadBuffer(OpenGL.OpenGL.GL_FRONT);
            OpenGL.GL.glReadPixels(0, 0, Width, Height, OpenGL.OpenGL.GL_RGB, OpenGL.OpenGL.GL_UNSIGNED_BYTE, buffer);
            System.Drawing.Bitmap imagen = new System.Drawing.Bitmap(this.Width, this.Height, this.CreateGraphics());

            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    imagen.SetPixel(x, y, System.Drawing.Color.FromArgb(((int)buffer[3 * y * Width + 3 * x]),
                    ((int)buffer[3 * y * Width + 3 * x + 1]),
                    ((int)buffer[3 * y * Width + 3 * x + 2])));
                }
            }

            imagen.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
            imagen.Save(fileName);


        }

        public uint Initlista()
        {
            uint graList = OpenGL.OpenGL.glGenLists(numListas + 1);
            OpenGL.OpenGL.glNewList(graList, OpenGL.OpenGL.GL_COMPILE);

            return graList;
        }

        public void endLista(uint graList)
        {
            OpenGL.OpenGL.glEndList();
            lists.Add(graList);
            numListas++;

        }

        public void delLista(uint list_)
        {
            OpenGL.OpenGL.glDeleteLists(list_, 1);
            lists.Remove(list_);
            numListas--;

        }

        private void translate(float x, float y, float z)
        {

            OpenGL.OpenGL.glTranslatef(0f, 0f, -6f);

        }
        private void changeScale(float x, float y, float z)
        {

            OpenGL.OpenGL.glScalef(x, y, z);

        }
        public void drawEjes(float size)
        {

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINES);

            {

                OpenGL.OpenGL.glColor3f(0, 1, 0);
                OpenGL.OpenGL.glVertex3f(-size, 0, 0);
                OpenGL.OpenGL.glVertex3f(size, 0, 0);

                OpenGL.OpenGL.glColor3f(1, 0, 0);
                OpenGL.OpenGL.glVertex3f(0, -size, 0);
                OpenGL.OpenGL.glVertex3f(0, size, 0);
                OpenGL.OpenGL.glEnd();


            }
        }

        public void drawEjes3(float size)
        {

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINES);

            {

                OpenGL.OpenGL.glColor3f(0, 1, 0);
                OpenGL.OpenGL.glVertex3f(-size, 0, 0);
                OpenGL.OpenGL.glVertex3f(size, 0, 0);
            
                OpenGL.OpenGL.glColor3f(1, 0, 0);
                OpenGL.OpenGL.glVertex3f(0, -size, 0);
                OpenGL.OpenGL.glVertex3f(0, size, 0);
            
                OpenGL.OpenGL.glColor3f(0, 0, 1);
                OpenGL.OpenGL.glVertex3f(0, 0, -size);
                OpenGL.OpenGL.glVertex3f(0, 0, size);
            
                OpenGL.OpenGL.glEnd();

            }
        }


        public void drawPoint(CVector v)
        {
          
            if (blackColorOnBackground)
            {
                OpenGL.OpenGL.glColor3f(0, 1, 0);
                OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
                {
                    OpenGL.OpenGL.glVertex3f(v.x, v.y, v.z);
                    OpenGL.OpenGL.glEnd();
                }
            }
            else
            {
                drawBPoint(v);

            }
        }

        public void drawPoint(CVector v, System.Drawing.Color color)
        {
            OpenGL.OpenGL.glColor3ub(color.R, color.G, color.B);

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
            {
                OpenGL.OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.OpenGL.glEnd();
            }

        }

        public void drawGPoint(CVector v)
        {
            //Verde
            OpenGL.OpenGL.glColor3f(0, 1, 0);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
            {
                OpenGL.OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.OpenGL.glEnd();
            }
        }


        public void drawRPoint(CVector v)
        {
            //Rojo
            OpenGL.OpenGL.glColor3f(1, 0, 0);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
            {
                OpenGL.OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.OpenGL.glEnd();

            }
        }
        public void drawBPoint(CVector v)
        {
            //Azul
            OpenGL.OpenGL.glColor3f(0, 0, 1);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
            {
                OpenGL.OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.OpenGL.glEnd();

            }
        }

        public void drawAPoint(CVector v, float sumColor)
        {
            // Azul/ Amarillo
            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 0, 1);
            else
                OpenGL.OpenGL.glColor3f(1, 1 - sumColor, 0);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
            {
                OpenGL.OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.OpenGL.glEnd();
            }
        }
        public void drawGPoint(CVector v, float sumColor)
        {
            // Azul/ Verde
            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 0, 1);
            else
                OpenGL.OpenGL.glColor3f(1 - sumColor, 0 + sumColor, 0);
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
            {
                OpenGL.OpenGL.glVertex3f(v.x, v.y, v.z);
                OpenGL.OpenGL.glEnd();
            }
        }

        public void drawLine(CVector v1, CVector v2)
        {
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINES);
            //Blanco
            if (blackColorOnBackground)
            {
                OpenGL.OpenGL.glColor3f(1, 1, 1);
            }
            else
            {
                OpenGL.OpenGL.glColor3f(0, 0, 0);
            }
            OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.OpenGL.glEnd();
        }

        public void drawLine(CVector v1, CVector v2, System.Drawing.Color color)
        {
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINES);

            OpenGL.OpenGL.glColor3ub(color.R, color.G, color.B);
            OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            OpenGL.OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.OpenGL.glEnd();
        }

        public void drawLine(CVector v1, CVector v2, System.Drawing.Color color1, System.Drawing.Color color2)
        {
            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_LINES);

            OpenGL.OpenGL.glColor3ub(color1.R, color1.G, color1.B);
            OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z);

            OpenGL.OpenGL.glColor3ub(color2.R, color2.G, color2.B);
            OpenGL.OpenGL.glVertex3f(v2.x, v2.y, v2.z);
            OpenGL.OpenGL.glEnd();
        }



        public void drawPlaneUM(int i, int j)
        {

            float division = (float)15 / (float)net.ns;

            double minUM = net.minUM;
            double mayorMmenosMin = net.maxUM - net.minUM;
            float valx = ((float)net.neurons[i][j].ia) * division - (float)7.5;
            float valy = ((float)net.neurons[i][j].ja) * division - (float)7.5;        
            CVector v1 = new CVector(valx, valy, (float)((net.neurons[i][j].promUM - minUM) / mayorMmenosMin));

            float sumColor = (float)v1.z;

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(1, 1, 0);
            else
                OpenGL.OpenGL.glColor3f(1, 1 - sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z * 2);

            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);

            valx = ((float)net.neurons[i][j + 1].ia) * division - (float)7.5;
            valy = ((float)net.neurons[i][j + 1].ja) * division - (float)7.5;
            v1 = new CVector(valx, valy, (float)((net.neurons[i][j + 1].promUM - minUM) / mayorMmenosMin));
            sumColor = (float)v1.z;

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(1, 1, 0);
            else
                OpenGL.OpenGL.glColor3f(1, 1 - sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z * 2);
            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);


            valx = ((float)net.neurons[i + 1][j + 1].ia) * division - (float)7.5;
            valy = ((float)net.neurons[i + 1][j + 1].ja) * division - (float)7.5;            
            v1 = new CVector(valx, valy, (float)((net.neurons[i + 1][j + 1].promUM - minUM) / mayorMmenosMin));
            sumColor = (float)v1.z;

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(1, 1, 0);
            else
                OpenGL.OpenGL.glColor3f(1, 1 - sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z * 2);

            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);


            valx = ((float)net.neurons[i + 1][j].ia) * division - (float)7.5;
            valy = ((float)net.neurons[i + 1][j].ja) * division - (float)7.5;            
            v1 = new CVector(valx, valy, (float)((net.neurons[i + 1][j].promUM - minUM) / mayorMmenosMin));
            sumColor = (float)v1.z;

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(1, 1, 0);
            else
                OpenGL.OpenGL.glColor3f(1, 1 - sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z * 2);
            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);
            OpenGL.OpenGL.glEnd();
        }

        public void drawString(CVector v, string s, double scale)
        {
            OpenGL.OpenGL.glColor3f(1, 1, 1);

            OpenGL.OpenGL.glPushMatrix();//save state
            OpenGL.OpenGL.glTranslated(v.x, v.y, v.z);

            OpenGL.OpenGL.glScaled(scale, scale, scale);

            myFont.DrawString(s);
            OpenGL.OpenGL.glPopMatrix();//restore state
        }

        
        public void drawPlaneFrec(int i, int j)
        {

            float division = (float)15 / (float)net.ns;
            float valx = ((float)net.neurons[i][j].ia) * division - (float)7.5;
            float valy = ((float)net.neurons[i][j].ja) * division - (float)7.5;
            
            CVector v1 = new CVector(valx, valy,((float)net.neurons[i][j].voronoiVectors.Count/(float) net.maxFrec));
            float sumColor = (float)v1.z;

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);
           
            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 1, 0);
            else
                OpenGL.OpenGL.glColor3f(0 + sumColor, 1- sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z);

            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);

            


            valx = ((float)net.neurons[i][j + 1].ia) * division - (float)7.5;
            valy = ((float)net.neurons[i][j + 1].ja) * division - (float)7.5;
           
            v1 = new CVector(valx, valy, ((float)net.neurons[i][j+1].voronoiVectors.Count / (float)net.maxFrec));
            sumColor = (float)v1.z;
            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 1, 0);
            
            else
                OpenGL.OpenGL.glColor3f(0 + sumColor, 1 - sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z);
            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);


           

            valx = ((float)net.neurons[i + 1][j + 1].ia) * division - (float)7.5;
            valy = ((float)net.neurons[i + 1][j + 1].ja) * division - (float)7.5;
           
            v1 = new CVector(valx, valy, ((float)net.neurons[i + 1][j + 1].voronoiVectors.Count / (float)net.maxFrec));
            sumColor = (float)v1.z;

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 1, 0);
            
            else
                OpenGL.OpenGL.glColor3f(0 + sumColor, 1- sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z);

            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);


            valx = ((float)net.neurons[i + 1][j].ia) * division - (float)7.5;
            valy = ((float)net.neurons[i + 1][j].ja) * division - (float)7.5;
            
            v1 = new CVector(valx, valy,((float)net.neurons[i + 1][j].voronoiVectors.Count / (float)net.maxFrec));
            sumColor = (float)v1.z;

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 1, 0);
            
            else
                OpenGL.OpenGL.glColor3f(0 + sumColor, 1 - sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, v1.z);

            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);
            
            OpenGL.OpenGL.glEnd();
        }
        public void drawPlaneAc(int i, int j,BatchNeuron win)
        {
            float division = (float)15 / (float)net.ns;

            float mayor = (float)getMasAlejado(win);

            CVector v1 = new CVector((float)net.neurons[i][j].ia * division - (float)7.5, 
                (float)net.neurons[i][j].ja * division - (float)7.5,  
                (float)(net.neurons[i][j].activacion - win.activacion) / mayor );

            float sumColor = (float)v1.z;

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_QUADS);

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 0, 1);

            else
                OpenGL.OpenGL.glColor3f(1 - sumColor, 0 + sumColor, 0);
            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, -v1.z * 2);

            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);


            v1 = new CVector((float)net.neurons[i][j+1].ia * division - (float)7.5,
                (float)net.neurons[i][j+1].ja * division - (float)7.5,
                (float)(net.neurons[i][j+1].activacion - win.activacion) / mayor);
            
            sumColor = (float)v1.z;
            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(0, 0, 1);

            else
                OpenGL.OpenGL.glColor3f(1 - sumColor, 0 + sumColor, 0);

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, -v1.z * 2);
            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);

            v1 = new CVector((float)net.neurons[i + 1][ j + 1].ia * division - (float)7.5,
                (float)net.neurons[i + 1][j + 1].ja * division - (float)7.5,
                (float)(net.neurons[i + 1][j + 1].activacion - win.activacion) / mayor);
            
            sumColor = (float)v1.z;
            sumColor = (float)v1.z;
            if (sumColor == 0)

                OpenGL.OpenGL.glColor3f(0, 0, 1);

            else
            {
                OpenGL.OpenGL.glColor3f(1 - sumColor, 0 + sumColor, 0);
            }

            if (prof)

                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, -v1.z * 2);

            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);

            v1 = new CVector((float)net.neurons[i + 1][j].ia * division - (float)7.5,
                (float)net.neurons[i + 1][j].ja * division - (float)7.5,
                (float)(net.neurons[i + 1][j].activacion - win.activacion) / mayor);
            
            sumColor = (float)v1.z;
            sumColor = (float)v1.z;
            if (sumColor == 0)

                OpenGL.OpenGL.glColor3f(0, 0, 1);

            else
            {
                OpenGL.OpenGL.glColor3f(1 - sumColor, 0 + sumColor, 0);
            }

            if (prof)
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, -v1.z * 2);
            else
                OpenGL.OpenGL.glVertex3f(v1.x, v1.y, 0);
            
            OpenGL.OpenGL.glEnd();
        }

        public void drawGPointZ(CVector v, float sumColor)
        {
            //Rojo/Verde

            if (sumColor == 0)
                OpenGL.OpenGL.glColor3f(1, 0, 0);
            else
                OpenGL.OpenGL.glColor3f(1 - sumColor, 0 + sumColor, 0);

            OpenGL.OpenGL.glBegin(OpenGL.OpenGL.GL_POINTS);
            {
                OpenGL.OpenGL.glVertex3f(v.x, v.y, sumColor * 2);
                OpenGL.OpenGL.glEnd();
            }

        }

        public void calculateProm()
        {
            double value = net.neurons[0][0].promUM = getPromU(0, 0);
            double min = value;
            int maxF = 0;
            double aux;
            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons[i].Length; j++)
                {
                    aux = getPromU(i, j);
                    net.neurons[i][j].promUM = aux;
                    if (aux < value)
                        value = aux;
                    if (aux > min)
                        min = aux;
                    if (maxF < net.neurons[i][j].voronoiVectors.Count)
                        maxF = net.neurons[i][j].voronoiVectors.Count;
                }
            }
            net.minUM = value;
            net.maxUM = min;
            net.maxFrec = maxF;
        }

        public double getPromU(int i, int j)
        {
            return net.getPromU(i, j);
        }

        public void calculateFrec()
        {
            MessageBox.Show("Metodo Calcular Frec");
        }

        public double getMasAlejado(BatchNeuron win)
        {
            double mayor = 0;
            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {
                    double dist =net.neurons[i][j].activacion - win.activacion;

                    if(dist > mayor)
                        mayor = dist;
                }
            }
            return mayor;
        
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            reshape(e);
        }
       
        public void reshape(EventArgs e)
        {
            base.OnSizeChanged(e);
            System.Drawing.Size size = Size;
            double aspect = (double)size.Width / (double)size.Height;

            OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_PROJECTION);
            OpenGL.OpenGL.glLoadIdentity();
            OpenGL.GLU.gluPerspective(45.0, aspect, 0.1f, 100);

            OpenGL.OpenGL.glMatrixMode(OpenGL.OpenGL.GL_MODELVIEW);
            OpenGL.OpenGL.glLoadIdentity();
        }

        public void UserControl_MouseMove(object sender, MouseEventArgs e)
        {
            Util.Point temp = new Util.Point(e.X, e.Y, 0);

            if (e.Button == MouseButtons.Left)
            {
                float angleY = 0.0f;
                float angleZ = 0.0f;
                angleY = (float)(lastMousePosition.x - temp.x) / 1000;
                angleZ = (float)(lastMousePosition.y - temp.y) / 1000;

                camera.RotatePosition(-angleZ, 1, 0, 0);
                camera.RotatePosition(angleY, 0, 1, 0);
                camera.RotatePosition(angleZ, 0, 0, 1);

                lastMousePosition = temp;
            }
            this.Refresh();
        }

        public void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            {
                camera.m_vStrafe = CVector.Normalize(CVector.Cross((camera.m_vView - camera.m_vPosition), camera.m_vUpVector));

                float speed = 0.2f;
                if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.W)) { camera.MoveCamera(speed); }//adelante

                if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.S)) { camera.MoveCamera(-speed); }//Atras

                if ((e.KeyCode == Keys.Left) || (e.KeyCode == Keys.A)) { camera.StrafeCamera(speed); }//izquierda
                if ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.D)) { camera.StrafeCamera(-speed); }//derecha

                if (e.KeyCode == Keys.X) { camera.RotatePosition(0.02f, 1, 0, 0); }//XRotacion
                if (e.KeyCode == Keys.Y) { camera.RotatePosition(0.02f, 0, 1, 0); }//YRotacion
                if (e.KeyCode == Keys.Z)
                {
                    try
                    {
                        camera.RotatePosition(0.02f, 0, 0, 1);
                    }
                    catch (Exception ex)
                    { MessageBox.Show(ex.Message + " \n " + ex.StackTrace); }
                }
                this.Refresh();
            }
        }

        public void UserControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                lastMousePosition = new Util.Point(e.X, e.Y, 0);
            }
        }

        private void drawLabel(BatchNeuron n, float x, float y)
        {
            OpenGL.OpenGL.glTranslated(x, y, 0);



            OpenGL.OpenGL.glScaled(0.08, 0.08, 0.08);
            myFont.DrawString(n.name);
            OpenGL.OpenGL.glTranslated(-x, -y, 0);
            OpenGL.OpenGL.glScaled(1, 1, 1);
        }
    }
}
