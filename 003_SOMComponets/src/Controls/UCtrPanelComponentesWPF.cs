/*
 * Shows one map control per input component of a Net in a scrolling flow panel, and lets the user
 * rebuild the maps or export them. drawComponents takes component k of every neuron's weight
 * vector as an ns by ns grid through getComponentValuesM and passes it to a new
 * UCtrlMapaComponenteH. The label, resize and export calls loop over the panel's children and cast
 * each one to that type. The context menu rebuilds the maps (clear, then draw) or saves each one
 * as a numbered PNG.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentesGraficosWPF;
using SOMComponets.NET;

namespace SOMComponets.Controls
{
    public class UCtrPanelComponentesWPF : UserControl
    {
        /// <summary>
        /// Parameterless delegate that lets clearing be run on the UI thread through Invoke.
        /// </summary>
        private delegate void RemoveControlsCallback();

        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem saveAllToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;

        /// <summary>
        /// Net whose weights are drawn; it is kept so the Update menu item can redraw after
        /// clearing.
        /// </summary>
        private Net net;

        /// <summary>
        /// Holds whether Ctrl was down at the last key event the panel previewed.
        /// </summary>
        private bool ctrlActive = false;

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the context menu, because the menu was created
            // inside it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(441, 436);
            this.flowLayoutPanel.TabIndex = 0;
            this.flowLayoutPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel_MouseWheel);
            this.flowLayoutPanel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.flowLayoutPanel_PreviewKeyDown);
            this.flowLayoutPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.flowLayoutPanel_Scroll);
            this.flowLayoutPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel_MouseClick);
            this.flowLayoutPanel.MouseEnter += new System.EventHandler(this.flowLayoutPanel_MouseEnter);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.saveAllToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(116, 48);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // saveAllToolStripMenuItem
            // 
            this.saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
            this.saveAllToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveAllToolStripMenuItem.Text = "Save All";
            this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.saveAllToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "png";
            this.saveFileDialog1.FileName = "Comp";
            // 
            // UCtrPanelComponentesWPF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "UCtrPanelComponentesWPF";
            this.Size = new System.Drawing.Size(447, 442);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public UCtrPanelComponentesWPF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the maps at once, while the parameterless constructor leaves the panel empty
        /// until drawComponents is called.
        /// </summary>
        public UCtrPanelComponentesWPF(Net net_)
        {
            InitializeComponent();
            this.net = net_;            
            this.drawComponents(net_);
        }

        public void drawComponents(Net Snet)
        {
            this.net = Snet;
            // Only an empty panel is filled, so a second call without clearComponents just swaps
            // the stored Net and adds nothing.
            if (this.flowLayoutPanel.Controls.Count < 1)
            {
                for (int i = 0; i < net.ne; i++)
                {
                    // Maps are added in component order, so for ne = 4 there are four net.ns by
                    // net.ns maps and panel index i shows component i.
                    this.AddComponentWPFMap(net.ComponentNames[i], net.ns, net.ns,
                    getComponentValuesM(i));
                }
            }
        }

        public void drawLabels(bool drawC)
        {
            // Each child is cast to UCtrlMapaComponenteH, which holds while every child comes from
            // AddComponentWPFMap.
            for (int i = 0; i < this.flowLayoutPanel.Controls.Count; i++)
            {
                ((UCtrlMapaComponenteH)this.flowLayoutPanel.Controls[i]).drawLabels(drawC);
            }
        }

        public void updateLabelProperties()
        {
            for (int i = 0; i < this.flowLayoutPanel.Controls.Count; i++)
            {
                ((UCtrlMapaComponenteH)this.flowLayoutPanel.Controls[i]).updateLabelProperties();
            }
        }

        public void drawYearsLabels(bool drawC)
        {
            for (int i = 0; i < this.flowLayoutPanel.Controls.Count; i++)
            {
                ((UCtrlMapaComponenteH)this.flowLayoutPanel.Controls[i]).drawYearsLabels(drawC);
            }
        }

        /// <summary>
        /// ancho and alto give the grid size and valores is indexed [row][column]; each map gets a
        /// fixed 419 by 552 size before its grid is drawn.
        /// </summary>
        public void AddComponentWPFMap(string nombreComponente, int ancho, int alto, double[][] valores) {
            UCtrlMapaComponenteH mapa = new UCtrlMapaComponenteH();
            mapa.NombreComponente = nombreComponente;
            mapa.Size = new System.Drawing.Size(419, 552);
            this.flowLayoutPanel.Controls.Add(mapa);
            mapa.Refresh();
            mapa.dibujaMalla(ancho,alto,valores);
        }

        /// <summary>
        /// Takes one weight component out of the neuron grid, so result[i][j] =
        /// neurons[i][j].w[noComponente]; for a 10 by 10 net and noComponente 2, this is a 10 by 10
        /// array of each neuron's third weight.
        /// </summary>
        private double[][] getComponentValuesM(int noComponente) {
            double[][] components = new double[net.neurons.Length][];
            for (int i = 0; i < net.neurons.Length; i++)
            {
                components[i] = new double[net.neurons[i].Length];
                // The inner bound is the row count, so this relies on the neuron grid being
                // square.
                for (int j = 0; j < net.neurons.Length; j++)
                {
                    components[i][j] = net.neurons[i][j].w[noComponente];
                }
            }
            return components;
        }

        public void clearComponents()
        {
            // When called off the UI thread, the call is made again on that thread through Invoke,
            // where InvokeRequired is false and the else branch runs.
            if (this.flowLayoutPanel.InvokeRequired)
            {
                RemoveControlsCallback d = new RemoveControlsCallback(clearCrossThreadComponents);
                this.Invoke(d);
            }
            else
            {
                //Free the Components, or the unlimited memory append due deleting the source code
                for (int i = this.flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
                {                    
                    // Children are disposed from last to first before the collection is emptied,
                    // because Controls.Clear only detaches them.
                    UserControl u = (UserControl)flowLayoutPanel.Controls[i];                         
                    u.Dispose();
                }   
                this.flowLayoutPanel.Controls.Clear();
            }                            
        }

        public void clearCrossThreadComponents()
        {            
            clearComponents();
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing has to come first, since drawComponents adds nothing while the panel still
            // holds maps.
            this.clearCrossThreadComponents();
            drawComponents(net);
        }

        private void flowLayoutPanel_Scroll(object sender, ScrollEventArgs e)
        {
        }


        /// <summary>
        /// Adds incremento to the width and height of every map, and a negative value shrinks them:
        /// a 419 by 552 map with -20 becomes 399 by 532.
        /// </summary>
        public void modificaTamaño(int incremento) {

            for (int i = 0; i < this.flowLayoutPanel.Controls.Count; i++)
            {   
                this.flowLayoutPanel.Controls[i].Size = new System.Drawing.Size(
                    this.flowLayoutPanel.Controls[i].Size.Width + incremento,
                     this.flowLayoutPanel.Controls[i].Size.Height + incremento);                
            }
        }

        #region MouseEvents

        /// <summary>
        /// Para usar las teclas de dirección y zooms con la rueda del mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void flowLayoutPanel_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void flowLayoutPanel_MouseClick(object sender, MouseEventArgs e)
        {
            if (ctrlActive)
            {
                int delta = e.Delta;
            }
        }

        private void flowLayoutPanel_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        private void flowLayoutPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {   
            // e.Control is true while a Ctrl key is down, so ctrlActive follows the modifier state
            // of each previewed key.
            ctrlActive = e.Control;
        }

        private void UCtrPanelComponentesWPF_KeyDown(object sender, KeyEventArgs e)
        {            
            ctrlActive = e.Control;
        }

        private void UCtrPanelComponentesWPF_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        #endregion

        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                String fileName = this.saveFileDialog1.FileName;
                for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
                {
                    // The chosen name is split at every dot. With exactly one dot the extension is
                    // kept; with any other count, the text before the first dot gets ".png". So
                    // "C:\out\Comp.png" gives Comp0.png, Comp1.png and so on, and "map.v2.png"
                    // gives map0.png, map1.png in the same folder.
                    String[] fileNameNoExt = System.IO.Path.GetFileName(fileName).Split('.');
                    fileNameNoExt[0] = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), fileNameNoExt[0]);
                    if (fileNameNoExt.Length == 2)
                    {
                        UCtrlMapaComponenteH cc = (UCtrlMapaComponenteH)flowLayoutPanel.Controls[i];
                        cc.ExportToPng(fileNameNoExt[0] + i + "." + fileNameNoExt[1]);
                    }
                    else { 
                        UCtrlMapaComponenteH cc = (UCtrlMapaComponenteH)flowLayoutPanel.Controls[i];
                        cc.ExportToPng(fileNameNoExt[0] + i + ".png");
                    }
                }
            }
        }
    }
}
