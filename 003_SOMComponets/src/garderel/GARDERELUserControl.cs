/*
 * Renders a self-organising map's neuron grid in a CsGL OpenGL control. Each frame clears the
 * screen, replays stored display lists, then draws every neuron as a point with lines to its grid
 * neighbours. The initNet overloads build the net, choosing among several SOM classes and carrying
 * over the existing net's somParameters when there is one, and redraw at once. Drawing takes one
 * of three paths chosen by moreThan3Components and ND. While training it marks the current sample
 * and can rotate the camera; after training it recomputes neuron averages with calculateProm and
 * colours each point by its normalised promUM.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CsGL.OpenGL;
using SOMComponets.NET;
using SOMComponets.Util;

using SOMComponets.Templates;
using SOMComponets.NET.Batch;
using SOMComponets.NET.GHRBatchMap;
using SOMComponets.NET.IBatch;
using SOMComponets.NET.MGBatch;
using SOMComponets.NET.FBatch;

namespace SOMComponets.garderel
{
    /// <summary>
    /// GLUserControl whose glDraw draws the net; click, key and mouse input goes to handlers wired
    /// in InitializeComponent.
    /// </summary>
    public class GARDERELUserControl : SOMComponets.Templates.GLUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// When true, drawNet takes the selected-components path instead of the ND or the
        /// two/three-dimensional one; the property below reads and writes this same field.
        /// </summary>
        public bool moreThan3Components = false;
        public bool MoreThan3Components
        {
            get { return moreThan3Components; }
            set { moreThan3Components = value; }
        }

        /// <summary>
        /// Starts with a 2.6 point size, the same size the draw methods return to at the end of
        /// each frame.
        /// </summary>
        public GARDERELUserControl(): base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            setPointSize(2.6f);
        }

        /// <summary>
        /// While true, each frame drawn during training turns the camera a little further.
        /// </summary>
        public bool RotateDuringTraining
        {
            set { this.rotate = value; }
            get { return this.rotate; }
        }

        public bool RGBMode
        {
            set { this.colores = value; }
            get { return this.colores; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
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

        #region Component Designer generated code|
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			// 
			// GARDERELUserControl
			// 
            this.Name = "GARDERELUserControl";
            this.Size = new System.Drawing.Size(520, 504);
            this.Click += new EventHandler(GARDERELUserControl_Click);
            this.KeyDown += new KeyEventHandler(UserControl_KeyDown);
            this.MouseMove += new MouseEventHandler(UserControl_MouseMove);
            this.MouseDown += new MouseEventHandler(UserControl_MouseDown);
            
		}
        #endregion

        /// <summary>
        /// Passes every resize to reshape.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {   
           reshape(e);    
        }

       
        
        /// <summary>
        /// Frame order: clear to black or white, reset the current matrix, apply the camera, replay
        /// each stored display list, draw the net if there is one, save a frame when saveIma is
        /// set, and swap buffers only when swapBuffer is set.
        /// </summary>
        public override void glDraw()
        {

            if (blackColorOnBackground)
            {
                OpenGL.glClearColor((float)0.0, (float)0.0, (float)0.0, (float)1.0);
            }
            else
            {
                OpenGL.glClearColor((float)1.0, (float)1.0, (float)1.0, (float)1.0);
            }
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            OpenGL.glLoadIdentity();

            camera.Look();
            // lists holds display-list ids, cast to uint for glCallList, and they are replayed
            // before the net on every frame.
            for (int i = 0; i < lists.Count; i++)
            {

                OpenGL.glCallList((uint)lists[i]);
            }
            if (net != null)
            {
                drawNet();
               
            }

            if (saveIma)
                saveImage();

            
            
            if (swapBuffer)
                Context.SwapBuffer();
        }

        /// <summary>
        /// Grabs the current GL frame as a bitmap and hands it to saveImageNet with the file name.
        /// </summary>
        public void saveImageGL(string fileName)
        {
            Bitmap image = Context.ToImage();
            saveImageNet(fileName, image);
          
        }

        /// <summary>
        /// Sets the GL point size for points drawn afterwards; the draw paths change it and set 2.6
        /// again at the end.
        /// </summary>
        public void setPointSize(float size)
        {
            OpenGL.glPointSize(size);
        }
        #region inicializacion de la red


        /// <summary>
        /// If a net already exists, the new one keeps its somParameters; otherwise the net
        /// constructor's defaults are used. The old net is replaced either way, and glDraw redraws
        /// at once.
        /// </summary>
        public void initNet(int ne, int ns, bool random, double size)
        {
            if (net != null)
            {
                net = new Net(ne, ns, random, size, net.somParameters);// framework
            }
            else
            {
                net = new Net(ne, ns, random, size);//artm
            }
            glDraw();            
        }

        /// <summary>
        /// Same as the overload above, without a size.
        /// </summary>
        public void initNet(int ne, int ns, bool random)
        {
            if (net != null)
            {
                net = new Net(ne, ns, random, net.somParameters);// framework
            }
            else
            {
                net = new Net(ne, ns, random);//artm
            }
            glDraw();
        }

        /// <summary>
        /// type 0 builds a Net with the given size; any other value builds a BatchSOM, whose
        /// constructors here take no size, so size is then not used.
        /// </summary>
        public void initNet(int ne, int ns, bool random, double size, int type)
        {
            if (type == 0)
            {
                if (net != null)
                {
                    net = new Net(ne, ns, random, size, net.somParameters);// framework
                }
                else
                {
                    net = new Net(ne, ns, random, size);//artm
                }
                glDraw();
            }
            else
            {
                if (net != null)
                {
                    net = new BatchSOM(ne, ns, random, net.somParameters);// framework
                }
                else
                {
                    net = new BatchSOM(ne, ns, random);//artm
                }
                glDraw();
            }
        }

        /// <summary>
        /// type selects the map class: 0 Net, 1 BatchSOM, 2 FBatchSOM, 3 IBatchSOM, 4 MGBatchSOM, 5
        /// GHRBatchMap. Other values leave net unchanged. With no existing net and random false,
        /// types 0, 1, 4 and 5 seed the weights from the per-component maxima of X, and types 2
        /// and 3 start from zero weights.
        /// </summary>
        public void initNet(int ne, int ns, bool random, int type)
        {
            if (type == 0)
            {
                if (net != null)
                {
                    net = new Net(ne, ns, random, net.somParameters);// framework
                }
                else if (random)
                {
                    net = new Net(ne, ns, random);//artm
                }
                else
                {
                    
                    // Weights start from getMaxComponentDataValues, so X must already hold data.
                    net = new Net(ne, ns,getMaxComponentDataValues());                  
                }

                glDraw();  
            }
            else if (type == 1)
            {
                if (net != null)
                {
                    net = new BatchSOM(ne, ns, random, net.somParameters);// framework
                }
                else if (random)
                {
                    net = new BatchSOM(ne, ns, random);//artm
                }
                else
                {
                    net = new BatchSOM(ne, ns, getMaxComponentDataValues());
                }
                glDraw();
            }
            else if (type == 2)
            {
                if (net != null)
                {
                    // FBatchSOM is given the number of rows in X, so X must be set before type 2
                    // is chosen, even when a net already exists.
                    net = new FBatchSOM(ne, ns, random, net.somParameters, this.X.Length);
                }
                else
                {
                    net = new FBatchSOM(ne, ns, random, X.Length);
                }
                glDraw();
            }
            else if (type == 3)
            {
                if (net != null)
                {
                    net = new IBatchSOM(ne, ns, random, net.somParameters);// framework
                }
                else
                {
                    net = new IBatchSOM(ne, ns, random);//artm
                }
                glDraw(); 
            }
            else if (type == 4)
            {
                if (net != null)
                {
                    net = new MGBatchSOM(ne, ns, random, net.somParameters);// framework
                }
                else if (random)
                {
                    net = new MGBatchSOM(ne, ns, random);//artm
                }
                else
                {
                    net = new MGBatchSOM(ne, ns, getMaxComponentDataValues());
                }
                glDraw();
            }
            else if (type == 5)
            {

                if (net != null)
                {
                    net = new GHRBatchMap(ne, ns, random, net.somParameters);// framework
                }
                else if (random)
                {
                    net = new GHRBatchMap(ne, ns, random);//artm
                }
                else
                {
                    net = new GHRBatchMap(ne, ns, getMaxComponentDataValues());
                }
                glDraw();
            }
        }

        /// <summary>
        /// Column-wise maximum over all rows of X. The length comes from X[0], so X must be
        /// non-empty. Each entry starts at 0, so a component whose values are all negative yields
        /// 0: rows [1,-2] and [3,-1] give [3,0].
        /// </summary>
        private double[] getMaxComponentDataValues()
        {
            double[] max = new double[X[0].Length];
            for (int i = 0; i < X.Length; i++)
            {
                for (int j = 0; j < X[i].Length; j++)
                {
                    if (X[i][j] > max[j])
                    {
                        max[j] = X[i][j];
                    }
                }
            }
            return max;
        }

        #endregion

        #region dibujo de la red

        /// <summary>
        /// Records into a new display list the grid lines between each neuron and its neighbours at
        /// i+1 and j+1, using weights 0 and 1 with z at 0. Any previous list in listSom is deleted
        /// first, and listSom then holds the new one.
        /// </summary>
        private void drawNet(Net net)
        {
            uint LISTsom = Initlista();

            if (listSom != 0)
                delLista(listSom);
            listSom = LISTsom;


            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {

                    CVector a = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], 0);

                    if (i + 1 < net.ns)
                    {
                        drawLine(a, new CVector((float)net.neurons[i + 1][j].w[0], (float)net.neurons[i + 1][j].w[1], 0));

                    }
                    if (j + 1 < net.ns)
                    {

                        drawLine(a, new CVector((float)net.neurons[i][j + 1].w[0], (float)net.neurons[i][j + 1].w[1], 0));

                    }
                }
            }

            endLista(LISTsom);
        }

        private void GARDERELUserControl_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// With moreThan3Components set, ND is not consulted.
        /// </summary>
        private void drawNet()
        {
            if (!moreThan3Components)
            {
                if (ND)
                {
                    drawNetND();
                }
                else
                {
                    drawNet23();
                }
            }
            else
            {
                drawNetWithSlecctedComponents();
            }
        }

        /// <summary>
        /// Draws from the first two or three weights of each neuron: a larger point for the current
        /// sample while training, then a point per neuron and lines to the neighbours at i+1 and
        /// j+1.
        /// </summary>
        private void drawNet23()
        {

            OpenGL.glPointSize(5.0f);
            CVector a;

            if (this.training)
            {

                // Uses the row before datoPresentado, or row 0 when the counter is 0, so the index
                // never goes below zero; X must be set while training.
                if (datoPresentado == 0)
                {
                    a = new CVector(X[datoPresentado]);
                }
                else
                {
                    a = new CVector(X[datoPresentado - 1]);

                }

                drawBPoint(a, 0.1);
                if (rotate)
                {
                    this.camera.RotatePosition(0.02F, 0.0F, 0.5F, 0.0F);
                }
            
            }

            OpenGL.glPointSize(3.0f);


            //eval
            bool has2Components = true;
            // calculateProm runs on every frame drawn outside training, so the point colours
            // follow the current net.
            if ((this.X != null) && (!training))
            {
                calculateProm();// solo se recalcula cuando termina de entrenar
            }

            // Points are coloured by promUM scaled to 0..1: with minUM 0.2 and maxUM 1.2, a promUM
            // of 0.7 gives (0.7-0.2)/1.0 = 0.5.
            double minF = net.minUM;
            double dif = net.maxUM - net.minUM;

            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {

                    CVector acv = null;

                    // has2Components is cleared the first time a neuron with three weights appears
                    // and is never set back, so from then on the lines use a third weight for the
                    // neighbour.
                    if (net.neurons[i][j].w.Length == 3)
                    {
                        has2Components = false;
                        acv = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], (float)net.neurons[i][j].w[2]);
                    }
                    else
                    {
                        acv = new CVector((float)net.neurons[i][j].w[0], (float)net.neurons[i][j].w[1], 0);
                    }
                    // The neuron's nameUint goes on the GL name stack around its point, so a
                    // selection-mode pass can tell which neuron was hit.
                    OpenGL.glPushName(net.neurons[i][j].nameUint);

                    if (X != null && (!training))
                    {
                        drawAPoint(acv, (float)((net.neurons[i][j].promUM - minF) / dif), 0.1);
                    }
                    else
                    {
                        drawRPoint(acv, 0.1);
                    }

                    OpenGL.glPopName();


                    if (i + 1 < net.ns)
                    {
                        if (has2Components)
                        {
                            drawLine(acv, new CVector((float)net.neurons[i + 1][j].w[0], (float)net.neurons[i + 1][j].w[1], 0));
                        }
                        else
                        {
                            drawLine(acv, new CVector((float)net.neurons[i + 1][j].w[0], (float)net.neurons[i + 1][j].w[1], (float)net.neurons[i + 1][j].w[2]));
                        }
                    }

                    if (j + 1 < net.ns)
                    {
                        if (has2Components)
                        {
                            drawLine(acv, new CVector((float)net.neurons[i][j + 1].w[0], (float)net.neurons[i][j + 1].w[1], 0));
                        }
                        else
                        {
                            drawLine(acv, new CVector((float)net.neurons[i][j + 1].w[0], (float)net.neurons[i][j + 1].w[1], (float)net.neurons[i][j + 1].w[2]));
                        }

                    }
                }
            }
            // Sets the default point size again for the next frame.
            setPointSize(2.6f);
        }

        /// <summary>
        /// Like drawNet23, but reads the weight components listed in coordToGraph: two when the
        /// data rows have two components, three otherwise. It also draws sample labels and diagonal
        /// links.
        /// </summary>
        private void drawNetWithSlecctedComponents()
        {

            OpenGL.glPointSize(5.0f);
            CVector a;
            if (training)
            {

                
                if (datoPresentado == 0)
                {
                    a = new CVector(X[datoPresentado]);
                }
                else
                {
                    a = new CVector(X[datoPresentado - 1]);

                }

                drawBPoint(a, 0.1);
                if (rotate)
                {
                    this.camera.RotatePosition(0.02F, 0.0F, 0.5F, 0.0F);
                }
                
            }

            OpenGL.glPointSize(3.0f);


            //eval
            if ((this.X != null) && (!training))
            {
                calculateProm();// solo se recalcula cuando termina de entrenar
            }


            double minF = net.minUM;
            double dif = net.maxUM - net.minUM;

            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {

                    CVector acv = null;

                    // X[0] is read here, so X must be set on every frame, even outside training.
                    if (X[0].Length == 2)
                    {
                        acv = new CVector((float)net.neurons[i][j].w[coordToGraph[0]], (float)net.neurons[i][j].w[coordToGraph[1]], 0);
                    }
                    else
                    {
                        acv = new CVector((float)net.neurons[i][j].w[coordToGraph[0]], (float)net.neurons[i][j].w[coordToGraph[1]], (float)net.neurons[i][j].w[coordToGraph[2]]);
                    }
                    OpenGL.glPushName(net.neurons[i][j].nameUint);

                    if (X != null && (!training))
                    {
                        drawAPoint(acv, (float)((net.neurons[i][j].promUM - minF) / dif), 0.1);


                        // With drawLabels on, each neuron that has Voronoi vectors is labelled
                        // with the X_names entry of its first one.
                        if (drawLabels)
                        {
                            if (net.neurons[i][j].voronoiVectors != null)
                            {
                                if (net.neurons[i][j].voronoiVectors.Count > 0)
                                {
                                    // The trainers store the sample row itself, calculateFrec its index.
                                    int indUDMog = net.neurons[i][j].voronoiVectors[0] is int k ? k : Array.IndexOf(X, net.neurons[i][j].voronoiVectors[0]);
                                    drawLabel(X_names[indUDMog], acv.x, acv.y, acv.z);
                                }
                            }

                        }
                    }
                    else
                    {
                        drawRPoint(acv, 0.1);
                    }

                    OpenGL.glPopName();

                    if (i + 1 < net.ns)
                    {
                        if (X[0].Length == 2)
                        {
                            drawLine(acv, new CVector((float)net.neurons[i + 1][j].w[coordToGraph[0]], (float)net.neurons[i + 1][j].w[coordToGraph[1]], 0));
                        }
                        else
                        {
                            drawLine(acv, new CVector((float)net.neurons[i + 1][j].w[coordToGraph[0]], (float)net.neurons[i + 1][j].w[coordToGraph[1]], (float)net.neurons[i + 1][j].w[coordToGraph[2]]));
                        }
                    }

                    if (j + 1 < net.ns)
                    {
                        if (X[0].Length == 2)
                        {
                            drawLine(acv, new CVector((float)net.neurons[i][j + 1].w[coordToGraph[0]], (float)net.neurons[i][j + 1].w[coordToGraph[1]], 0));
                        }
                        else
                        {
                            drawLine(acv, new CVector((float)net.neurons[i][j + 1].w[coordToGraph[0]], (float)net.neurons[i][j + 1].w[coordToGraph[1]], (float)net.neurons[i][j + 1].w[coordToGraph[2]]));
                        }
                    }

                    // Diagonal links alternate by row. An odd row joins (i+1, j+1) and an even row
                    // joins (i+1, j-1), so for j = 2 row 1 links to column 3 and row 2 links to
                    // column 1. The bounds checks skip links past the grid edge.
                    if (i % 2 != 0)
                    {
                        if (i + 1 < net.ns && j + 1 < net.ns)
                        {
                            if (X[0].Length == 2)
                            {
                                drawLine(acv, new CVector((float)net.neurons[i + 1][j + 1].w[coordToGraph[0]], (float)net.neurons[i + 1][j + 1].w[coordToGraph[1]], 0));
                            }
                            else
                            {
                                drawLine(acv, new CVector((float)net.neurons[i + 1][j + 1].w[coordToGraph[0]], (float)net.neurons[i + 1][j + 1].w[coordToGraph[1]], (float)net.neurons[i + 1][j + 1].w[coordToGraph[2]]));
                            }
                        }
                    }
                    else
                    {
                        if (i + 1 < net.ns && j - 1 >= 0)
                        {
                            if (X[0].Length == 2)
                            {
                                drawLine(acv, new CVector((float)net.neurons[i + 1][j - 1].w[coordToGraph[0]], (float)net.neurons[i + 1][j - 1].w[coordToGraph[1]], 0));
                            }
                            else
                            {
                                drawLine(acv, new CVector((float)net.neurons[i + 1][j - 1].w[coordToGraph[0]], (float)net.neurons[i + 1][j - 1].w[coordToGraph[1]], (float)net.neurons[i + 1][j - 1].w[coordToGraph[2]]));
                            }
                        }
                    }
                }
            }
            setPointSize(2.6f);
        }

        /// <summary>
        /// Used when ND is set: it always takes three weights through coordToGraph, and it uses the
        /// point calls without a size argument.
        /// </summary>
        private void drawNetND()
        {

            OpenGL.glPointSize(3.0f);

            if ((training) && rotate)
            {
                this.camera.RotatePosition(0.02F, 0.0F, 1.0F, 0.0F);//gira con respecto al eje y
            }

            //eval
            if ((this.X != null) && (!training))
            {
                calculateProm();// solo se recalcula cuando termina de entrenar
            }

            double minF = net.minUM;
            double dif = net.maxUM - net.minUM;

            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {

                    CVector acv = null;

                    // coordToGraph needs at least three entries here, whatever the data width.
                    acv = new CVector((float)net.neurons[i][j].w[coordToGraph[0]], (float)net.neurons[i][j].w[coordToGraph[1]], (float)net.neurons[i][j].w[coordToGraph[2]]);

                    OpenGL.glPushName(net.neurons[i][j].nameUint);

                    if (X != null && (!training))
                    {
                        drawAPoint(acv, (float)((net.neurons[i][j].promUM - minF) / dif));
                    }
                    else
                    {
                        drawRPoint(acv);
                    }

                    OpenGL.glPopName();


                    if (i + 1 < net.ns)
                    {

                        drawLine(acv, new CVector((float)net.neurons[i + 1][j].w[coordToGraph[0]], (float)net.neurons[i + 1][j].w[coordToGraph[1]], (float)net.neurons[i + 1][j].w[coordToGraph[2]]));

                    }

                    if (j + 1 < net.ns)
                    {
                        drawLine(acv, new CVector((float)net.neurons[i][j + 1].w[coordToGraph[0]], (float)net.neurons[i][j + 1].w[coordToGraph[1]], (float)net.neurons[i][j + 1].w[coordToGraph[2]]));
                    }
                }
            }



            // Sets 2.6 directly through GL rather than through setPointSize; the effect is the
            // same.
            OpenGL.glPointSize(2.6f);
        }

        #endregion



    }
}
