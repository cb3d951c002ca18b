/*
 * Hosts one component map of the network as a captioned panel. The constructor's number picks
 * which component a double-click opens in a separate map form, and that form gets the embedded
 * map's X data and net. The context menu's three checkable items set display options: two of them
 * assign members through a type name, so they reach past this one panel. getImageMap hands out the
 * embedded map's rendered image.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using CsGL.OpenGL;
using SOMComponets.Util;
using SOMComponets.Templates;
using SOMComponets.garderel;



namespace SOMComponets.Controls
{
	/// <summary>
	/// Summary description for usrCtrlComponent.
	/// </summary>
	public class usrCtrlComponent : System.Windows.Forms.UserControl
	{

		private System.ComponentModel.IContainer components;
		public SOMComponets.garderel.GARDERELUserControlMapa garderelUserControlMapa;
		private System.Windows.Forms.Label lbComponentName;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem highToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem flatNeuronsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem whiteBackGroundToolStripMenuItem;

		/// <summary>
		/// Component index sent to frmMap on double-click; it stays 1 unless the int constructor is
		/// used, and it is kept apart from the embedded map's own NoComponent, which the designer
		/// sets to 0.
		/// </summary>
		private int NoComponent=1;

		public usrCtrlComponent()
		{
			InitializeComponent();
			
		}
		public usrCtrlComponent(int compo)
		{
			InitializeComponent();
			NoComponent=compo;
		}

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
			this.components = new System.ComponentModel.Container();
			this.lbComponentName = new System.Windows.Forms.Label();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.highToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flatNeuronsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.garderelUserControlMapa = new SOMComponets.garderel.GARDERELUserControlMapa();
			this.whiteBackGroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbComponentName
			// 
			this.lbComponentName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lbComponentName.AutoSize = true;
			this.lbComponentName.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbComponentName.Location = new System.Drawing.Point(193, 8);
			this.lbComponentName.Name = "lbComponentName";
			this.lbComponentName.Size = new System.Drawing.Size(81, 14);
			this.lbComponentName.TabIndex = 1;
			this.lbComponentName.Text = "Component";
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.highToolStripMenuItem,
            this.flatNeuronsToolStripMenuItem,
            this.whiteBackGroundToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(166, 70);
			// 
			// highToolStripMenuItem
			// 
			this.highToolStripMenuItem.CheckOnClick = true;
			this.highToolStripMenuItem.Name = "highToolStripMenuItem";
			this.highToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.highToolStripMenuItem.Text = "High";
			this.highToolStripMenuItem.Click += new System.EventHandler(this.highToolStripMenuItem_Click);
			// 
			// flatNeuronsToolStripMenuItem
			// 
			this.flatNeuronsToolStripMenuItem.CheckOnClick = true;
			this.flatNeuronsToolStripMenuItem.Name = "flatNeuronsToolStripMenuItem";
			this.flatNeuronsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.flatNeuronsToolStripMenuItem.Text = "Flat Neurons";
			this.flatNeuronsToolStripMenuItem.Click += new System.EventHandler(this.flatNeuronsToolStripMenuItem_Click);
			// 
			// garderelUserControlMapa
			// 
			this.garderelUserControlMapa.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.garderelUserControlMapa.ContextMenuStrip = this.contextMenuStrip;
			this.garderelUserControlMapa.FactorToNeuron = 1F;
			this.garderelUserControlMapa.Location = new System.Drawing.Point(3, 27);
			this.garderelUserControlMapa.Name = "garderelUserControlMapa";
			this.garderelUserControlMapa.NoComponent = 0;
			this.garderelUserControlMapa.Size = new System.Drawing.Size(482, 409);
			this.garderelUserControlMapa.Surface = false;
			this.garderelUserControlMapa.TabIndex = 0;
			this.garderelUserControlMapa.DoubleClick += new System.EventHandler(this.garderelUserControlMapa_DoubleClick);
			// 
			// whiteBackGroundToolStripMenuItem
			// 
			this.whiteBackGroundToolStripMenuItem.CheckOnClick = true;
			this.whiteBackGroundToolStripMenuItem.Name = "whiteBackGroundToolStripMenuItem";
			this.whiteBackGroundToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.whiteBackGroundToolStripMenuItem.Text = "White BackGround";
			this.whiteBackGroundToolStripMenuItem.Click += new System.EventHandler(this.whiteBackGroundToolStripMenuItem_Click);
			// 
			// usrCtrlComponent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lbComponentName);
			this.Controls.Add(this.garderelUserControlMapa);
			this.Name = "usrCtrlComponent";
			this.Size = new System.Drawing.Size(488, 439);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public string ComponentName{
			get{return this.lbComponentName.Text;}
			set{this.lbComponentName.Text=value;}
		}

		private void highToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Assigned through the GLUserControl type name, so this menu's check state is shared
			// by every control that reads prof, not only this panel.
			GLUserControl.prof=this.highToolStripMenuItem.Checked;
		}

		private void flatNeuronsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Flatmap is also set through the type name, so ticking it here changes every
			// GARDERELUserControlMapa that reads it.
			GARDERELUserControlMapa.Flatmap=this.flatNeuronsToolStripMenuItem.Checked;
		}

		private void whiteBackGroundToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Inverted: a ticked "White BackGround" stores false in B_W, and an unticked one
			// stores true.
			this.garderelUserControlMapa.B_W=!this.whiteBackGroundToolStripMenuItem.Checked;
		}

		private void garderelUserControlMapa_DoubleClick(object sender, System.EventArgs e)
		{
			this.showMap(mapsType.COMPONENTE,this.NoComponent);
		}

		/// <summary>
		/// method that open the form with all components.
		/// </summary>
		/// <param name="mapType"></param>
		/// <param name="component"></param>
		void showMap(mapsType mapType , int component)
		{
			// Each double-click builds and shows a new, separate form.
			Forms.frmMap map = new SOMComponets.Forms.frmMap(mapType,this.garderelUserControlMapa.X,this.garderelUserControlMapa.net,component);
			map.Show();
		}

		/// <summary>
		/// Return the Image of garderelUserControlMapa.
		/// </summary>
		/// <returns></returns>
		public Bitmap getImageMap()
		{
			return this.garderelUserControlMapa.getImage();
		}











	}
}
