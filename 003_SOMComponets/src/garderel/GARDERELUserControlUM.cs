/*
 * Draws a grid of neurons held in `net` with OpenGL, painting one chosen per-neuron quantity on
 * each cell: hit frequency, averaged neighbour values, weight colours, a single weight component
 * or quantization error. setMapType stores the mode and first computes what that mode needs, such
 * as frequencies and their maximum, the averages, or the component range. glDraw then clears the
 * screen, places the camera, replays the stored display lists and redraws the grid in the stored
 * mode. grabaLista records the same grid drawing into a display list held in listSom. Call
 * setComponentMap before setMapType(COMPONENTE), because the component range is computed from
 * componentToDraw.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CsGL.OpenGL;
using SOMComponets.Util;
using SOMComponets.Templates;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace SOMComponets.garderel
{
    /// <summary>
    /// OpenGL control that adds neuron-grid map drawing and image export to GLUserControl, reading
    /// the network, camera and display-list state the base class holds.
    /// </summary>
    public class GARDERELUserControlUM : GLUserControl
    {
        private ComponentMap compMapType;
        /// <summary>
        /// Index into each neuron's weight array w, used by COMPONENTE mode both for drawing and
        /// for the min/max scan.
        /// </summary>
        private int componentToDraw;
        private System.ComponentModel.Container components;
        public GARDERELUserControlUM()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }
        #region Propiedades
        /// <summary>
        /// Gets or sets the prof flag held by the base control; this class only passes the value
        /// through.
        /// </summary>
        public Boolean Surface
        {

            get
            {
                return prof;
            }
            set
            {
                prof = value;
            }
        }
        #endregion
        #region definicion de codigo general

        #region Propiedades
        #endregion

        /// Clean up any resources being used.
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

        /// <summary>
        /// Drawing mode used by glDraw and grabaLista; it is assigned only through setMapType.
        /// </summary>
        private mapsType mType;

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            // 
            // GARDERELUserControl
            // 
            this.Name = "GARDERELUserControlG";
            this.Size = new System.Drawing.Size(552, 552);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(UserControl_KeyDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(UserControl_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(UserControl_MouseDown);
        }
        #endregion
        #region reescritura de metodos

        /// <summary>
        /// Passes every size change to reshape from the base class.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            reshape(e);
        }
        /// <summary>
        /// Runs in a fixed order: clear colour, clear colour and depth buffers, reset the matrix,
        /// apply the camera, then draw, so stale transforms never carry over between frames.
        /// </summary>
        public override void glDraw()
        {
            if (blackColorOnBackground)
            {
                OpenGL.glClearColor(0f, 0f, 0f, 1.0f);
            }
            else
            {
                OpenGL.glClearColor(1.0f, 1.0f, 1.0f, 1.0f);
            }
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            OpenGL.glLoadIdentity();
            camera.Look();
            // Each stored entry is cast to uint and replayed as a display list id, before the live
            // grid is drawn.
            for (int i = 0; i < lists.Count; i++)
            {
                OpenGL.glCallList((uint)lists[i]);
            }
            // With no network loaded only the background and stored lists appear.
            if (net != null)
            {
                drawNetU(mType);
            }
            // When swapBuffer is false the frame stays in the back buffer, for example for a later
            // capture.
            if (swapBuffer)
            {
                this.Context.SwapBuffer();
            }
        }

        /// <summary>
        /// Records the current grid drawing into a new display list and keeps its id in listSom;
        /// does nothing when net is null.
        /// </summary>
        public void grabaLista()
        {
            if (net != null)
            {
                // A listSom of 0 means no list has been recorded yet; otherwise the old list is
                // deleted first so repeated calls replace it instead of piling up lists.
                if (listSom != 0)
                {
                    this.delLista(listSom);
                }
                UInt32 list = this.Initlista();
                drawNetU(mType);
                this.endLista(list);
                listSom = list;
            }
        }
        /// <summary>
        /// Saves an image of the current window to a file 
        /// </summary>
        /// <param name="fileName">The name of the file</param>
        public void saveImagUM1(String fileName)
        {
            // Renders the context to a bitmap and hands it to saveImageNet together with the file
            // name.
            this.saveImageNet(fileName, this.Context.ToImage());
        }
        public Bitmap getImage()
        {
            return this.Context.ToImage();
        }
        /// <summary>
        /// Define the type of mapping to be drawn
        /// </summary>
        /// <param name="mptype">The map type</param>
        public void setMapType(mapsType mptype)
        {
            this.mType = mptype;
            // The precomputation runs on every mode change, so switching to FRECUENCIA refreshes
            // the counts and the maximum before the next draw.
            calculateFrecUMComp(mptype);
        }
        /// <summary>
        /// Defines the components type to be drawn on componet type map
        /// </summary>
        /// <param name="compType">component index</param>
        public void setComponentMap(int compType)
        {
            // Only stores the index; the COMPONENTE min/max keep their old values until setMapType
            // is called again.
            this.componentToDraw = compType;
        }
        #region metodos de dibujado
        /// <summary>
        /// Flag-driven variant: recomputes frequencies and averages on each call, then picks
        /// frequency, colour or averaged-value painting from the frec and colores flags.
        /// </summary>
        private void drawNetU()
        {
            calculateFrec();
            calculateProm();
            // Maps grid indices into a 15-unit square centred on the origin: for ns = 10 the
            // factor is 1.5, so ia = 0 gives -7.5 and ia = 9 gives 6.0.
            float FactEscale = 15.0f / net.ns;
            // Covers cells with i and j below ns - 1; for ns = 10 both loops run from 0 to 8.
            for (int i = 0; i < net.ns - 1; i++)
                for (int j = 0; j < net.ns - 1; j++)
                {
                    float xpos_a = net.neurons[i][j].ia * FactEscale - 15 / 2.0f;
                    float ypos_a = net.neurons[i][j].ja * FactEscale - 15 / 2.0f;
                    CVector pos_a = new CVector(xpos_a, ypos_a, (float)net.neurons[i][j].voronoiVectors.Count / net.maxFrec);
                    CVector color = new CVector(net.neurons[i][j].w);
                    if (frec)
                    {
                        drawPlaneFrec(i, j);
                    }
                    else if (colores)
                    {
                        drawPlaneColors(i, j);
                    }
                    else
                    {
                        drawPlaneUM(i, j);
                    }
                    

                }
        }

        /// <summary>
        /// Precomputes only what the chosen mode reads; RGBCOLORS and QE match no case, so nothing
        /// is recalculated for them.
        /// </summary>
        private void calculateFrecUMComp(mapsType mptype)
        {
            switch (mptype)
            {
                case mapsType.FRECUENCIA:
                    this.calculateFrec();
                    this.findMaxFrec();
                    break;
                case mapsType.UMATRIX:
                    this.calculateProm();
                    break;
                case mapsType.COMPONENTE:
                    this.calculateMinAmdMaxOnComponent();
                    break;
            }
        }
        /// <summary>
        /// Mode-driven variant used by glDraw and grabaLista; a mode that matches no case draws
        /// nothing for that cell.
        /// </summary>
        private void drawNetU(mapsType mptype)
        {
            float FactEscale = 15.0f / net.ns;
            for (int i = 0; i < net.ns - 1; i++)
                for (int j = 0; j < net.ns - 1; j++)
                {
                    float xpos_a = net.neurons[i][j].ia * FactEscale - 15 / 2.0f;
                    float ypos_a = net.neurons[i][j].ja * FactEscale - 15 / 2.0f;
                    CVector pos_a = new CVector(xpos_a, ypos_a, (float)net.neurons[i][j].voronoiVectors.Count / net.maxFrec);
                    CVector color = new CVector(net.neurons[i][j].w);

                    switch (mptype)
                    {
                        case mapsType.FRECUENCIA:
                            drawPlaneFrec(i, j);
                            break;
                        case mapsType.UMATRIX:
                            drawPlaneUM(i, j);
                            break;
                        case mapsType.RGBCOLORS:
                            drawPlaneColors(i, j);
                            break;
                        case mapsType.COMPONENTE:
                            this.drawPlaneComp(i, j, this.componentToDraw);
                            break;
                        case mapsType.QE:
                            drawPlaneQE(i, j);
                            break;
                    }

                }
        }
        /// <summary>
        /// Draws neurons as points placed at their weight vectors, joined by lines to their right
        /// and lower grid neighbours. Each point is wrapped in a pick name for selection.
        /// </summary>
        private void drawNet()
        {

            OpenGL.glPointSize(3.0f);
            // While training with rotation on, each call turns the camera 0.02 about the vertical
            // axis.
            if (training && rotate)
            {
                camera.RotatePosition(0.02f, 0, 1, 0);
            }
            // Turns false once a neuron with three weights is seen and stays false, so the
            // neighbour lines drawn after that use three coordinates.
            Boolean dim2 = true;
            if (X != null && !training)
            {
                calculateProm();
            }
            float FactEscale = 15.0f / net.ns;
            double minUM = net.minUM;
            // Holds the range, not the maximum: with minUM 0.2 and maxUM 1.0 the range is 0.8, so
            // a promUM of 0.6 is coloured at 0.5.
            double maxUM = net.maxUM - minUM;

            for (int i = 0; i < net.ns; i++)
                for (int j = 0; j < net.ns; j++)
                {
                    CVector pos = null;
                    if (net.neurons[i][j].w.Length == 3)
                    {
                        dim2 = false;
                        pos = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], (float)net.neurons[i][j].w[2]);
                    }

                    else
                    {
                        pos = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], 0.0f);

                    }
                    // Pushes the neuron's nameUint so that OpenGL selection can report which
                    // neuron a pick hit.
                    OpenGL.glPushName(net.neurons[i][j].nameUint);
                    if (X != null && !training)
                    {
                        drawAPoint(pos, (float)((net.neurons[i][j].promUM - minUM) / maxUM));
                    }
                    else
                    {
                        drawRPoint(pos);
                    }
                    OpenGL.glPopName();
                    if (i + 1 < net.ns)
                    {
                        if (dim2)
                        {
                            drawLine(pos, new CVector((float)net.neurons[i + 1][j].w[0], (float)net.neurons[i + 1][j].w[1], 0.0f));
                        }
                        else
                        {
                            drawLine(pos, new CVector((float)net.neurons[i + 1][j].w[0],
                                                    (float)net.neurons[i + 1][j].w[1],
                                                   (float)net.neurons[i + 1][j].w[2]));
                        }
                    }
                    if (j + 1 < net.ns)
                    {
                        if (dim2)
                        {
                            drawLine(pos, new CVector((float)net.neurons[i][j + 1].w[0], (float)net.neurons[i][j + 1].w[1], 0.0f));
                        }
                        else
                        {
                            drawLine(pos, new CVector((float)net.neurons[i][j + 1].w[0],
                                                      (float)net.neurons[i][j + 1].w[1],
                                                     (float)net.neurons[i][j + 1].w[2]));

                        }
                    }
                }
            // Restores the point size used by other drawing.
            OpenGL.glPointSize(2.0f);
        }
        /// <summary>
        /// Scans every neuron's componentToDraw weight into net.minComp and net.maxComp.
        /// </summary>
        private void calculateMinAmdMaxOnComponent()
        {
            int indComp = this.componentToDraw;
            // The minimum starts at 0.0 rather than the first weight, so the stored minimum is
            // never above zero: weights 0.3 to 0.9 give minComp 0 and maxComp 0.9.
            double min = 0.0; double max = net.neurons[0][0].w[indComp];
            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons[i].Length; j++)
                {
                    if (net.neurons[i][j].w[indComp] < min)
                        min = net.neurons[i][j].w[indComp];
                    if (net.neurons[i][j].w[indComp] > max)
                        max = net.neurons[i][j].w[indComp];
                }
            }
            net.minComp = min; net.maxComp = max;
        }
        #endregion
        #region Metodos auxiliares
        /// <summary>
        /// Returns each neuron's hit count divided by the largest count, after recomputing both.
        /// </summary>
        private float[][] getFrecMatrix()
        {
            calculateFrec();
            this.findMaxFrec();
            float[][] frm = new float[net.neurons.Length][];
            for (int i = 0; i < net.neurons.Length; i++)
            {
                frm[i] = new float[net.neurons[i].Length];
            }

            // The inner loop is bounded by the row count, so the grid is taken to be square.
            for (int ns = 0; ns < net.neurons.Length; ns++)
                for (int ms = 0; ms < net.neurons.Length; ms++)
                {

                    // A neuron with 4 hits when maxFrec is 8 gets 0.5.
                    frm[ns][ms] = (float)net.neurons[ns][ms].voronoiVectors.Count / (float)net.maxFrec;


                }
            return frm;
        }
        /// <summary>
        /// Returns promUM scaled into 0..1 using the minUM and maxUM that calculateProm leaves in
        /// net.
        /// </summary>
        private float[][] getUMatrix()
        {
            float[][] umat = new float[net.neurons.Length][];
            for (int i = 0; i < net.neurons.Length; i++)
            {
                umat[i] = new float[net.neurons[i].Length];
            }
            calculateProm();

            double minUM = net.minUM;
            double maxUM = net.maxUM - minUM;

            for (int ns = 0; ns < net.neurons.Length; ns++)
                for (int ms = 0; ms < net.neurons.Length; ms++)
                {
                    // With minUM 0.2 and maxUM 1.0, a promUM of 1.0 maps to 1 and 0.2 maps to 0.
                    umat[ns][ms] = (float)(net.neurons[ns][ms].promUM - minUM) / (float)maxUM;
                }
            return umat;
        }
        /// <summary>
        /// Returns each qError divided by net.maxQE as held at call time; nothing here recomputes
        /// maxQE, so it must already be current.
        /// </summary>
        private float[][] getQE()
        {
            float[][] qeMat = new float[net.neurons.Length][];
            for (int i = 0; i < net.neurons.Length; i++)
            {
                qeMat[i] = new float[net.neurons[i].Length];
            }

            for (int ns = 0; ns < net.neurons.Length; ns++)
                for (int ms = 0; ms < net.neurons.Length; ms++)
                {
                    qeMat[ns][ms] = (float)net.neurons[ns][ms].qError / (float)net.maxQE;
                }
            return qeMat;
        }

        #endregion
        #endregion
    }
}
