/*
 * An OpenGL view of a self-organizing map held in net that turns per-neuron measures into a color
 * matrix and a height matrix and draws the grid from them. Callers set those matrices either
 * directly or through the enum overloads, which compute them from net. glDraw then clears the
 * view, positions the camera, replays the stored display lists, draws the grid and labels, and
 * swaps buffers. grabaLista records the grid drawing into a display list so that glDraw can replay
 * it later. Component-based measures read the weight index from noComponent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using CsGL.OpenGL;
using SOMComponets.Util;
using SOMComponets.Templates;

namespace SOMComponets.garderel
{
	public class GARDERELUserControlMapa : GLUserControl
	{
		private System.ComponentModel.IContainer components;

		private float factorToNeuron = 1.0f;


		public int noComponent = 0;//componente para pintar la imagen: componentes planos

		/// <summary>
		/// These matrices are indexed [i][j] by neuron position and passed unchanged to drawMap or
		/// drawFlatMap. The setters store the caller's array reference, so later changes by the
		/// caller appear in the next draw.
		/// </summary>
		private coloresFloat[][] matrizColores;
		private float[][] matrizAltura;
		private float[][] weightMAtriz;
		private double[][] M;
		/// <summary>
		/// The field is static, so it switches flat or relief drawing for every instance at once.
		/// </summary>
		public static bool Flatmap;

		public int NoComponent {
			get{return noComponent;}
			set{noComponent = value;}
		}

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
		public GARDERELUserControlMapa()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public bool Surface
        {
            get { return GLUserControl.prof; }
            // This setter writes a static field of GLUserControl, so the setting is shared by
            // every control that reads it.
            set { GLUserControl.prof = value; }
        }

		public float FactorToNeuron {
			get {return factorToNeuron;}
			set {factorToNeuron = value;}
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "GARDERELUserControlG";
			this.Size = new System.Drawing.Size(552, 552);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseDown);

		}

		protected override void OnSizeChanged(EventArgs e) 
		{
			// Each resize is passed to reshape so the view follows the new size.
			reshape(e);
		}

		public override void glDraw()
		{
			
			if (blackColorOnBackground)
				OpenGL.glClearColor(0f, 0f, 0f, 1f); // negro
			else
				OpenGL.glClearColor(1f, 1f, 1f, 1f);
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
			OpenGL.glLoadIdentity();    		                // Load the Identity Matrix to reset our drawing locations
			
			camera.Look();

			for (int i = 0; i < lists.Count; i++) 
			{			//display the object lists
				OpenGL.glCallList((uint)lists[i]);
			}
			
			// Any exception thrown while drawing the grid is discarded, so the labels and the
			// buffer swap still run for this frame.
			try
			{
				if (net != null)
					drawNetU();
			}
			catch (Exception) 
			{
			}

			if (net != null && drawLabels)
				drawFeatures();

			if (swapBuffer)
					Context.SwapBuffer();   
		}
		
		public void drawFeatures()
		{
			// Maps the ia and ja values onto a square 15 units wide centred at the origin. For
			// example, with ns 10 each cell is 1.5 wide, so ia 4 gives x = 6 − 7.5 = −1.5. Only
			// the first mapped label of each neuron is drawn, at z = 0.5.
			float cellWidth = 15.0f/net.ns;
			for(int i = 0; i < net.ns; i++)
			{
				for(int j = 0; j < net.ns; j++)
				{
					float x = net.neurons[i][j].ia*cellWidth-7.5f;
					float y = net.neurons[i][j].ja*cellWidth-7.5f;
					CVector ubicacion = new CVector(x, y, 0.5f);
					if(net.neurons[i][j].mapedLabels.Count > 0)
						drawString(ubicacion, net.neurons[i][j].mapedLabels[0].ToString(), 0.04);
				}
			}
		}
		// Graba la red en una lista para que se pueda dibujar rápido, se usa en UM1
		public void grabaLista()
		{    
			if (net != null)
			{
				// Zero means no list has been recorded yet. Any earlier list is deleted first so
				// that repeated calls do not pile up display lists.
				if (listSom != 0)
					delLista(listSom);
				uint lista = Initlista();
				// The GL calls drawNetU makes between Initlista and endLista are recorded into the
				// list rather than only drawn.
				drawNetU();
				endLista(lista);
				listSom = lista;
			}
		}
		// salva la imagen de la red en UM1, la grafica toda
		public void saveImagUM1(String fileName)
		{
			saveImageNet(fileName, this.Context.ToImage());
		}
		public void setM(double[][] arg)
		{
			M = arg;
		}
		public void setHighMatriz(float[][] argument)
		{
			matrizAltura = argument;
		}
		public void setColorMatrix(coloresFloat[][] argument)
		{
			matrizColores = argument;
		}
		public void setWeightMatrix(float[][] weightM)
		{
			weightMAtriz = weightM;
		}
		public void setColorMatrix(mapsType mptype)
		{
			// Nothing changes while net is null. VORONOIINDUCEDNET, like any value not listed,
			// leaves the current color matrix as it is.
			if (net!=null)
				switch (mptype)
				{
					case mapsType.VORONOIINDUCEDNET: break;
					case mapsType.FRECUENCIA: matrizColores = getFrecMatrix(); break;
					case mapsType.UMATRIX: matrizColores = getUMatrix(); break;
					case mapsType.WEIGHTEDUMATRIX: matrizColores = getUMatrixWeighted(); break;
					case mapsType.QE: matrizColores = getQE(); break;
					case mapsType.RGBCOLORS: matrizColores = getRGBColors(); break;
					case mapsType.COMPONENTE: matrizColores = getComponentColorM(); break;
				}
		}
		public void setHighMatriz(highType mptype)
		{
			// Nothing changes while net is null, and VORONOIINDUCEDNET or any value not listed
			// keeps the current height matrix.
			if (net != null)
				switch (mptype)
				{
					case highType.VORONOIINDUCEDNET: break;
					case highType.FRECUENCIA: matrizAltura = getFrecMatrixF(); break;
					case highType.UMATRIX: matrizAltura = getUMatrixF(); break;
					case highType.WEIGHTEDUMATRIX: matrizAltura = getUMatrixFWeighted(); break;
					case highType.QE: matrizAltura = getQEF(); break;
					case highType.COMPONENTE: matrizAltura = getComponentHighM(); break;
				}
		}
		
		private void drawNetU()
		{
			// Both loops stop at ns−2, so there are (ns−1)×(ns−1) calls; for ns 10 that is 81.
			for(int i = 0; i < net.ns-1; i++)
			{
				for(int j = 0; j < net.ns-1; j++)
				{
					if (Flatmap)
						drawFlatMap(i, j, matrizColores, matrizAltura, M);
					else
						drawMap(i, j, matrizColores, matrizAltura, M);
				}
			}
		}
		
		private coloresFloat[][] getFrecMatrix()
		{    
			// calculateFrec and findMaxFrec must run first because they fill the per-neuron counts
			// and net.maxFrec used below.
			calculateFrec();
			findMaxFrec();
			coloresFloat[][] cm = new coloresFloat[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new coloresFloat[net.neurons[i].Length];
			}
            for (int i = 0; i < net.neurons.Length; i++)
            {
                // The inner bound is the row count, so the grid is expected to be square.
                for (int j = 0; j < net.neurons.Length; j++)
                {
                    // The share of the busiest neuron's count blends green into red. For example,
                    // with maxFrec 8, a count of 2 gives pC 0.25, so R is 0.25 and G is 0.75.
                    float pC = (float)net.neurons[i][j].voronoiVectors.Count / net.maxFrec;
                    coloresFloat c = new coloresFloat();

                    c.R = pC;
                    c.G = 1-pC;
                    c.B = 0.0f;
                    cm[i][j] = c; 
                }
            }
			return cm;
		}
		private float[][] getFrecMatrixF()
		{    
			calculateFrec();
			findMaxFrec();
			float[][] cm = new float[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new float[net.neurons[i].Length];
			}
            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons.Length; j++)
                {
                    // The height is the same count ratio, running from 0 to 1.
                    cm[i][j] = (float)net.neurons[i][j].voronoiVectors.Count / net.maxFrec;
                }
            }
			return cm;
		}


		private coloresFloat[][] getUMatrix()
		{   
			coloresFloat[][] cm = new coloresFloat[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new coloresFloat[net.neurons[i].Length];
			}
			// calculateProm fills promUM for each neuron along with net.minUM and net.maxUM, which
			// the normalisation below reads.
			calculateProm();
			double minPs = net.minUM;
			double wMax = net.maxUM - net.minUM;
			
			for (int i = 0; i < net.neurons.Length; i++)
			{
				for (int j = 0; j < net.neurons.Length; j++)
				{
                    // Min-max normalisation to the range 0–1, with red fixed and green rising,
                    // runs from red to yellow. For example, with min 0.2, max 1.0 and promUM 0.6,
                    // pC is 0.5, giving the color (1, 0.5, 0).
                    float pC = (float)(net.neurons[i][j].promUM - minPs) / (float)wMax;
                    coloresFloat c = new coloresFloat();
                    c.R = 1.0f;
                    c.G = pC;
                    c.B = 0.0f;
                    cm[i][j] = c;  
				}
			}

			return cm;
		}
		private float[][] getUMatrixF()
		{    
			float[][] cm = new float[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new float[net.neurons[i].Length];
			}
			calculateProm();
			double minPs = net.minUM;
			double wMax = net.maxUM - net.minUM;
			
			for (int i = 0; i < net.neurons.Length; i++)
			{
				for (int j = 0; j < net.neurons.Length; j++)
				{
                    // The height uses the same normalised value as the unweighted U-matrix color.
                    cm[i][j] = (float)(net.neurons[i][j].promUM - minPs) / (float)wMax;
				}
			}
			return cm;
		}
		
		private coloresFloat[][] getUMatrixWeighted()
		{   
			coloresFloat[][] cm = new coloresFloat[net.neurons.Length][];
			// The weight matrix must first be supplied through setWeightMatrix. Without it this
			// throws before anything is computed.
			if (weightMAtriz != null)
			{
				for (int i = 0; i < net.neurons.Length; i++)
				{
					cm[i] = new coloresFloat[net.neurons[i].Length];
				}
				// The weighted averages are written into the same promUM, minUM and maxUM fields
				// that the plain U-matrix uses.
				calculateWeightedProm(weightMAtriz);
				double minPs = net.minUM;
				double wMax = net.maxUM - net.minUM;
            
				for (int i = 0; i < net.neurons.Length; i++)
				{
					for (int j = 0; j < net.neurons.Length; j++)
					{
						float pC = (float)(net.neurons[i][j].promUM - minPs) / (float)wMax;
						coloresFloat c = new coloresFloat();
						c.R = 1.0f;
						c.G = pC;
						c.B = 0.0f;
						cm[i][j] = c;  
					}
				}

			}
			else throw new NullReferenceException("You have not set the weight matrix");
			return cm;
		}
		
		private float[][] getUMatrixFWeighted()
		{   
			float[][] cm = new float[net.neurons.Length][];
			if (weightMAtriz != null)
			{
				for (int i = 0; i < net.neurons.Length; i++)
				{
					cm[i] = new float[net.neurons[i].Length];
				}
				// Like the color version, this needs setWeightMatrix first and overwrites the
				// shared promUM range.
				calculateWeightedProm(weightMAtriz);
				double minPs = net.minUM;
				double wMax = net.maxUM - net.minUM;
            
				for (int i = 0; i < net.neurons.Length; i++)
				{
					for (int j = 0; j < net.neurons.Length; j++)
					{
						float pC = (float)(net.neurons[i][j].promUM - minPs) / (float)wMax;
						cm[i][j] = pC;  
					}
				}

			}
			else throw new NullReferenceException("You have not set the weight matrix");
			return cm;
		}
		private coloresFloat[][] getQE()
		{    
			coloresFloat[][] cm = new coloresFloat[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new coloresFloat[net.neurons[i].Length];
			}

            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons.Length; j++)
                {
                    // Nothing here computes qError or net.maxQE, so both are read as they already
                    // stand on the network.
                    float pC = (float)net.neurons[i][j].qError / (float)net.maxQE;
                    coloresFloat c = new coloresFloat();
                    // A zero error shows as pure red. Any other error shows as green whose
                    // intensity is its share of maxQE. For example, with maxQE 4, qError 1 gives
                    // (0, 0.25, 0).
                    if (pC == 0.0f)
                    {
                        c.R = 1;
                        c.G = 0;
                    }
                    else
                    {
                        c.R = 0;
                        c.G = pC;
                    }
                    c.B = 0;
                    cm[i][j] = c; 
                }
            }
            return cm;
		}
		private float[][] getQEF()
		{    
			float[][] cm = new float[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new float[net.neurons[i].Length];
			}

            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons.Length; j++)
                {
                    // The height is the error's share of net.maxQE, the same ratio used for the
                    // color.
                    float pC = (float)net.neurons[i][j].qError / (float)net.maxQE;
                    cm[i][j] = pC; 
                }
            }
            return cm;
		}
        private coloresFloat[][] getRGBColors()
		{
            coloresFloat[][] cm = new coloresFloat[net.neurons.Length][];
            for (int i = 0; i < net.neurons.Length; i++)
            {
                cm[i] = new coloresFloat[net.neurons[i].Length];
            }

            for (int i = 0; i < net.neurons.Length; i++)
            {
                for (int j = 0; j < net.neurons.Length; j++)
                {
                    coloresFloat cf = new coloresFloat();


                    // Maps each weight from the range −scale/2 to scale/2 onto 0–1. For example,
                    // with scale 2, a weight of 0.5 gives (0.5 + 1) / 2 = 0.75. Every neuron needs
                    // at least two weights.
                    cf.R = (float)((net.neurons[i][j].w[0] + (this.scale / 2)) / this.scale);
                    cf.G = (float)((net.neurons[i][j].w[1] + (this.scale / 2)) / this.scale);
                    if(net.neurons[i][j].w.Length > 2)
                        cf.B = (float)((net.neurons[i][j].w[2] + (this.scale / 2)) / this.scale);
                    else
                        cf.B = (float)((0.0 + (this.scale / 2)) / this.scale);
                    cm[i][j] = cf;
                }
            }
            
            return cm;
		}
		private coloresFloat[][] getComponentColorM()
		{   
			int component = noComponent;
			coloresFloat[][] cm = new coloresFloat[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new coloresFloat[net.neurons[i].Length];
			}
            // This call refreshes net.minComp and net.maxComp for the component selected by
            // noComponent.
            calculateMinAmdMaxOnComponent();
            
			double minPs = net.minComp;
			// Splits the range at its midpoint. Below it, red rises with green held at 1, running
			// from green to yellow. From the midpoint up, red stays at 1 while green falls,
			// running from yellow to red. For example, with min 0 and max 10, a weight of 2.5
			// gives (0.5, 1, 0), and a weight of 7.5 gives (1, 0.5, 0).
			double maxPs = (net.maxComp + net.minComp)/2;
			double minMax = maxPs-net.minComp;
			double maxMax = net.maxComp-maxPs;
			
			for (int i = 0; i < net.neurons.Length; i++)
			{
				for (int j = 0; j < net.neurons.Length; j++)
				{
					coloresFloat c = new coloresFloat();
					if (net.neurons[i][j].w[component] < maxPs)
					{
						float pC = (float)(net.neurons[i][j].w[component] - minPs)/(float)minMax;
						c.R = pC;
						c.G = 1-0;
						c.B = 0;
					}
					else
					{
						float pC = (float)(net.neurons[i][j].w[component] - maxPs)/(float)maxMax;
						c.R = 1;
						c.G = 1-pC;
						c.B = 0;
					}
					cm[i][j] = c;
				}
			}
			return cm;
		}
		private float[][] getComponentHighM()
		{   
			int component = noComponent;
			float[][] cm = new float[net.neurons.Length][];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				cm[i] = new float[net.neurons[i].Length];
			}
			calculateMinAmdMaxOnComponent();
            
			double minPs = net.minComp;
			// Unlike the color version, the height is linear over the whole range, so the minimum
			// maps to 0 and the maximum to 1.
			double maxMax = net.maxComp - net.minComp;				
			
			for (int i = 0; i < net.neurons.Length; i++)
			{
				for (int j = 0; j < net.neurons.Length; j++)
				{
					float pC = (float)(net.neurons[i][j].w[component] - minPs)/(float)maxMax;
					cm[i][j] = pC;
				}
			}
			return cm;
		}
		
		
		private void calculateMinAmdMaxOnComponent()
		{
			int component = noComponent;
			// Seeds both bounds with neuron [0][0] and then scans every row at its own length. The
			// results are stored on net, where the component getters read them.
			double minComp = net.neurons[0][0].w[component];
			double maxComp = net.neurons[0][0].w[component];
			for (int i = 0; i < net.neurons.Length; i++)
			{
				for (int j = 0; j < net.neurons[i].Length; j++)
				{
					if (net.neurons[i][j].w[component] < minComp)
						minComp = net.neurons[i][j].w[component];
					if (net.neurons[i][j].w[component] > maxComp)
						maxComp = net.neurons[i][j].w[component];
				}
			}
			net.minComp = minComp;
			net.maxComp = maxComp;
		}
		
	}
}
