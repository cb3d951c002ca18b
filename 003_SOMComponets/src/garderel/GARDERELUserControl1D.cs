/*
 * Windows Forms OpenGL control that draws a one-dimensional SOM as a chain of neurons. glDraw
 * clears the scene, applies the camera and may scatter a random circle of points. It then either
 * plots each neuron's first weight as a graph (oneInput), or replays the stored point display
 * lists and draws the net. The net is drawn as linked points, or as arrows from the origin when
 * vectores is set. initNet replaces the net with a new SOM1D and redraws at once. The net, lists,
 * X, training, camera and saveIma fields come from the base control.
 */
using System;
using System.Drawing;


using System.ComponentModel;
using System.Windows.Forms;


using CsGL.OpenGL;

using SOMComponets.NET;
using SOMComponets.Templates;
using SOMComponets.Util;


namespace SOMComponets.garderel
{
	/// <summary>
	/// Summary description for GARDERELUserControl.
	/// </summary>
	public class GARDERELUserControl1D : GLUserControl1D
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Length of the axes drawn by drawGraph; it is also split into ns equal x steps.
		/// </summary>
		public double ejeSize = 10;

		/// <summary>
		/// These three flags choose which branches glDraw takes on each redraw.
		/// </summary>
		public bool vectores=false;
		public bool oneInput=false;
		public bool circunference=false;
		
		private bool d1=false;
		private bool d2=false;
		

		public GARDERELUserControl1D()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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


		#region Component Designer generated code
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
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(UserControl_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(UserControl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(UserControl_MouseDown);


		}
		#endregion

		
		#region Events

		/* Ajusta el viewport y los parametros de projeccion a el nuevo tamano de la ventana. */

		protected override void OnSizeChanged(EventArgs e)
		{
			reshape(e);
		}

		/*
		 * Redibuja el contenido de nuestra escena.  Aqui dibujamos nuestros puntos y volvemos
		 * a dibujar los objectos OpenGL en 3-D.
		 */
		public override void glDraw()
		{
			

			if(blackColorOnBackground)
				OpenGL.glClearColor((float)0.0,(float)0.0,(float)0.0,(float)1.0);
			else
				OpenGL.glClearColor((float)0.7,(float)0.7,(float)0.7,(float)1.0);

		
			// Clearing and resetting the modelview matrix must come before camera.Look, so that
			// the camera transform is applied exactly once per frame.
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);			/* Limpia la escena */
			OpenGL.glLoadIdentity();					  /* Reinicia la matriz modelo a la identidad */
			camera.Look();
		
			if(circunference)
			{
				// The circle is drawn with 1-pixel points, then the point size is set back to 6
				// for the rest of the scene.
				this.changePointSize(1.0f);
				this.generateCircunferencia(5.0f, 10000);
				this.changePointSize(6.0f);
			}
		
		
			/* De esta manera agregamos en forma inmediata un display lista con la red SOM. */


			if(oneInput)
			{
				// Offsets the graph origin by (-3,-3) before drawGraph draws the axes and curve.
				OpenGL.glTranslatef(-3, -3, 0);
			
				drawGraph();
			}
			else
			{
				/* Primero dibujamos todos las listas de puntos en pantalla */
				for(int b=0; b<lists.Count; b++)
				{
					// Replays the compiled display lists of input points before the net is drawn.
					OpenGL.glCallList((uint)lists[b]);
				}
				/* Despues dibujamos la red som:
					Si el m de la red som es igual a 2 dibujamos unicamente una rejilla.
					Si el m de la red es igual a 3 dibujamos una maya en 3-D.
				*/
				if(net!=null)
				{
					if(vectores)
					{
						drawNet2();
					}
					else
					{
						this.drawNet();
					}
				}
			}
			// Saving happens last, so the captured image holds the whole frame.
			if(saveIma)
			{
				saveImage();
			}	
		}
		#endregion
		/* Generamos una circunferencia de un tamaño y numero de puntos.*/
		private void generateCircunferencia(double radio, int points)
		{
			// A new time-seeded Random is created on each call, so the circle's points differ on
			// every redraw.
			Random r=new Random();
			for(int i=0; i<points; i++)
			{
				double rand=r.NextDouble()*2*Math.PI;
				float x=(float)(radio*Math.Cos(rand));
				float y=(float)(radio*Math.Sin(rand));

				Util.CVector v=new Util.CVector(x,y,0);
				drawPoint(v);
			}
		}
		
