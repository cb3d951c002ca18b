using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CsGL.OpenGL;
using SOMComponets.NET;
using SOMComponets.Util;
using SOMComponets.Templates;

namespace SOMComponets.garderel
{
	/// <summary>
	///  UserControl para el dibujado de SOM's
	/// </summary>
	public class GARDERELUserControlG : GLUserControl
	{
		/// <summary> 
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components;

		//COCTRUCTOR DE LA CLASE
        public GARDERELUserControlG()
        {
            InitializeComponent();
        }

		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de componentes
		/// <summary> 
		/// Método necesario para la compatibilidad con el Diseñador.
		/// No se puede modificar el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "GARDERELUserControlG";
			this.Size = new System.Drawing.Size(552, 552);
            this.KeyDown += new KeyEventHandler(this.UserControl_KeyDown);
            this.MouseMove += new MouseEventHandler(this.UserControl_MouseMove);
			this.MouseDown +=new MouseEventHandler(UserControl_MouseDown);
		}
		#endregion

		//RESIZE DEL CONTROL
        protected override void OnSizeChanged(EventArgs e)
        {
            reshape(e);
        }

		

		//Otra cosita
		public override void glDraw()
		{
            if (blackColorOnBackground)
			    OpenGL.glClearColor(0.0f, 0.0f, 0.0f, 1.0f);
            else
                OpenGL.glClearColor(1f, 1f, 1f, 1f);
			// Clearing depth as well as colour keeps the previous frame's depth from hiding the
			// new one.
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            OpenGL.glLoadIdentity();

			camera.Look();
			OpenGL.glPointSize(4);
			// Display lists are replayed in insertion order, so later lists draw over earlier
			// ones.
			for (int i = 0; i < lists.Count; i++)
				OpenGL.glCallList((uint) lists[i]);
            if (net != null)
                drawFeatures();

			OpenGL.glTranslated(-3, 0, 0);
			OpenGL.glScaled(0.04, 0.04, 0.04);
			myFont.DrawString("");
			// Swapping is optional so a caller can draw more before presenting the frame.
			if (swapBuffer)
			    Context.SwapBuffer();
		}
		public void  initNet(int ne, int ns,bool random)
		{
            net = new Net(ne, ns, random, true);
			drawNet();
			glDraw();
		}
		private void  drawNet(Net net)
		{
			uint lista = Initlista(); //todos los puntos de la matrix
			// The old list is deleted only after the new one is opened, and listSom is replaced
			// straight away, so it always names a live list.
			if (listSom != 0)
                delLista(listSom); //la borramos
			listSom = lista; //ahora la colocamos por si las moscas
			for (int i = 0; i < net.ns; i++)
			{
				for (int j = 0; j < net.ns; j++)
				{
					CVector a = new CVector((float) net.neurons[i][j].w[0], (float) net.neurons[i][j].w[1], 0); //el punto es este
					if (i + 1 < net.ns)
					{
						drawLine(a, new CVector((float) net.neurons[i + 1][j].w[0], (float) net.neurons[i + 1][j].w[1], 0));//pintame una linea
					}
					if (j + 1 < net.ns)
					{
						drawLine(a, new CVector((float) net.neurons[i][j + 1].w[0], (float) net.neurons[i][j + 1].w[1], 0));//pintame una linea
					}
				}//end for j
			}//End for i
			endLista(lista);
		}//End drawNet
		private void  drawNet()
		{
			
			uint lista = Initlista();	//todos los puntos de la matrix
			if (listSom != 0)

                delLista(listSom);	//la borramos
			listSom = lista;	//ahora la colocamos por si las moscas
            // Maps grid indices onto a 15-unit square centred on the origin; with ns 10, index 0
            // lands at -7.5 and index 9 at 6.0.
            float max = 15.0f / net.ns;
			for (int i = 0; i < net.ns; i++)
			{
				for (int j = 0; j < net.ns; j++)
				{
                    CVector a = new CVector(net.neurons[i][j].ia * max - 7.5f, net.neurons[i][j].ja * max - 7.5f, 0); //el punto es este
					drawGPoint(a);
				}//end for j
			}//end for i
			endLista(lista);
		} //End drawNet

		public void  drawNet(Neuron win)
		{
            uint lista = Initlista(); //todos los puntos de la matrix
            if (listSom != 0)
                delLista(listSom); //la borramos
			listSom = lista; //ahora la colocamos por si las moscas
			// The farthest activation from the winner is the divisor, so heights fall between 0
			// and 1; it is zero when every activation matches the winner's.
			float max = (float) getMasAlejado(win);
            float max1 = 15.0f / net.ns;
			if (points)
			{
				for (int i = 0; i < net.ns; i++)
				{
					for (int j = 0; j < net.ns; j++)
					{
						CVector a = new CVector(net.neurons[i][j].ia * max1 - 7.5f, net.neurons[i][j].ja * max1 - 7.5f, 0); //el punto es este
                        if(prof)
                            drawGPointZ(a, (float)(net.neurons[i][j].activacion - win.activacion) / max);
                        else
                            drawGPoint(a, (float)(net.neurons[i][j].activacion - win.activacion) / max);
					
					}//end for j
				}//end for i
			}
			else
			{
				// Stops at ns-1 because each plane patch joins a neuron to its neighbours at i+1
				// and j+1.
				for (int i = 0; i < net.ns - 1; i++)
				{
					for (int j = 0; j < net.ns - 1; j++)
					{
						drawPlaneAc(i, j, win);
					}//end for j
				}//end for i
			}
			endLista(lista);
				calculateFrec();
				calculateProm();
		} //End drawNet
		//Otro chisme
		public void  drawNetU()
		{
			//		    	  Todos los puntos de la matrix
			uint lista = Initlista();
			if (listSom != 0)
				delLista(listSom); //la borramos
			listSom = lista; //ahora la colocamos por si las moscas
			calculateFrec();
			calculateProm();
			float max = 15.0f/net.ns;
			for (int i = 0; i < net.ns - 1; i++)
			{
				for (int j = 0; j < net.ns - 1; j++)
				{
					float maxi = (net.neurons[i][j]).ia * max - 7.5f;
					float maxj = (net.neurons[i][j]).ja * max - 7.5f;
					CVector l = new CVector(maxi, maxj, (float) net.neurons[i][j].voronoiVectors.Count / (float) net.maxFrec);
					if(frec)
					{
						drawPlaneFrec(i,j);
					}else
					{
						drawPlaneUM(i,j);
					}
				}//end for j
			}//end for i
			endLista(lista);
			
		}
		//Otro chisme
		public void  drawFeatures()
		{
//          Todos los puntos de la matrix
            float max = 15.0f / net.ns;
			for (int i = 0; i < net.ns; i++)
			{
				for (int j = 0; j < net.ns; j++)
				{
					float maxi = net.neurons[i][j].ia * max - 7.5f;
					float maxj = net.neurons[i][j].ja * max - 7.5f;
					CVector k = new CVector(maxi, maxj, 0);
					// Only neurons that won at least one sample are labelled, with the first
					// sample assigned to them.
					if (net.neurons[i][j].voronoiVectors.Count > 0)
						drawString(k, net.neurons[i][j].voronoiVectors[0].ToString(), 0.04);
				}
			}
		}
	}
}
