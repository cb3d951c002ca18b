/*
 * Renders a self-organizing map held in a Net into an OpenGL control, showing one weight component
 * at a time. The drawing methods compile the net into a display list whose id is kept in listSom,
 * and each rebuild releases the previous id. glDraw replays the control's lists every frame and
 * then overlays text labels straight from the net. Neuron positions come from their ia/ja grid
 * indices, scaled so ns cells span 15 units centred on the origin. Component values are normalised
 * to 0..1 with the minimum and maximum that getRange finds.
 */
using System.Windows.Forms;
using CsGL.OpenGL;
using System;
using System.ComponentModel;
using System.Drawing;
using SOMComponets.Util;
using SOMComponets.NET;
using SOMComponets.Templates;

namespace SOMComponets.garderel
{	
	public class ctrlComponente : GLUserControl
	{
		/// <summary>
		/// Index into each neuron's weight vector w, read by getRange, drawNet2 and drawPlaneAc, so
		/// it must be a valid index into every w.
		/// </summary>
		public int componente;
		#region Designer

		private System.ComponentModel.Container components = null;

		public ctrlComponente():base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A control built with the parameterless constructor has no net until initNet runs, and
		/// glDraw skips the feature labels while net is null.
		/// </summary>
		public ctrlComponente(int compon,Net net_)
		{
			InitializeComponent();
			componente=compon;
			net=net_;
		}
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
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
			base.Dispose(disposing );
		}		