		/// <summary>
		/// Any previous net is discarded; the size argument is passed straight to SOM1D.
		/// </summary>
		public void initNet(int ne, int ns, bool random, double size)
		{
			net=new SOM1D(ne, ns, random, size);
			glDraw();
		}

		public void initNet(int ne, int ns, bool random)
		{

			net=new SOM1D(ne, ns, random);
			glDraw();
		}	

		/// <summary>
		/// Compiles the chain into a new display list. The previous net list is deleted first so
		/// that only one is kept, and listSom equal to 0 means none exists yet. Each neuron f is
		/// linked to f+1 using its first two weights.
		/// </summary>
		private void drawNet(SOM1D net)
		{
			uint lnet=Initlista();
		
			if(listSom!=0)
			{
				delLista(listSom);
			}
			this.listSom=lnet;


			for(int f=0; f<net.ns; f++)
			{
				Util.CVector v1=new Util.CVector((float)net.neurons[f].w[0], (float)net.neurons[f].w[1], 0);

				if(f+1<net.ns)
				{
					Util.CVector v2=new Util.CVector((float)net.neurons[f+1].w[0], (float)net.neurons[f+1].w[1], 0);
					drawLine(v1, v2);
				}

			}
			
			endLista(lnet);
		}


		
		/// <summary>
		/// Draws each neuron at the position given by its weights, using as many as three of them,
		/// and links it to the next neuron.
		/// </summary>
		private void drawNet()
		{
			OpenGL.glPointSize((float)3);	
			

			// is3 stays true until a 3-weight neuron is seen, and while true the links use z=0.
			// is1 turns true at a 1-weight neuron and stays true for later neurons.
			bool is3=true;
			bool is1=false;
			// When input data exist and training is off, calculateProm refreshes promUM so the
			// points can be shaded by it.
			if(X!=null && !training)
				calculateProm(); 

			double colorInter=15f/net.ns;

			double min=net.minUM;
			// The shade is (promUM-min)/dif, a value from 0 to 1. For example, minUM 0.2, maxUM
			// 1.2 and promUM 0.7 give 0.5.
			double dif=net.maxUM-net.minUM;
			for(int f=0; f<net.ns; f++)
			{
			
				for(int c=0; c<net.ns; c++)
				{
					CVector v1=null;
			

					if(net.neurons[f].w.Length==3)
					{
						is3=false;
						v1=new Util.CVector((float)net.neurons[f].w[0],
							(float)net.neurons[f].w[1], (float)net.neurons[f].w[2]);
						
					}
					else if(net.neurons[f].w.Length==2)
					{
						v1=new Util.CVector((float)net.neurons[f].w[0],
							(float)net.neurons[f].w[1], (float)0.0);
						
					}
					else if(net.neurons[f].w.Length==1)
					{
						is1=true;
						v1=new Util.CVector((float)net.neurons[f].w[0],
							(float)0.0, (float)0.0);
						
					}
					if(X!=null && !training)
					{
						drawGPoint(v1, (float)((net.neurons[f].promUM-min)/dif));
					}
					else
					{
						drawRPoint(v1);
					}
				

					// The last neuron has no successor, so ns neurons give ns-1 segments.
					if(f+1<net.ns)
					{
						if(is1)
						{
							drawLine(v1, 
								new Util.CVector((float)net.neurons[f+1].w[0],
								(float)0, (float)0));
						}
						else if(is3)
						{
							drawLine(v1, 
								new Util.CVector((float)net.neurons[f+1].w[0],
								(float)net.neurons[f+1].w[1], (float)0));
						}
						else
						{
						

						
							drawLine(v1, 
								new Util.CVector((float)net.neurons[f+1].w[0],
								(float)net.neurons[f+1].w[1], (float)net.neurons[f+1].w[2]));
						}
					}
					
				}
			}

			OpenGL.glPointSize((float)2);	
		}

