using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CsGL.OpenGL;
using SOMComponets.Util;
using SOMComponets.NET;
using System.Drawing.Imaging;
using SOMComponets.NET.Batch;

namespace SOMComponets.garderel
{
    /// <summary>
    /// User control for the GARDEREL library OpenGL visualization. Most of the drawing and interaction work is done here. Three basic methods must be overrided: glDraw, glInit and glResize
    /// </summary>
    public class GARDERELUserBatchControl : GARDERELUserControl
    {
        /// <summary>
        /// Constructor creates user control an initialize all coomponents.
        /// </summary>
        public GARDERELUserBatchControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;


        /// <summary> 
        /// Creates the usercontrol
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "GARDERELUserBatchControl";
            this.Size = new System.Drawing.Size(520, 504);
            this.KeyDown += new KeyEventHandler(UserControl_KeyDown);
            this.MouseMove += new MouseEventHandler(UserControl_MouseMove);
            this.MouseDown += new MouseEventHandler(UserControl_MouseDown);
        }
        #endregion


        /// <summary>
        /// Called when size is changed.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            reshape(e);
        }

        /// <summary>
        /// Called when visualization is requested
        /// </summary>
        public override void glDraw()
        {
            // Clear
            if (blackColorOnBackground)
            {
                OpenGL.glClearColor(0.0f, 0.0f, 0.0f, 1f);
            }
            else
            {
                OpenGL.glClearColor(1.0f, 1.0f, 1.0f, 1f);
            }
            // The depth buffer is cleared together with the colour buffer, so the previous frame's
            // depth cannot hide this one.
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            // Resets the modelview matrix before camera.Look(), otherwise the camera transform
            // would build up from frame to frame.
            OpenGL.glLoadIdentity();

            // Move the camera to its position
            camera.Look();


            // Draw all the objects in lists (make it first, because it is transparent)
            for (int i = 0; i < lists.Count; i++)
            {
                OpenGL.glCallList((uint)lists[i]);
            }

            // Draw the rest of the neural net
            if (net != null)
            {
                drawNet();
            }

            // Saving happens before the buffer swap, while the frame is still in the back buffer.
            if (saveIma)
                saveImage();

            // Swap buffers
            if (swapBuffer)
            {
                this.Context.SwapBuffer();
            }
        }

        /// <summary>
        /// Inits the neural net without training
        /// </summary>
        /// <param name="ne">Dimension of the data</param>
        /// <param name="ns">Number of neurons</param>
        /// <param name="random">Random weights inicialization</param>
        /// <param name="size">Area to inicialize. Should be odd number (so it could go from -size/2 to size/2)</param>
        public void initNet(int ne, int ns, bool random, double size)
        {
            // Carries over the previous net's parameters. The size argument has no effect.
            if (net != null)
            {                               
                net = new BatchSOM(ne, ns, random, net.somParameters);
            }
            else
            {
                net = new BatchSOM(ne, ns, random);
            }
            glDraw();
        }

        /// <summary>
        /// Inits the neural net without training
        /// </summary>
        /// <param name="ne">Dimension of the data</param>
        /// <param name="ns">Number of neurons</param>
        /// <param name="random">Random weights inicialization</param>
        public void initNet(int ne, int ns, bool random)
        {
            if (net != null)
            {
                net = new BatchSOM(ne, ns, random, net.somParameters);
            }
            else
            {
                net = new BatchSOM(ne, ns, random);
            }
            glDraw();
        }

        private void drawNet(Net net)
        {
            // The new display list is started before the old one is deleted; listSom then records
            // the list now in use.
            uint lista = Initlista();
            if (listSom != 0)
            {
                delLista(listSom);
            }
            listSom = lista;
            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {
                    // Only w[0] and w[1] are drawn, so z is flattened to 0; neurons need at least
                    // 2 weights.
                    CVector posPunto = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], 0f);
                    if (i + 1 < net.ns)
                    {
                        drawLine(posPunto, new CVector((float)net.neurons[i + 1][j].w[0], (float)net.neurons[i + 1][j].w[1], 0f));
                    }
                    if (j + 1 < net.ns)
                    {
                        drawLine(posPunto, new CVector((float)net.neurons[i][j + 1].w[0], (float)net.neurons[i][j + 1].w[1], 0f));
                    }
                }
            }
            endLista(lista);
        }

        /// <summary>
        /// Draw the SOM net onto the screen
        /// </summary>
        private void drawNet()
        {
            //Starts drawing
            OpenGL.glPointSize(3.0f);
            //Time to rotate?
            if (training && rotate)
            {
                // Turns 0.02 per frame about the Y axis, and only while training.
                camera.RotatePosition(0.02f, 0, 1, 0);
            }
            //Converts net positions to 3D
            {
                // is2d becomes false at the first 3-weight neuron and never goes back, so all nets
                // are assumed to have one dimension throughout.
                bool is2d = true;
                if (X != null && !training)
                {
                    // The average distances are computed before reading minUM and maxUM so the
                    // shading uses up-to-date values.
                    calculateProm();
                }
                // If all averages are equal, region is 0 and the shade becomes NaN (0/0).
                double region = (double)(net.maxUM - net.minUM);
                double min = net.minUM;
                for (int i = 0; i < net.ns; i++)
                {
                    for (int j = 0; j < net.ns; j++)
                    {
                        //Obtenemos la posición del punto
                        CVector posPunto = null;
                        if (net.neurons[i][j].w.Length == 3)
                        {
                            is2d = false;
                            posPunto = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], (float)net.neurons[i][j].w[2]);
                        }
                        else
                        {
                            posPunto = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], 0);
                        }
                        if (X != null && !training)
                        {
                            // The shade is scaled to [0, 1]: min maps to 0 and max maps to 1.
                            drawGPoint(posPunto, (float)((net.neurons[i][j].promUM - min) / region));
                        }
                        else
                        {
                            this.drawRPoint(posPunto);
                        }

                        //Dibuja las lineas de unión
                        if (i + 1 < net.ns)
                        {
                            if (is2d)
                            {
                                CVector posPunto1 = new CVector((float)net.neurons[i + 1][j].w[0], (float)net.neurons[i + 1][j].w[1], 0f);
                                drawLine(posPunto, posPunto1);
                            }
                            else
                            {
                                CVector posPunto1 = new CVector((float)net.neurons[i + 1][j].w[0], (float)net.neurons[i + 1][j].w[1], (float)net.neurons[i + 1][j].w[2]);
                                drawLine(posPunto, posPunto1);
                            }
                        }
                        if (j + 1 < net.ns)
                        {
                            if (is2d)
                            {
                                CVector posPunto1 = new CVector((float)net.neurons[i][j + 1].w[0], (float)net.neurons[i][j + 1].w[1], 0f);
                                drawLine(posPunto, posPunto1);
                            }
                            else
                            {
                                CVector posPunto1 = new CVector((float)net.neurons[i][j + 1].w[0], (float)net.neurons[i][j + 1].w[1], (float)net.neurons[i][j + 1].w[2]);
                                drawLine(posPunto, posPunto1);
                            }
                        }
                    }
                }
            }
            // Restores the point size of 2 after drawing the neurons at size 3.
            OpenGL.glPointSize(2.0f);
        }
    }
}
