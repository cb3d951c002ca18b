/*
 * Shows a self-organising map from NET.somMary as points joined into a grid in OpenGL. initNet
 * builds the SOM, trains it on the inherited X data with calcula, and then draws once. Each glDraw
 * clears to black or grey, replays the inherited display lists, and draws the net if one exists.
 * drawNet sends the ND case to drawNetND, which is empty, and every other case to drawNet23.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using CsGL.OpenGL;
using SOMComponets.Util;
using SOMComponets.garderel;
using SOMComponets.Forms;

namespace SOMComponets.garderel
{
	/// <summary>
	/// Summary description for GARDERELUserControlMary.
	/// </summary>
	public class GARDERELUserControlMary : SOMComponets.Templates.ctrlUserControlMary
	{

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GARDERELUserControlMary()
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
			this.Size = new System.Drawing.Size(520, 504);
			this.Click += new System.EventHandler(this.GARDERELUserControl_Click);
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
				OpenGL.glClearColor(0.7f,0.7f,0.7f,1);
			OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT|OpenGL.GL_DEPTH_BUFFER_BIT);
			OpenGL.glLoadIdentity();
			this.camera.Look();
			// Stored display lists are replayed before the net, so the net is drawn over them.
			for (int cont=0;cont<this.lists.Count;cont++) 
				OpenGL.glCallList((uint)lists[cont]);
			if (net!=null) drawNet();
			// Saving runs before SwapBuffer, while the frame just drawn is still in the back
			// buffer.
			if (saveIma) saveImage();
			Context.SwapBuffer();
		}

		public void initNet(int ns,int ne,int iter,string medida)
		{
            // The SOM starts with two empty ArrayLists and "Lineal", then is trained on this.X
            // before the first draw.
            net = new NET.somMary.SOM(new ArrayList(), new ArrayList(), ns, ne, medida, "Lineal", iter);
			net.ns=ns;
			net.ne=ne;
			net.calcula(this.X);
			glDraw();
		}

		
		private void GARDERELUserControl_Click(object sender, System.EventArgs e)
		{
		}
		private void drawNet()
		{
			if (ND==true)
				drawNetND();
			else
				drawNet23();
		}
		private void drawNet23()
		{
			OpenGL.glPointSize(3);
			// Each redraw during training turns the camera 0.02 about the y axis, which gives a
			// slow spin while the net updates.
			if (training==true && rotate==true) this.camera.RotatePosition(0.02f,0,1,0);
			// Starts true for 2-D drawing. Once any neuron has 3 weights it becomes false for the
			// rest of the frame, and neighbour lines then read index [2] of the neighbour weights.
			bool dibujoDos=true;
			for (int i=0;i<this.net.ns;i++)
			{
				for (int j=0;j<this.net.ns;j++)
				{
					CVector c1=null;
					if (this.net.neuronas[i,j].Length==3){
						dibujoDos=false;
						c1= new CVector((float)net.neuronas[i,j][0],(float)net.neuronas[i,j][1],(float)net.neuronas[i,j][2]);
					}else{
						c1 = new CVector((float)net.neuronas[i,j][0],(float)net.neuronas[i,j][1],0);
					}
						
					drawRPoint(c1);
					// Lines go only to the i+1 and j+1 neighbours, so each grid edge is drawn
					// once. For example, ns=3 gives 9 points and 12 lines.
					if (i+1<this.net.ns)				
						if (dibujoDos)
							drawLine(c1,new CVector((float)net.neuronas[i+1,j][0],(float)net.neuronas[i+1,j][1],0));
						else
							drawLine(c1,new CVector((float)net.neuronas[i+1,j][0],(float)net.neuronas[i+1,j][1],(float)net.neuronas[i+1,j][2]));
					if (j+1<this.net.ns)
						if (dibujoDos)
							drawLine(c1,new CVector((float)net.neuronas[i,j+1][0],(float)net.neuronas[i,j+1][1],0));
						else
							drawLine(c1,new CVector((float)net.neuronas[i,j+1][0],(float)net.neuronas[i,j+1][1],(float)net.neuronas[i,j+1][2]));					
				}
			}
			// Puts the point size back to 2 for whatever draws next.
			OpenGL.glPointSize(2);
		}
		private void drawNetND(){
		}
	}
}