		/// <summary>
		/// Hooks key and mouse handlers that are defined elsewhere in the class.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "GARDERELUserControlG";
			this.Size = new System.Drawing.Size(552,552);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseDown);
		}
		#endregion

		protected override void OnSizeChanged(EventArgs e)
		{
			this.reshape(e);
		}
		
		/// <summary>
		/// Each frame clears to black or white, resets the matrix before camera.Look applies the
		/// view, and only swaps buffers when swapBuffer is set, so a caller can compose several
		/// passes first.
		/// </summary>
		public override void glDraw()
		{
			if(this.blackColorOnBackground)
				OpenGL.glClearColor(0,0,0,1);
			else
				OpenGL.glClearColor(1,1,1,1);
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
			OpenGL.glLoadIdentity();
			camera.Look();
			OpenGL.glPointSize(4.0f);
			
			for(int i=0; i<lists.Count; i++)
				OpenGL.glCallList((uint)this.lists[i]);

			if(net!=null)
				this.drawFeatures();

			if(swapBuffer)
				this.Context.SwapBuffer();
		}

		/// <summary>
		/// Replaces the current net with a new Net(ne, ns, random, true), compiles its grid
		/// positions as points and redraws at once.
		/// </summary>
		public void initNet(int ne,int ns,bool random)
		{
			net=new Net(ne,ns,random,true);
			drawNet();
			this.glDraw();
		}
		
		
		// dibuja la red que creo no se sigue usando
		private void drawNet(Net net)
		{
			// listSom equal to 0 means no list has been built yet, so there is nothing to delete.
			uint listaL=Initlista();

			if(this.listSom!=0)
				delLista(this.listSom);

			this.listSom=listaL;
			// Uses w[0] and w[1] as 2D coordinates and links each neuron to its right and lower
			// neighbour; the i+1 and j+1 checks stop the last row and column from reading past the
			// grid.
			for(int i=0;i<net.ns;i++)
			{
				for(int j=0;j<net.ns;j++)
				{
					CVector v1=new CVector((float)net.neurons[i][j].w[0],(float)net.neurons[i][j].w[1],0);
					if(i+1<net.ns)
						drawLine(v1,new CVector((float)net.neurons[i+1][j].w[0],(float)net.neurons[i+1][j].w[1],0));
					if(j+1<net.ns)
						drawLine(v1,new CVector((float)net.neurons[i][j+1].w[0],(float)net.neurons[i][j+1].w[1],0));
				}
			}
			this.endLista(listaL);			
		}
		
		// dibuja la red usando las coordenadas ia, ja de la red
		private void drawNet()
		{
			uint listaL=Initlista();

			if(this.listSom!=0)
				delLista(this.listSom);

			this.listSom=listaL;
			// With ns = 10, alto = 1.5, so ia = 0 maps to -7.5 and ia = 9 maps to 6.0.
			float alto=15.0f/this.net.ns;
			for(int i=0;i<net.ns;i++)
			{
				for(int j=0;j<net.ns;j++)
				{

					CVector v1=new CVector(net.neurons[i][j].ia*alto-7.5f,net.neurons[i][j].ja*alto-7.5f,0);
					drawGPoint(v1);
				}
			}
			this.endLista(listaL);			
		}

		// Dibuja la red 2d o 3d con el color del componente midiendo puntualmente
		public void drawNet2()
		{
			uint listaL=Initlista();

			if(this.listSom!=0)
				delLista(this.listSom);

			this.listSom=listaL;
			double[] range=this.getRange();
			float rangSize=(float)(range[1]-range[0]);
			float alto=15.0f/this.net.ns;
			float auz;
			int i,j;
			
			if(this.points)
			{
				for(i=0;i<net.ns;i++)
				{
					for(j=0;j<net.ns;j++)
					{
						
						CVector v1=new CVector(net.neurons[i][j].ia*alto-7.5f,net.neurons[i][j].ja*alto-7.5f,0);
						// With range {2, 6} and w = 5, auz = (5 - 2) / 4 = 0.75; when every weight
						// is equal, rangSize is 0 and auz falls back to 0 instead of dividing by
						// zero.
						if(rangSize!=0)
							auz=(float)((net.neurons[i][j].w[this.componente]-range[0])/rangSize);
						else
							auz=0;
						if(prof)
							drawGPointZ(v1,auz);
						else
							drawGPoint(v1,auz);

					}
				}
			}
			else
			{
				// Stops at ns - 2 because each quad also reads row i+1 and column j+1.
				for(i=0;i<net.ns-1;i++)
				{
					for(j=0;j<net.ns-1;j++)
					{
						drawPlaneAc(i,j,range);
					}
				}	
			}

			this.endLista(listaL);			
		}

		public void drawPlaneAc(int i,int j,double[] range)
		{
			// In depth mode z = -auz * 4, so the normalised values spread from 0 to -4.
			int profun=4;
			float alto=15.0f/net.ns;
			float rangSize=(float)(range[1]-range[0]);
			float auz;
			if(rangSize!=0)
				auz=(float)((net.neurons[i][j].w[this.componente]-range[0])/rangSize);
			else
				auz=0;
			CVector v=new CVector(net.neurons[i][j].ia*alto-7.5f,net.neurons[i][j].ja*alto-7.5f,auz);
			float valueZ=v.z;
					
			OpenGL.glBegin(OpenGL.GL_QUADS);

			// A value of 0 is blue; any other value blends from red to green, so 0.25 gives (0.75,
			// 0.25, 0).
			if(valueZ==0)
				OpenGL.glColor3f(0,0,1.0f);
			else
				OpenGL.glColor3f(1-valueZ,0+valueZ,0);
 			
			if(prof)
				OpenGL.glVertex3f(  v.x , v.y , -v.z*profun );
			else
				OpenGL.glVertex3f(  v.x , v.y , 0 );

			// The corners go in the order (i,j), (i,j+1), (i+1,j+1), (i+1,j), so the four vertices
			// trace the cell's outline.
			if(rangSize!=0)
				auz=(float)((net.neurons[i][j+1].w[this.componente]-range[0])/rangSize);
			else
				auz=0;
			v=new CVector(net.neurons[i][j+1].ia*alto-7.5f,net.neurons[i][j+1].ja*alto-7.5f,auz);
			valueZ=v.z;
 			if(valueZ==0)
				OpenGL.glColor3f(0,0,1.0f);
			else
				OpenGL.glColor3f(1-valueZ,0+valueZ,0);
 			if(prof)
 				OpenGL.glVertex3f(  v.x , v.y , -v.z*profun );
			else
				OpenGL.glVertex3f(  v.x , v.y , 0 );

			if(rangSize!=0)
				auz=(float)((net.neurons[i+1][j+1].w[this.componente]-range[0])/rangSize);
			else
				auz=0;
			v=new CVector(net.neurons[i+1][j+1].ia*alto-7.5f,net.neurons[i+1][j+1].ja*alto-7.5f,auz);
			valueZ=v.z;
			valueZ=v.z;
 			if(valueZ==0)
				OpenGL.glColor3f(0,0,1.0f);
			else
				OpenGL.glColor3f(1-valueZ,0+valueZ,0);
 			if(prof)
 				OpenGL.glVertex3f(  v.x , v.y , -v.z*profun );
			else
				OpenGL.glVertex3f(  v.x , v.y , 0 );

			if(rangSize!=0)
				auz=(float)((net.neurons[i+1][j].w[this.componente]-range[0])/rangSize);
			else
				auz=0;
			v=new CVector(net.neurons[i+1][j].ia*alto-7.5f,net.neurons[i+1][j].ja*alto-7.5f,auz);
			valueZ=v.z;
			valueZ=v.z;
 			if(valueZ==0)
				OpenGL.glColor3f(0,0,1.0f);
			else
				OpenGL.glColor3f(1-valueZ,0+valueZ,0);
 			if(prof)
 				OpenGL.glVertex3f(  v.x , v.y , -v.z*profun );
			else
				OpenGL.glVertex3f(  v.x , v.y , 0 );

			OpenGL.glEnd();
		}

		//restorna el maximo y minimo de toda la red del componente
		private double[] getRange()
		{
			// Min and max start from neurons[0][0], so the net needs at least one neuron; the
			// loops use the jagged array lengths rather than ns.
			double max=this.net.neurons[0][0].w[this.componente],min=this.net.neurons[0][0].w[this.componente];
			
			for(int i=0;i<this.net.neurons.Length;i++)
				for(int j=0;j<this.net.neurons[i].Length;j++)
				{
					if(this.net.neurons[i][j].w[this.componente]>max)
						max=this.net.neurons[i][j].w[this.componente];
					if(this.net.neurons[i][j].w[this.componente]<min)
						min=this.net.neurons[i][j].w[this.componente];
				}
			double[] r={min,max};
			return r;
		}

		// dibuja la red con planos de frecuencia o de la matriz U
		public void drawNetU()
		{
			uint listaL=Initlista();

			if(this.listSom!=0)
				delLista(this.listSom);

			this.listSom=listaL;

			// Both calculations run before any plane is drawn, and the frec flag then chooses
			// drawPlaneFrec or drawPlaneUM for each cell.
			calculateFrec();
			calculateProm();
			
			float alto=15.0f/this.net.ns;
			for(int i=0;i<net.ns-1;i++)
			{
				for(int j=0;j<net.ns-1;j++)
				{
					float px=net.neurons[i][j].ia*alto-7.5f;
					float py=net.neurons[i][j].ja*alto-7.5f;
					CVector v1=new CVector(px,py,(float)(net.neurons[i][j].voronoiVectors.Count)/(float)net.maxFrec);
					
					if(this.frec)
						this.drawPlaneFrec(i,j);
					else
						this.drawPlaneUM(i,j);
				}
			}
			this.endLista(listaL);			
		}
		
		/// <summary>
		/// Runs on every glDraw rather than inside a display list, labelling each neuron outside
		/// the last row and column with its first Voronoi vector at scale 0.04 and skipping neurons
		/// with none.
		/// </summary>
		public void drawFeatures()
		{
			float alto=15.0f/this.net.ns;
			for(int i=0;i<net.ns-1;i++)
			{
				for(int j=0;j<net.ns-1;j++)
				{
					float px=net.neurons[i][j].ia*alto-7.5f;
					float py=net.neurons[i][j].ja*alto-7.5f;
					CVector v1=new CVector(px,py,(float)0);

					if(net.neurons[i][j].voronoiVectors.Count>0)
					{
						this.drawString(v1,net.neurons[i][j].voronoiVectors[0].ToString(),0.04);
					}
				}
			}
					
		}
		
	}
}
