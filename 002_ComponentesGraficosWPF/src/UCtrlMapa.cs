using System;

namespace ComponentesGraficosWPF
{
	/// <summary>
	/// One named map of a SOM on the hexagonal grid: a measure on the green-to-red scale of
	/// UCtrlMapaComponenteH, colours given per channel, or one colour per cluster. Every drawing
	/// puts a new grid in place, so the map can be drawn again with other values or another size.
	/// Nothing of WPF is made before the first drawing.
	/// </summary>
	public class UCtrlMapa : UCtrlMapaComponenteH
	{
		public delegate void SelectedNeuronEventHandler(object sender, SelectedNeuronEventArgs e);

		/// <summary>
		/// Raised with the indices of the neuron the user clicks.
		/// </summary>
		public event SelectedNeuronEventHandler selectedNeuronEvent;

		private bool mallaCreada = false;
		private bool dibujaEtiquetas = false;
		private bool dibujaAños = false;

		public string NombreMapa
		{
			get { return NombreComponente; }
			set { NombreComponente = value; }
		}

		/// <summary>
		/// The grid's label flags are shared by every grid; before the first drawing the value is
		/// only kept, and the map shows labels as the other grids do.
		/// </summary>
		public bool DrawLabels
		{
			get { return dibujaEtiquetas; }
			set
			{
				dibujaEtiquetas = value;
				if (mallaCreada)
					drawLabels(value);
			}
		}

		public bool DrawYearsLabels
		{
			get { return dibujaAños; }
			set
			{
				dibujaAños = value;
				if (mallaCreada)
					drawYearsLabels(value);
			}
		}

		protected override void creaMalla()
		{
			base.creaMalla();
			uCtrlMallaHexagonal1.selectedNeuronEvent += new UCtrlMallaHexagonal.SelectedNeuronEventHandler(malla_selectedNeuronEvent);
			mallaCreada = true;
		}

		private void malla_selectedNeuronEvent(object sender, SelectedNeuronEventArgs e)
		{
			if (selectedNeuronEvent != null)
				selectedNeuronEvent(this, e);
		}

		public void dibujaUMatrix(int h, int v, double[][] valores, double min, double max)
		{
			dibujaMalla(h, v, valores, min, max);
		}

		public void dibujaValores(double[][] valores, double min, double max)
		{
			dibujaMalla(valores.Length, valores[0].Length, valores, min, max);
		}

		public void dibujaQE(int h, int v, double[][] valores)
		{
			dibujaMalla(h, v, valores);
		}

		public void dibujaIndicadores(int h, int v, double[][] valores)
		{
			dibujaMalla(h, v, valores);
		}

		public void dibujaFrecc(int h, int v, double[][] valores)
		{
			dibujaMalla(h, v, valores);
		}

		/// <summary>
		/// Red and green channels only; blue is 0.
		/// </summary>
		public void dibujaMapaValoresComoColores(int h, int v, double[][] r, double[][] g)
		{
			dibujaMapaValoresComoColores(h, v, r, g, null);
		}

		/// <summary>
		/// Each channel holds values from 0 to 1, one per neuron, and 1 is full intensity.
		/// </summary>
		public void dibujaMapaValoresComoColores(int h, int v, double[][] r, double[][] g, double[][] b)
		{
			System.Windows.Media.Color[][] colores = new System.Windows.Media.Color[r.Length][];
			for (int i = 0; i < r.Length; i++)
			{
				colores[i] = new System.Windows.Media.Color[r[i].Length];
				for (int j = 0; j < r[i].Length; j++)
				{
					colores[i][j] = System.Windows.Media.Color.FromRgb((byte)(r[i][j] * 255.0), (byte)(g[i][j] * 255.0), (byte)(b == null ? 0.0 : b[i][j] * 255.0));
				}
			}
			dibujaMalla(h, v, colores);
		}

		/// <summary>
		/// The clustering runs row by row, so neuron (i, j) is at i·v + j, and clusters are
		/// numbered from 1. Cluster c of n takes the hue c/n of the colour wheel: with 3 clusters,
		/// green, blue and red.
		/// </summary>
		public void dibujaMapaClustering(int h, int v, int[] clustering)
		{
			int n = 0;
			foreach (int c in clustering)
				n = Math.Max(n, c);
			double[][] r = new double[h][], g = new double[h][], b = new double[h][];
			for (int i = 0; i < h; i++)
			{
				r[i] = new double[v];
				g[i] = new double[v];
				b[i] = new double[v];
				for (int j = 0; j < v; j++)
				{
					double t = 6.0 * clustering[i * v + j] / n;
					r[i][j] = Math.Min(1.0, Math.Max(0.0, Math.Abs(t - 3.0) - 1.0));
					g[i][j] = Math.Min(1.0, Math.Max(0.0, 2.0 - Math.Abs(t - 2.0)));
					b[i][j] = Math.Min(1.0, Math.Max(0.0, 2.0 - Math.Abs(t - 4.0)));
				}
			}
			dibujaMapaValoresComoColores(h, v, r, g, b);
		}
	}
}
