/*
 * Shows a 3-D cube-shaped SOM grid, a Net3d, in OpenGL. One of two initNet overloads creates the
 * net and draws it at once. glDraw clears the screen, replays the inherited display lists, draws
 * the net, saves an image when asked, and swaps buffers. drawNet plots every neuron's first three
 * weights as a point and joins it to its next neighbour along each of the three grid axes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CsGL.OpenGL;
using SOMComponets.Util;
using SOMComponets.NET;

namespace SOMComponets.garderel
{
	/// <summary>
	/// Summary description for GARDERELUserControl.
	/// </summary>
	public class GARDERELUserControlSOM3d : SOMComponets.Templates.GLUserControl3D
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GARDERELUserControlSOM3d()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			this.Size = new System.Drawing.Size(528, 560);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UserControl_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControl_MouseDown);

		}
		#endregion

		protected override void OnSizeChanged(EventArgs e)
		{
			this.reshape(e);
		}
		public override void glDraw()
		{
			if (blackColorOnBackground==true)
				OpenGL.glClearColor(.0f,.0f,.0f,1);
			else
				OpenGL.glClearColor(1f,1f,1f,1);
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT|OpenGL.GL_DEPTH_BUFFER_BIT);
			OpenGL.glLoadIdentity();
			camera.Look();
			for (int cont=0;cont<lists.Count;cont++) 
				OpenGL.glCallList((uint)lists[cont]);
			if (net!=null) drawNet();
			if (saveIma) saveImage();
			Context.SwapBuffer();
		}



		public void initNet(int ne,int ns,bool random,double size)
		{
			// The size argument is passed on to Net3d; the other overload leaves it out.
			net = new Net3d(ne,ns,random,size);
			
			glDraw();
		}
		public void initNet(int ne,int ns,bool random)
		{
			net = new Net3d(ne,ns,random);
			
			glDraw();
		}
		private void drawNet()
		{
			OpenGL.glPointSize(3);
			// While training, each frame turns the camera 0.02 about the y axis.
			if (training==true) this.camera.RotatePosition(0.02f,0,1,0);
		

			
			for (int k=0;k<this.net.ns;k++)
			{
				for (int i=0;i<this.net.ns;i++)
				{	
					// Each neuron must have at least three weights, since indices 0 to 2 are read
					// as x, y and z.
					for(int j=0;j<this.net.ns;j++)
					{
						CVector c1=null;
						c1= new CVector((float)net.neurons[i][j][k].w[0],(float)net.neurons[i][j][k].w[1],(float)net.neurons[i][j][k].w[2]);
						
						drawRPoint(c1);
						// Only forward neighbours are joined on each axis, so every edge is drawn
						// once. For example, ns=2 gives 8 points and 12 lines.
						if (i+1<this.net.ns)				
							drawLine(c1,new CVector((float)net.neurons[i+1][j][k].w[0],(float)net.neurons[i+1][j][k].w[1],(float)net.neurons[i+1][j][k].w[2]));
						if (j+1<this.net.ns)
							drawLine(c1,new CVector((float)net.neurons[i][j+1][k].w[0],(float)net.neurons[i][j+1][k].w[1],(float)net.neurons[i][j+1][k].w[2]));
						if(k+1<this.net.ns)
							drawLine(c1,new CVector((float)net.neurons[i][j][k+1].w[0],(float)net.neurons[i][j][k+1].w[1],(float)net.neurons[i][j][k+1].w[2]));
				}
				}
			}
			// Sets the point size back to 2 after the 3-pixel neuron points.
			OpenGL.glPointSize(2);
		}
	}
}
