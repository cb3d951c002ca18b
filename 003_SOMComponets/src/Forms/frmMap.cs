/*
 * Shows a self-organizing map in a window. A constructor hands the data X and the network to the
 * embedded map control, then sets its colour and height matrices. The toolbar's Save Image button
 * writes the control's picture to a file chosen in a save dialog. The Depth and White BackGround
 * items form the control's context menu and switch its Surface and B_W flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SOMComponets.NET;
using SOMComponets.garderel;


namespace SOMComponets.Forms
{
    public class frmMap : System.Windows.Forms.Form
    {
        #region variables
        private SaveFileDialog sFileDImage;
        private ToolStrip toolStrip;
        private ToolStripButton toolStripButtonSavaImage;
        private ContextMenuStrip contextMenuStripDepth;
        private ToolStripMenuItem depthToolStripMenuItem;
        private ToolStripMenuItem whiteBackGroundToolStripMenuItem;
        private GARDERELUserControlMapa garderelUserControl1;
        private System.ComponentModel.IContainer components;

        #endregion

        #region constructores
        public frmMap()
        {
            this.InitializeComponent();

        }
        public frmMap(mapsType mType,highType hType,double[][] X,Net net)
        {
            this.InitializeComponent();
            // X and net are assigned before setColorMatrix and setHighMatriz, so both calls run
            // with the data and network already in place.
            garderelUserControl1.X = X;
            garderelUserControl1.net = net;
            garderelUserControl1.setColorMatrix(mType);
            garderelUserControl1.setHighMatriz(hType);
        }

        public frmMap(mapsType mType,  double[][] X, Net net,int noComp)
        {
            this.InitializeComponent();
            garderelUserControl1.net = net;
            garderelUserControl1.X = X;
            // The component index is set before setHighMatriz(highType.COMPONENTE), so that call
            // runs with the chosen component.
            garderelUserControl1.NoComponent = noComp;
            garderelUserControl1.setColorMatrix(mType);
            garderelUserControl1.setHighMatriz(highType.COMPONENTE);
        }

        #endregion

        #region metodos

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

       
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripDepth = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.depthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whiteBackGroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sFileDImage = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSavaImage = new System.Windows.Forms.ToolStripButton();
            this.garderelUserControl1 = new SOMComponets.garderel.GARDERELUserControlMapa();
            this.contextMenuStripDepth.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripDepth
            // 
            this.contextMenuStripDepth.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.depthToolStripMenuItem,
            this.whiteBackGroundToolStripMenuItem});
            this.contextMenuStripDepth.Name = "contextMenuStripDepth";
            this.contextMenuStripDepth.Size = new System.Drawing.Size(166, 48);
            // 
            // depthToolStripMenuItem
            // 
            this.depthToolStripMenuItem.CheckOnClick = true;
            this.depthToolStripMenuItem.Name = "depthToolStripMenuItem";
            this.depthToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.depthToolStripMenuItem.Text = "Depth";
            this.depthToolStripMenuItem.Click += new System.EventHandler(this.depthToolStripMenuItem_Click);
            // 
            // whiteBackGroundToolStripMenuItem
            // 
            this.whiteBackGroundToolStripMenuItem.CheckOnClick = true;
            this.whiteBackGroundToolStripMenuItem.Name = "whiteBackGroundToolStripMenuItem";
            this.whiteBackGroundToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.whiteBackGroundToolStripMenuItem.Text = "White BackGround";
            this.whiteBackGroundToolStripMenuItem.Click += new System.EventHandler(this.whiteBackGroundToolStripMenuItem_Click);
            // 
            // sFileDImage
            // 
            this.sFileDImage.DefaultExt = "bmp";
            this.sFileDImage.FileName = "map";
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSavaImage});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(575, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripButtonSavaImage
            // 
            this.toolStripButtonSavaImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSavaImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSavaImage.Name = "toolStripButtonSavaImage";
            this.toolStripButtonSavaImage.Size = new System.Drawing.Size(68, 22);
            this.toolStripButtonSavaImage.Text = "Save Image";
            this.toolStripButtonSavaImage.ToolTipText = "Save Image";
            this.toolStripButtonSavaImage.Click += new System.EventHandler(this.toolStripButtonSavaImage_Click);
            // 
            // garderelUserControl1
            // 
            this.garderelUserControl1.B_W = true;
            this.garderelUserControl1.ContextMenuStrip = this.contextMenuStripDepth;
            this.garderelUserControl1.FactorToNeuron = 1F;
            this.garderelUserControl1.Location = new System.Drawing.Point(0, 28);
            this.garderelUserControl1.Name = "garderelUserControl1";
            this.garderelUserControl1.NoComponent = 0;
            this.garderelUserControl1.Size = new System.Drawing.Size(575, 414);
            this.garderelUserControl1.Surface = false;
            this.garderelUserControl1.TabIndex = 2;
            // 
            // frmMap
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(575, 442);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.garderelUserControl1);
            this.Name = "frmMap";
            this.Text = "Map";
            this.contextMenuStripDepth.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #region eventos del form

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
        }

        private void toolStripButtonSavaImage_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog writes nothing, and the wait cursor is shown only while the
            // image is written.
            if (sFileDImage.ShowDialog().Equals(System.Windows.Forms.DialogResult.OK))
            {
                this.Cursor = Cursors.WaitCursor;
                garderelUserControl1.saveImagUM1(sFileDImage.FileName);
                this.Cursor = Cursors.Default;

            }
        }

        private void depthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled Checked when Click fires, so Surface follows the
            // item's new state.
            garderelUserControl1.Surface = this.depthToolStripMenuItem.Checked;
        }

        private void whiteBackGroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag is inverted: B_W starts true with the item unchecked, so checking the item
            // sets B_W to false.
            garderelUserControl1.B_W = !this.whiteBackGroundToolStripMenuItem.Checked;
        }



        #endregion



    }
}
