/*
 * Draws a line graph of stored values in OpenGL. addPoint keeps only the y of each vector as a
 * boxed double, and glDraw puts point t at x = t/xscale - scale and y = value/yscale, after
 * drawing axes sized by scale. A context menu edits scale, xscale and yscale. Opening fills its
 * text boxes with the current values, and closing parses them back, so the new scales take effect
 * on the next glDraw.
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
	/// Summary description for GARDERELUserControl.
	/// </summary>
	public class GARDERELUserControlGraph : SOMComponets.Templates.GLUserControl
	{
		/// <summary>
		/// Boxed doubles; addPoint keeps the y of the point it is given, and glDraw casts each
		/// item to double.
		/// </summary>
		ArrayList pointsTograph;


		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxScale;
		private System.Windows.Forms.ToolStripMenuItem xScaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxXScale;
		private System.Windows.Forms.ToolStripMenuItem yScaleToolStripMenuItem;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBoxYScale;


		/// <summary>
		/// Points per x unit: a larger value packs points closer together horizontally.
		/// </summary>
		double xscale=5;
		double yscale=10;



		public GARDERELUserControlGraph()
		{
			pointsTograph=new ArrayList();
			InitializeComponent();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// Re-runs the base reshape on every resize so the projection follows the new control
			// size.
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

			drawEjes((float)scale);//dibujamos ejes

			int kont=pointsTograph.Count;
			for(int t=0;t<kont;t++)
			{

				// Example: with scale 8.5, xscale 5 and yscale 10, point t=3 holding 20 lands at
				// (0.6-8.5, 2) = (-7.9, 2), so the first point sits at x = -scale, at the left end
				// of the axes.
				double[] x={(t/xscale-scale),(double)pointsTograph[t]/yscale};
				drawGPoint(new CVector(x));
			}
			// Swapping is skipped when the shared static swapBuffer flag is off.
			if (SOMComponets.Templates.GLUserControl.swapBuffer)
				Context.SwapBuffer();
		}




		


		/// <summary>
		/// return the bitmap of the render
		/// </summary>
		/// <returns></returns>
		public Bitmap getImage()
		{
			return Context.ToImage();

		}
	



		/// <summary>
		/// Añade un punto a la lista de puntos a pintar
		/// </summary>
		/// <param name="p">Cvector(3,1)</param>
		public void addPoint(CVector p)
		{
			// glDraw unboxes every item as a double and draws it as the height of the point.
			pointsTograph.Add((double)p.y);

		}
		/// <summary>
		/// CVector a list of points
		/// </summary>
		public ArrayList PointsToDraw
		{
			get{return pointsTograph;}
			// A list assigned here must hold only boxed doubles, because glDraw casts each item
			// straight to double.
			set{pointsTograph=value;}
			
			
			
		}
		[DefaultValue(5d)]
		public double XScale
		{
			get{return xscale;}
			set{xscale=value;}
		}
		[DefaultValue(10d)]
		public double YScale
		{
			get{return yscale;}
			set{yscale=value;}
		}
		[DefaultValue(8.5)]
		public double GScale
		{
			get{return scale;}
			set{scale=value;}
		}

		/// <summary>
		/// clean the points in PointsToDraw.
		/// </summary>
		public void cleanPoints()//borramos los puntos, para redibujar
		{
			// After clearing, glDraw draws only the axes until new points are added.
			pointsTograph.Clear();
		}

		private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
			// Filling the boxes on open matters because Closing parses all three boxes, so an
			// untouched box writes back the same value.
			toolStripTextBoxScale.Text=scale+"";
			toolStripTextBoxXScale.Text=xscale+"";
			toolStripTextBoxYScale.Text=yscale+"";
		}

		private void contextMenuStrip_Closing(object sender, System.Windows.Forms.ToolStripDropDownClosingEventArgs e)
		{
			scale=Convert.ToDouble(toolStripTextBoxScale.Text);
			xscale=Convert.ToDouble(toolStripTextBoxXScale.Text);
			yscale=Convert.ToDouble(toolStripTextBoxYScale.Text);
		}

		private void toolStripTextBoxScale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter closes the menu, which raises Closing and so applies the typed values.
			if(e.KeyChar =='\r')
			this.contextMenuStrip.Close(ToolStripDropDownCloseReason.Keyboard);
		}

		private void toolStripTextBoxXScale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar =='\r')
			this.contextMenuStrip.Close(ToolStripDropDownCloseReason.Keyboard);
		}

		private void toolStripTextBoxYScale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar =='\r')
			this.contextMenuStrip.Close(ToolStripDropDownCloseReason.Keyboard);
		}









		#region Component Designer generated code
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


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTextBoxScale = new System.Windows.Forms.ToolStripTextBox();
			this.xScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTextBoxXScale = new System.Windows.Forms.ToolStripTextBox();
			this.yScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTextBoxYScale = new System.Windows.Forms.ToolStripTextBox();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.xScaleToolStripMenuItem,
            this.yScaleToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip1";
			this.contextMenuStrip.Size = new System.Drawing.Size(153, 92);
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			this.contextMenuStrip.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip_Closing);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxScale});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem1.Text = "Scale";
			// 
			// toolStripTextBoxScale
			// 
			this.toolStripTextBoxScale.Name = "toolStripTextBoxScale";
			this.toolStripTextBoxScale.Size = new System.Drawing.Size(100, 21);
			this.toolStripTextBoxScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxScale_KeyPress);
			// 
			// xScaleToolStripMenuItem
			// 
			this.xScaleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxXScale});
			this.xScaleToolStripMenuItem.Name = "xScaleToolStripMenuItem";
			this.xScaleToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.xScaleToolStripMenuItem.Text = "X Scale";
			// 
			// toolStripTextBoxXScale
			// 
			this.toolStripTextBoxXScale.Name = "toolStripTextBoxXScale";
			this.toolStripTextBoxXScale.Size = new System.Drawing.Size(100, 21);
			this.toolStripTextBoxXScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxXScale_KeyPress);
			// 
			// yScaleToolStripMenuItem
			// 
			this.yScaleToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxYScale});
			this.yScaleToolStripMenuItem.Name = "yScaleToolStripMenuItem";
			this.yScaleToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.yScaleToolStripMenuItem.Text = "Y Scale";
			// 
			// toolStripTextBoxYScale
			// 
			this.toolStripTextBoxYScale.Name = "toolStripTextBoxYScale";
			this.toolStripTextBoxYScale.Size = new System.Drawing.Size(100, 21);
			this.toolStripTextBoxYScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxYScale_KeyPress);
			// 
			// GARDERELUserControlGraph
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.contextMenuStrip;
			this.Name = "GARDERELUserControlGraph";
			this.Size = new System.Drawing.Size(476, 439);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion





	}
}
