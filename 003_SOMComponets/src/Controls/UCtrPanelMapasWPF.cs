/*
 * Shows a trained self-organising map as a column of map tiles, one UCtrlMapa per view, inside a
 * scrolling flow layout panel. drawMaps fills the panel only when it is empty. It takes values
 * already computed in a Mapas object, or splits colour grids into channels. It also stores the
 * net, the distance and the data, so the Update menu can rebuild the tiles later. Label switches,
 * the colour-map toggle and PNG export cast each child of the panel to UCtrlMapa, so the panel
 * must hold nothing else. Clearing from another thread is passed to the UI thread through Invoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOMComponets.NET;
using SOMComponets.NET.Mapas;
using SOMComponets.Templates;
using MineriaDatos.DistanciaMultidimensional;

namespace SOMComponets.Controls
{
    /// <summary>
    /// User control that holds the map tiles; its context menu offers Update, the checkable
    /// colour-map toggle and Save All.
    /// </summary>
    public class UCtrPanelMapasWPF : UserControl
    {
        /// <summary>
        /// Signature used to pass clearCrossThreadComponents to the UI thread through Invoke.
        /// </summary>
        private delegate void RemoveControlsCallback();

        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel flowLayoutPanel;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem drawColorsMapToolStripMenuItem;
        private ToolStripMenuItem saveAllToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Net, distance and data from the last drawMaps call; the Update menu rebuilds the tiles
        /// from these, so they must be set before it is used.
        /// </summary>
        private SOMComponets.NET.Net net;
        private double[][] X;
/// <summary> 
        /// Clean up any resources being used.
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
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawColorsMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.flowLayoutPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.flowLayoutPanel_Scroll);
            this.flowLayoutPanel.MouseEnter += new System.EventHandler(this.flowLayoutPanel_MouseEnter);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.drawColorsMapToolStripMenuItem,
            this.saveAllToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(164, 70);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // drawColorsMapToolStripMenuItem
            // 
            this.drawColorsMapToolStripMenuItem.CheckOnClick = true;
            this.drawColorsMapToolStripMenuItem.Name = "drawColorsMapToolStripMenuItem";
            this.drawColorsMapToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.drawColorsMapToolStripMenuItem.Text = "Draw colors map";
            this.drawColorsMapToolStripMenuItem.Click += new System.EventHandler(this.drawColorsMapToolStripMenuItem_Click);
            // 
            // saveAllToolStripMenuItem
            // 
            this.saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
            this.saveAllToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.saveAllToolStripMenuItem.Text = "Save All";
            this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.saveAllToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "png";
            this.saveFileDialog1.FileName = "No name";
            // 
            // UCtrPanelMapasWPF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "UCtrPanelMapasWPF";
            this.Size = new System.Drawing.Size(447, 442);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.UCtrPanelMapasWPF_Scroll);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Euclidean distance until a constructor or drawMaps replaces it.
        /// </summary>
        DistanciaMD distancia = Euclidiana.Instancia;

        public UCtrPanelMapasWPF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the designer parts, then draws the tiles at once; drawMaps stores the net,
        /// distance and data itself, so the assignments after it set the same values again.
        /// </summary>
        public UCtrPanelMapasWPF(Net net_, DistanciaMD dis, double[][] x_, Mapas maps)
        {
            InitializeComponent();
            this.net = net_;
            drawMaps(net_, dis, x_, maps);
            distancia = dis;
            this.X = x_;
        }

        #region Colors panel funciones 
        /// <summary>
        /// Sets the label flag on every tile; a child that is not a UCtrlMapa makes the cast throw.
        /// </summary>
        public void drawLabels(bool drawC)
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                ((ComponentesGraficosWPF.UCtrlMapa)flowLayoutPanel.Controls[i]).DrawLabels = drawC;
            }
        }

        /// <summary>
        /// Asks every tile to refresh its labels; the same cast rule as drawLabels applies.
        /// </summary>
        public void updateLabelProperties()
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                ((ComponentesGraficosWPF.UCtrlMapa)flowLayoutPanel.Controls[i]).updateLabelProperties();
            }
        }


        public void drawMaps(Net Snet, DistanciaMD dis, double[][] x_, Mapas maps)
        {


            net = Snet;
            distancia = dis;
            this.X = x_;

            // Only an empty panel is filled, so a second call adds nothing until the tiles are
            // cleared, which the Update menu does first. Tiles appear in the order they are added:
            // Indicator when net.indicator is true, then UMatrix, mean of components sum,
            // frequency, Q error and, while the menu item is checked, the colour map.
            if (flowLayoutPanel.Controls.Count < 1)
            {


                if (net.indicator)
                {
                    agregaMapaIndicador(maps.ValoresIndicador);
                }

                //aqui solo agregamos ya que generamos los mapas en la ventana de entrenamiento
                agregaUMatrix(maps.ValoresUMatrix);


                agregaSumaPromediosComp(maps.promedioSumaComponentes, maps.minPromedioComp, maps.maxPromedioComp);

                agregaMapaFrecuencia(maps.ValoresFrec);


                agregaMapaQError(maps.ValoresQerror);

                if (this.drawColorsMapToolStripMenuItem.Checked)
                    agregaMapaColores();

            }
        }

        /// <summary>
        /// Builds two RGB tiles from colour grids. coloresSmoothVI is indexed with the bounds of
        /// coloresVI, so each of its rows must be at least as long.
        /// </summary>
        public void drawMaps(Net Snet, DistanciaMD dis, double[][] x_, coloresFloat[][] coloresVI, coloresFloat[][] coloresSmoothVI)
        {
            net = Snet;
            distancia = dis;
            this.X = x_;
            if (flowLayoutPanel.Controls.Count < 1)
            {
                Mapas maps = new Mapas(net, distancia);

                //definimos los arreglos necesarios
                //rojo verde azul
                //rgb
                double[][] VIRed = new double[coloresVI.Length][];
                double[][] VIGreen = new double[coloresVI.Length][];
                double[][] VIBlue = new double[coloresVI.Length][];
                double[][] SmVIRed = new double[coloresVI.Length][];
                double[][] SmVIGreen = new double[coloresVI.Length][];
                double[][] SmVIBlue = new double[coloresVI.Length][];


                // Splits each cell into three parallel channel grids, because agregaMapa takes
                // red, green and blue as separate arrays; a 10x10 grid gives six 10x10 arrays.
                for (int i = 0; i < coloresVI.Length; i++)
                {
                    VIRed[i] = new double[coloresVI[i].Length];
                    VIGreen[i] = new double[coloresVI[i].Length];
                    VIBlue[i] = new double[coloresVI[i].Length];

                    SmVIRed[i] = new double[coloresVI[i].Length];
                    SmVIGreen[i] = new double[coloresVI[i].Length];
                    SmVIBlue[i] = new double[coloresVI[i].Length];

                    for (int j = 0; j < coloresVI[i].Length; j++)
                    {
                        VIRed[i][j] = coloresVI[i][j].R;
                        VIGreen[i][j] = coloresVI[i][j].G;
                        VIBlue[i][j] = coloresVI[i][j].B;

                        SmVIRed[i][j] = coloresSmoothVI[i][j].R;
                        SmVIGreen[i][j] = coloresSmoothVI[i][j].G;
                        SmVIBlue[i][j] = coloresSmoothVI[i][j].B;
                    }
                }

                //dibujamos cada UD en cada mapa con el respetivo matematico reflejado en el multi-canal
                agregaMapa("Voronoi Induced", VIRed, VIGreen, VIBlue);
                agregaMapa("Smooth Voronoi Induced", SmVIRed, SmVIGreen, SmVIBlue);
            }
        }

        /// <summary>
        /// Tiles are 478x552, and net.ns is passed as both grid sides, so the map is drawn as an ns
        /// by ns square.
        /// </summary>
        private void agregaMapa(string mapName, double[][] valoresR, double[][] valoresG, double[][] valoresB)
        {
            ComponentesGraficosWPF.UCtrlMapa ume = new ComponentesGraficosWPF.UCtrlMapa();
            ume.NombreMapa = mapName;            
            ume.Size = new System.Drawing.Size(478, 552);
            ume.dibujaMapaValoresComoColores(net.ns, net.ns, valoresR, valoresG, valoresB);           
            flowLayoutPanel.Controls.Add(ume);
        }

        private void agregaMapaColores()
        {
            ComponentesGraficosWPF.UCtrlMapa ume = new ComponentesGraficosWPF.UCtrlMapa();
            ume.NombreMapa = "Colores";
            ume.Size = new System.Drawing.Size(478, 552);
            System.Collections.ArrayList colores;
            colores = SOMComponets.NET.Mapas.MapaColores.Instancia(net).getValoresColores();
            // Two value grids are drawn through the two-channel overload, and three or more
            // through the three-channel one using only the first three; with fewer than two, the
            // tile is still added but nothing is drawn into it.
            if (colores.Count == 2)
            {
                ume.dibujaMapaValoresComoColores(net.ns, net.ns, (double[][])colores[0], (double[][])colores[1]);
            }
            else if (colores.Count >= 3)
            {
                ume.dibujaMapaValoresComoColores(net.ns, net.ns, (double[][])colores[0], (double[][])colores[1], (double[][])colores[2]);
            }
            flowLayoutPanel.Controls.Add(ume);
        }

        private void agregaMapaQError(double[][] valores)
        {

            ComponentesGraficosWPF.UCtrlMapa ume = new ComponentesGraficosWPF.UCtrlMapa();
            ume.NombreMapa = "Q Error";
            ume.Size = new System.Drawing.Size(478, 552);

            ume.dibujaQE(net.ns, net.ns, valores);
            flowLayoutPanel.Controls.Add(ume);
        }

        private void agregaMapaIndicador(double[][] valores)
        {
            ComponentesGraficosWPF.UCtrlMapa ume = new ComponentesGraficosWPF.UCtrlMapa();
            ume.NombreMapa = "Indicator";
            ume.Size = new System.Drawing.Size(478, 552);

            ume.dibujaIndicadores(net.ns, net.ns, valores);
            flowLayoutPanel.Controls.Add(ume);
        }

        private void agregaMapaFrecuencia(double[][] valores)
        {
            ComponentesGraficosWPF.UCtrlMapa ume = new ComponentesGraficosWPF.UCtrlMapa();
            ume.NombreMapa = "Frecuencia";
            ume.Size = new System.Drawing.Size(478, 552);

            ume.dibujaFrecc(net.ns, net.ns, valores);
            flowLayoutPanel.Controls.Add(ume);
        }

        private void agregaUMatrix(double[][] valores)
        {
            ComponentesGraficosWPF.UCtrlMapa ume = new ComponentesGraficosWPF.UCtrlMapa();
            ume.NombreMapa = "UMatrix";
            ume.Size = new System.Drawing.Size(478, 552);

            // UMatrix colours are scaled between net.minUM and net.maxUM, which are held on the
            // net.
            ume.dibujaUMatrix(net.ns, net.ns, valores, net.minUM, net.maxUM);
            flowLayoutPanel.Controls.Add(ume);
        }

        private void agregaVI(double[][] colores)
        {
        }

        private void agregaSumaPromediosComp(double[][] valores, double min, double max)
        {
            ComponentesGraficosWPF.UCtrlMapa ume = new ComponentesGraficosWPF.UCtrlMapa();
            ume.NombreMapa = "Mean of components sum";
            ume.Size = new System.Drawing.Size(478, 552);


            // Only this tile takes an explicit range, the min and max from maps, and it is given
            // no grid size.
            ume.dibujaValores(valores, min, max);
            flowLayoutPanel.Controls.Add(ume);

        }

        #endregion
        /// <summary>
        /// Off the UI thread, Invoke runs clearCrossThreadComponents on the owning thread; that
        /// calls back here, where InvokeRequired is false and the removal happens.
        /// </summary>
        public void clearComponents()
        {
            if (this.flowLayoutPanel.InvokeRequired)
            {
                RemoveControlsCallback d = new RemoveControlsCallback(this.clearCrossThreadComponents);
                this.Invoke(d);
            }
            else
            {
                // Walks backwards because disposing a child removes it from the panel's
                // collection, which would shift the indices of a forward loop; the cast throws for
                // a child that is not a UserControl.
                for (int i = flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
                {
                    UserControl uc = (UserControl)flowLayoutPanel.Controls[i];
                    if (uc != null)
                    {
                        uc.Dispose();
                    }
                }
                // Drops anything still listed after the disposals.
                flowLayoutPanel.Controls.Clear();
            }
        }


        public void clearCrossThreadComponents()
        {
            clearComponents();
        }

        /// <summary>
        /// Clears the tiles, then rebuilds them with a fresh Mapas from the stored net and
        /// distance; net stays null if the control was built with the parameterless constructor and
        /// drawMaps never ran.
        /// </summary>
        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearCrossThreadComponents();
            drawMaps(net, distancia, X, new SOMComponets.NET.Mapas.Mapas(net, distancia));

        }

        public void ClearMaps()
        {
            clearCrossThreadComponents();
        }

        private void UCtrPanelMapasWPF_Scroll(object sender, ScrollEventArgs e)
        {

        }

        private void flowLayoutPanel_Scroll(object sender, ScrollEventArgs e)
        {
        }

        private void drawColorsMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Drops any shown colour map, then adds one back only while the menu item is checked.
            for (int i = flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
            {
                var m = (ComponentesGraficosWPF.UCtrlMapa)flowLayoutPanel.Controls[i];
                // Disposing removes the tile from the panel, hence the backward loop; if several
                // tiles are named Colores, all of them are dropped.
                if (m.NombreMapa == "Colores")
                    m.Dispose();
            }
            if (drawColorsMapToolStripMenuItem.Checked)
                agregaMapaColores();
        }

        /// <summary>
        /// Adds incremento to both sides of every tile; 478x552 with 20 gives 498x572, and a
        /// negative value shrinks them.
        /// </summary>
        public void modificaTamaño(int incremento)
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {

                flowLayoutPanel.Controls[i].Size = new System.Drawing.Size(flowLayoutPanel.Controls[i].Size.Width + incremento, flowLayoutPanel.Controls[i].Size.Height + incremento);
                
            }
        }

        /// <summary>
        /// Moves input focus to this control whenever the pointer enters the panel.
        /// </summary>
        private void flowLayoutPanel_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void flowLayoutPanel_MouseWheel(object sender, EventArgs e)
        {
            
        }

        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                string nombreF = saveFileDialog1.FileName;
                for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
                {
                    string dir = System.IO.Path.GetDirectoryName(nombreF);
                    // Each tile becomes its own PNG beside the chosen file, and the name is split
                    // on dots. maps.png gives maps_UMatrix.png and keeps the extension. A name
                    // with no dot, or with several, such as maps or a.b.png, keeps only the part
                    // before the first dot and gets .png, giving mapsUMatrix.png or aUMatrix.png.
                    string[] ss = System.IO.Path.GetFileName(nombreF).Split('.');
                    var mmpa = (ComponentesGraficosWPF.UCtrlMapa)flowLayoutPanel.Controls[i];
                    if (ss.Length == 2)
                    {
                        mmpa.ExportToPng(System.IO.Path.Combine(dir, ss[0] + "_" + mmpa.NombreMapa + "." + ss[1]));
                    }
                    else
                    {
                        mmpa.ExportToPng(System.IO.Path.Combine(dir, ss[0] + mmpa.NombreMapa + ".png"));
                    }
                }
            }
        }
    }
}
