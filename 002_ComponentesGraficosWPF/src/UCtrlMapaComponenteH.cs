/*
 * Shows a matrix of values as a coloured hexagonal grid inside a Windows Forms control, hosting
 * the WPF grid and its colour bar in ElementHosts. dibujaMalla with values finds the minimum and
 * maximum, turns each value into a colour running from green through yellow to red, builds a new
 * grid through creaMalla and writes the three scale values below it. The grid is reached only
 * through uCtrlMallaHexagonal1, which builds it on first use. Each grid receives the label
 * matrices given to the constructors or, failing those, the last set in MapedLabels.Instancia. The
 * context menu switches labels, year labels and multiple selection on the grid, clears its
 * selection or saves it as PNG.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Media;
using System.Collections;
using ComponentesGraficosWPF.Labels;

namespace ComponentesGraficosWPF
{
	public class UCtrlMapaComponenteH : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Scale ends and middle of the last drawing, kept for ValorMaximoS, ValorMinimoS and
		/// ValorMedioS.
		/// </summary>
		double valorMaximo, valorMinimo, valorMedio;
		/// <summary>
		/// Label matrices handed to every new grid; the first may be filled lazily by etiquetas.
		/// </summary>
		private ArrayList[][] EtiquetasXNeurona, EtiquetasAñosXNeurona;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColorDialog colorDialog;
		// Plain panels where the ElementHosts of the grid and of the colour bar go when the grid is
		// first used (creaMalla): no field holds a WPF type, so this control can be created where
		// WPF is missing (Mono), and only drawing fails there.
		private System.Windows.Forms.Panel elementHost2;
		private System.Windows.Forms.Panel elementHost1;
		/// <summary>
		/// Null until creaMalla first runs; each later call replaces it, so a grid reference held
		/// from before is no longer the one on screen.
		/// </summary>
		private object malla;
		private System.Windows.Forms.Label lbMax;
		private System.Windows.Forms.Label lbMin;
		private System.Windows.Forms.Label lbNombreComponente;
		private System.Windows.Forms.ToolStripMenuItem guardarImagenToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem multipleSelectionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem drawLabelsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearSelectionToolStripMenuItem;
        private System.Windows.Forms.Label lbMedio;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem drawYearsToolStripMenuItem;
        private String nombreComponente = "No name";

		/// <summary>
		/// The grid drawn now, made on first use.
		/// </summary>
		protected UCtrlMallaHexagonal uCtrlMallaHexagonal1
		{
			get
			{
				if (malla == null)
					creaMalla();
				return (UCtrlMallaHexagonal)malla;
			}
		}

		/// <summary>
		/// Puts a new grid in the host, since a grid keeps the colours and the size of its first
		/// drawing; the hosts and the colour bar are made the first time. The labels pass to every
		/// new grid.
		/// </summary>
		protected virtual void creaMalla()
		{
			if (malla == null)
			{
				// Runs once: the colour bar host goes in elementHost2 and an empty host in
				// elementHost1, which later calls reuse through Controls[0].
				ElementHost host = new ElementHost();
				host.Dock = DockStyle.Fill;
				host.Child = new UCtrlBarraComponentes();
				elementHost2.Controls.Add(host);
				host = new ElementHost();
				host.Dock = DockStyle.Fill;
				elementHost1.Controls.Add(host);
			}
			UCtrlMallaHexagonal nueva = new UCtrlMallaHexagonal();
			nueva.Etiquetas = etiquetas();
			nueva.EtiquetasAños = EtiquetasAñosXNeurona;
			((ElementHost)elementHost1.Controls[0]).Child = nueva;
			malla = nueva;
		}

		/// <summary>
		/// A map made without labels takes those of the last label set loaded.
		/// </summary>
		private ArrayList[][] etiquetas()
		{
			// The field is filled only while still null, so labels given to a constructor win, and
			// the copy is kept for later grids.
			if (EtiquetasXNeurona == null && MapedLabels.Instancia.Count > 0)
			{
				LabelSet labelSet = MapedLabels.Instancia[MapedLabels.Instancia.Count - 1];
				// Each entry of the set becomes one row, so the row count is the set's Count.
				EtiquetasXNeurona = new ArrayList[labelSet.Count][];
				for (int i = 0; i < labelSet.Count; i++)
					EtiquetasXNeurona[i] = labelSet[i];
			}
			return EtiquetasXNeurona;
		}

		/// <summary>
		/// No grid is built here; the first access to uCtrlMallaHexagonal1 or the first drawing
		/// builds it.
		/// </summary>
		public UCtrlMapaComponenteH()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        public UCtrlMapaComponenteH(ArrayList[][] etiquetas_)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The field is set before the grid is touched because that first access builds the
            // grid and creaMalla copies the field into it; later grids copy it again.
            EtiquetasXNeurona = etiquetas_;
            uCtrlMallaHexagonal1.Etiquetas = etiquetas_;
        }

        public UCtrlMapaComponenteH(ArrayList[][] etiquetas_, ArrayList[][] etiquetasAños_)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            EtiquetasXNeurona = etiquetas_;
            // Same order as above, so the first grid already gets both matrices.
            EtiquetasAñosXNeurona = etiquetasAños_;
            uCtrlMallaHexagonal1.Etiquetas = etiquetas_;
            uCtrlMallaHexagonal1.EtiquetasAños = etiquetasAños_;
        }

		public string ValorMaximoS
		{
			// convierteACadenaConEstosDecimales cuts, without rounding, the digits after a '.' or
			// ',' to two and writes the point as '.': 3.14159 gives "3.14" and 0.876 gives "0.87";
			// shorter decimals stay as ToString wrote them.
			get { return Util.convierteACadenaConEstosDecimales(valorMaximo.ToString(), 2) ?? ""; }
		}

		public string ValorMinimoS
		{
			get { return Util.convierteACadenaConEstosDecimales(valorMinimo.ToString(), 2) ?? ""; }
		}

		public string ValorMedioS
		{
			get { return Util.convierteACadenaConEstosDecimales(valorMedio.ToString(), 2) ?? ""; }
		}

		public void drawLabels(bool drawC)
		{
			// Labels are taken from the last label set only when the grid has none.
			if (uCtrlMallaHexagonal1.Etiquetas == null)
				uCtrlMallaHexagonal1.Etiquetas = etiquetas();
			uCtrlMallaHexagonal1.DrawLabels = drawC;
			// Keeps the menu check in step with a state set from code.
			drawLabelsToolStripMenuItem.Checked = drawC;
		}

		/// <summary>
		/// Sets the grid flag and the check of the years menu item together.
		/// </summary>
		public void drawYearsLabels(bool drawC)
		{
			uCtrlMallaHexagonal1.DrawYearsLabels = drawC;
            drawYearsToolStripMenuItem.Checked = drawC;
		}

        public string NombreComponente
        {
            get { return nombreComponente; }
            set
            {
                nombreComponente = value;
                lbNombreComponente.Text = value;
            }
        }

		public void ExportToPng(string fileName)
		{
			// Going through the property builds an empty grid if none has been drawn yet.
			uCtrlMallaHexagonal1.ExportToPng(fileName);
		}

		/// <summary>
		/// Applies the font style, colour and visibility of the last label set to the grid and
		/// redraws it. The grid has one label style, and the last set loaded holds the labels now
		/// mapped; with no label set nothing changes.
		/// </summary>
		public void updateLabelProperties()
		{
			if (MapedLabels.Instancia.Count == 0)
				return;
			LabelSet labelSet = MapedLabels.Instancia[MapedLabels.Instancia.Count - 1];
			System.Drawing.Color color = labelSet.LabelSetColorFont;
			// System.Drawing and WPF colours are separate types, so the channels, alpha included,
			// are copied one by one.
			uCtrlMallaHexagonal1.FontColor = System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
			uCtrlMallaHexagonal1.Bold = labelSet.LabelSetFont.Bold;
			uCtrlMallaHexagonal1.Italic = labelSet.LabelSetFont.Italic;
			// Setting the grid's label flag redraws it.
			drawLabels(labelSet.DrawLabelSet);
		}

		public void dibujaMalla(int numeroDeCuadradosH, int numeroDeCuadradosV, double[][] valoresColores)
		{
			// The scale spans exactly the values given, so the smallest is drawn pure green and
			// the largest pure red.
			buscaValorresMaximoYMinimo(valoresColores);
			dibujaMalla(numeroDeCuadradosH, numeroDeCuadradosV, valoresColores, valorMinimo, valorMaximo);
		}

		/// <summary>
		/// The scale runs from the given minimum to the given maximum.
		/// </summary>
		protected void dibujaMalla(int numeroDeCuadradosH, int numeroDeCuadradosV, double[][] valoresColores, double minimo, double maximo)
		{
			valorMinimo = minimo;
			valorMaximo = maximo;
			System.Windows.Media.Color[][] colores = new System.Windows.Media.Color[valoresColores.Length][];
			// The local shadows the field and is copied to it so ValorMedioS reports the same
			// middle.
			double valorMedio = (valorMaximo + valorMinimo) / 2;
            this.valorMedio = valorMedio;
			double delta1 = valorMedio - valorMinimo;
			double delta2 = valorMaximo - valorMedio;
			for (int i = 0; i < valoresColores.Length; i++)
			{
				colores[i] = new System.Windows.Media.Color[valoresColores[i].Length];
				for (int j = 0; j < valoresColores[i].Length; j++)
				{
					System.Windows.Media.Color color = new System.Windows.Media.Color();
					// With minimum 0 and maximum 10 (middle 5, both deltas 5), 0 gives R 0, G 255,
					// green; 2.5 gives R = 2.5 / 5 * 255 = 127.5, cut to 127; 5 takes the other
					// branch with val 0, yellow; 10 gives G = 255 - 255 = 0, red. Blue stays 0 and
					// alpha 255.
					if (valoresColores[i][j] < valorMedio)
					{
						double val = ((double)(valoresColores[i][j] - valorMinimo) / delta1) * 255.0;
						color.R = (byte)val;
						color.G = (byte)255;
						color.B = (byte)(0);
						color.A = (byte)255;
					}
					else
					{
						double val = ((double)(valoresColores[i][j] - valorMedio) / delta2) * 255.0;
						color.R = (byte)255;
						color.G = (byte)(255.0 - val);
						color.B = (byte)(0);
						color.A = (byte)255;
					}
					colores[i][j] = color;
				}
			}
			dibujaMalla(numeroDeCuadradosH, numeroDeCuadradosV, colores);
			lbMax.Text = ValorMaximoS;
			lbMin.Text = ValorMinimoS;
			lbMedio.Text = ValorMedioS;
		}

		/// <summary>
		/// Draws the colours on a new grid.
		/// </summary>
		protected void dibujaMalla(int numeroDeCuadradosH, int numeroDeCuadradosV, System.Windows.Media.Color[][] colores)
		{
			creaMalla();
			uCtrlMallaHexagonal1.dibujaMalla(numeroDeCuadradosH, numeroDeCuadradosV, colores);
		}

		private void buscaValorresMaximoYMinimo(double[][] valoresColores)
		{
			// Both ends start from the first value, so the matrix needs at least one row with one
			// value; rows may differ in length.
			valorMaximo = valorMinimo = valoresColores[0][0];
			for (int i = 0; i < valoresColores.Length; i++)
			{
				for (int j = 0; j < valoresColores[i].Length; j++)
				{
					if (valoresColores[i][j] > valorMaximo)
					{
						valorMaximo = valoresColores[i][j];
					}
					if (valoresColores[i][j] < valorMinimo)
					{
						valorMinimo = valoresColores[i][j];
					}
				}
			}
		}

        private void drawLabelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the check when Click fires, so the new state is
            // read. This path only sets the flag and does not load labels from the label set as
            // drawLabels does.
            uCtrlMallaHexagonal1.DrawLabels = drawLabelsToolStripMenuItem.Checked;
        }

        private void multipleSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uCtrlMallaHexagonal1.SeleccionMultiple = multipleSelectionToolStripMenuItem.Checked;
        }

        private void clearSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uCtrlMallaHexagonal1.clearHexagonosSeleccionados();
        }

        private void guardarImagenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is written unless the dialog closes with OK.
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
				ExportToPng(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// The years item has no CheckOnClick, so its own check is toggled here before it is
        /// read.
        /// </summary>
        private void drawYearsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drawYearsToolStripMenuItem.Checked = !drawYearsToolStripMenuItem.Checked;
            uCtrlMallaHexagonal1.DrawYearsLabels = drawYearsToolStripMenuItem.Checked;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            // Only the designer container, which owns the context menu, is disposed here; child
            // controls such as the panels and their hosts go with base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.lbMax = new System.Windows.Forms.Label();
            this.lbMin = new System.Windows.Forms.Label();
            this.lbNombreComponente = new System.Windows.Forms.Label();
            this.elementHost1 = new System.Windows.Forms.Panel();
            this.elementHost2 = new System.Windows.Forms.Panel();
            this.guardarImagenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.drawLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multipleSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lbMedio = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.drawYearsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbMax
            // 
            this.lbMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMax.AutoSize = true;
            this.lbMax.Location = new System.Drawing.Point(341, 538);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(0, 13);
            this.lbMax.TabIndex = 3;
            // 
            // lbMin
            // 
            this.lbMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbMin.AutoSize = true;
            this.lbMin.Location = new System.Drawing.Point(2, 537);
            this.lbMin.Name = "lbMin";
            this.lbMin.Size = new System.Drawing.Size(0, 13);
            this.lbMin.TabIndex = 4;
            // 
            // lbNombreComponente
            // 
            this.lbNombreComponente.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbNombreComponente.AutoSize = true;
            this.lbNombreComponente.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNombreComponente.Location = new System.Drawing.Point(160, 1);
            this.lbNombreComponente.Name = "lbNombreComponente";
            this.lbNombreComponente.Size = new System.Drawing.Size(98, 17);
            this.lbNombreComponente.TabIndex = 5;
            this.lbNombreComponente.Text = "Componente";
            // 
            // elementHost1
            // 
            this.elementHost1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementHost1.Location = new System.Drawing.Point(0, 21);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(419, 493);
            this.elementHost1.TabIndex = 2;
            this.elementHost1.Text = "elementHost1";
            // 
            // elementHost2
            // 
            this.elementHost2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementHost2.Location = new System.Drawing.Point(0, 520);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Size = new System.Drawing.Size(361, 18);
            this.elementHost2.TabIndex = 1;
            this.elementHost2.Text = "elementHost2";
            // 
            // guardarImagenToolStripMenuItem
            // 
            this.guardarImagenToolStripMenuItem.Name = "guardarImagenToolStripMenuItem";
            this.guardarImagenToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.guardarImagenToolStripMenuItem.Text = "Guardar imagen";
            this.guardarImagenToolStripMenuItem.Click += new System.EventHandler(this.guardarImagenToolStripMenuItem_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.drawLabelsToolStripMenuItem,
            this.drawYearsToolStripMenuItem,
            this.multipleSelectionToolStripMenuItem,
            this.clearSelectionToolStripMenuItem,
            this.guardarImagenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(169, 136);
            // 
            // drawLabelsToolStripMenuItem
            // 
            this.drawLabelsToolStripMenuItem.CheckOnClick = true;
            this.drawLabelsToolStripMenuItem.Name = "drawLabelsToolStripMenuItem";
            this.drawLabelsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.drawLabelsToolStripMenuItem.Text = "Draw Labels";
            this.drawLabelsToolStripMenuItem.Click += new System.EventHandler(this.drawLabelsToolStripMenuItem_Click);
            // 
            // multipleSelectionToolStripMenuItem
            // 
            this.multipleSelectionToolStripMenuItem.CheckOnClick = true;
            this.multipleSelectionToolStripMenuItem.Name = "multipleSelectionToolStripMenuItem";
            this.multipleSelectionToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.multipleSelectionToolStripMenuItem.Text = "Multiple selection";
            this.multipleSelectionToolStripMenuItem.Click += new System.EventHandler(this.multipleSelectionToolStripMenuItem_Click);
            // 
            // clearSelectionToolStripMenuItem
            // 
            this.clearSelectionToolStripMenuItem.Name = "clearSelectionToolStripMenuItem";
            this.clearSelectionToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.clearSelectionToolStripMenuItem.Text = "Clear selection";
            this.clearSelectionToolStripMenuItem.Click += new System.EventHandler(this.clearSelectionToolStripMenuItem_Click);
            // 
            // lbMedio
            // 
            this.lbMedio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMedio.AutoSize = true;
            this.lbMedio.Location = new System.Drawing.Point(174, 538);
            this.lbMedio.Name = "lbMedio";
            this.lbMedio.Size = new System.Drawing.Size(0, 13);
            this.lbMedio.TabIndex = 6;
            // 
            // drawYearsToolStripMenuItem
            // 
            this.drawYearsToolStripMenuItem.Name = "drawYearsToolStripMenuItem";
            this.drawYearsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.drawYearsToolStripMenuItem.Text = "Draw Years";
            this.drawYearsToolStripMenuItem.Click += new System.EventHandler(this.drawYearsToolStripMenuItem_Click);
            // 
            // UCtrlMapaComponenteH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.lbMedio);
            this.Controls.Add(this.lbNombreComponente);
            this.Controls.Add(this.lbMin);
            this.Controls.Add(this.lbMax);
            this.Controls.Add(this.elementHost1);
            this.Controls.Add(this.elementHost2);
            this.Name = "UCtrlMapaComponenteH";
            this.Size = new System.Drawing.Size(419, 552);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