		/// <summary>
		/// Draws each neuron's weight vector as an arrow from the origin. Normalize divides the
		/// vector by its magnitude, and the result is scaled to length 5.
		/// </summary>
		private void drawNet2()
		{
			OpenGL.glPointSize((float)3);	

			if(X!=null && !training)
				calculateProm(); 

			double colorInter=15f/net.ns;

			double min=net.minUM;
			double max=net.maxUM;
			double dif=net.minUM;
			for(int f=0; f<net.ns; f++)
			{
			
				for(int c=0; c<net.ns; c++)
				{
					CVector v1=null;
			

					if(net.neurons[f].w.Length==3)
					{
						d2=false;
						v1=new Util.CVector((float)net.neurons[f].w[0],
							(float)net.neurons[f].w[1], (float)net.neurons[f].w[2]);
						
					}
					else if(net.neurons[f].w.Length==2)
					{
						v1=new Util.CVector((float)net.neurons[f].w[0],
							(float)net.neurons[f].w[1], (float)0.0);
						
					}
					else if(net.neurons[f].w.Length==1)
					{
						d1=true;
						v1=new Util.CVector((float)net.neurons[f].w[0],
							(float)0.0, (float)0.0);
						
					}

					v1=Util.CVector.Normalize(v1);
					v1=v1*5;
					drawLineFilled(new Util.CVector(0,0,0), v1);
				}
			}

			OpenGL.glPointSize((float)2);	
		}


		/// <summary>
		/// Draws the line and then a triangular head at v2. The corners sit at the line angle ±30
		/// degrees (±15 when the line is vertical), at a distance of 5/13, about 0.385.
		/// </summary>
		private void drawLineFilled(CVector v1, CVector v2)
		{
			this.drawLine(v1, v2);

			float div=13;
			CVector v=v2;
			float x2=v2.x;
			float y2=v2.y;
			float x1=v1.x;
			float y1=v1.y;
			CVector v_i;
			CVector v_d;
			float grados;
			if(x2==x1)
				grados=15;
			else
				grados=30;
	
			double radianes;
			double angulo=grados*Math.PI/180;
			// Vertical lines skip the Atan slope and use π/2 directly.
			if(x1==x2)
				radianes=Math.PI/2;
			else
				radianes=Math.Atan((y1-y2)/(x1-x2));
			double hipotenusa=5;
			float y3 =(float)(hipotenusa/div*Math.Sin(radianes-angulo));
			float y4 =(float)(hipotenusa/div*Math.Sin(radianes+angulo));

			float x3=(float)(hipotenusa/div*Math.Cos(radianes-angulo));
			float x4=(float)(hipotenusa/div*Math.Cos(radianes+angulo));
			
			#region para arriba
			if(x2==x1)
			{
				if(y2<y1)
				{
					v_i=new Util.CVector(x2+x3-x4, y2+y3);
					v_d=new Util.CVector(x2-x3+x4, y2+y3);
				}
				else
				{
					y2-=30;
					v_i=new Util.CVector(x2+x3-x4, 
						x2+x4-x3);
					v_d=new Util.CVector(y2-y4,
						y2-y4);
				}

			}
			else if(x2<x1)
			{
				// Atan returns an angle in (-π/2, π/2) whatever the direction. So the corner
				// offsets are added when v2 lies left of v1 and subtracted otherwise, which keeps
				// the head pointing back along the line.
				v_i=new Util.CVector(x2+x3, y2+y3);
				v_d=new Util.CVector(x2+x4,  y2+y4);
			}
			#endregion
			#region para abajo
			else
			{
				v_i=new Util.CVector(x2-x3, y2-y3);
				v_d=new Util.CVector(x2-x4, y2-y4);
			}
			#endregion
			drawTriangle(v, v_i, v_d);
		}

		
		/// <summary>
		/// Plots w[0] of each neuron against its index, spaced ejeSize/ns apart along x. With
		/// ejeSize 10 and ns 20 the step is 0.5 and the last point sits at x=9.5. Consecutive
		/// points are then joined.
		/// </summary>
		private void drawGraph()
		{
			drawEjes((float)ejeSize);	
			float interX=(float)ejeSize/net.ns;
			float x=0;
			float y=0;
			Util.Point[] p=new Util.Point[net.ns];

			for(int f=0; f<net.ns; f++)
			{
				

				y=(float)net.neurons[f].w[0];
				
				
				p[f]= new Util.Point (x, y, 0);
				x+=interX;
				
			}
			for(int i=0; i<p.Length; i++)
			{
				if(i+1<p.Length)
				{
					drawLine(new CVector(p[i]), new CVector(p[i+1]));
				}
			}
		}
	}
}
