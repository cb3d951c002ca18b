/*
 * Windows Forms control that builds a Ward or SOM-Ward clustering over a grid of input vectors and
 * answers queries about it. The host supplies data and component names through the Envia methods.
 * The button turns the chosen algorithm and distance into a ClusteringAUX and runs Calcula; for
 * Mahalanobis it also passes a matrix taken from a MahalanobisIG dialog. ClusteringA or
 * ClusteringM read the cluster count, which Cluster then reuses. Changed fires after each button
 * press and each count change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MineriaDatos.DistanciaMultidimensional;
using MineriaDatos.Matrices;

namespace MineriaDatos.AlgoritmosClustering
{
	public class UCtrlClustering : UserControl
	{
		#region Eventos y delegados.

		// Creando delegado.
		public delegate void ChangedEventHandler(object sender, EventArgs e);
		/// <summary>
		/// Backing delegate for Changed; null with no subscribers.
		/// </summary>
		private ChangedEventHandler d = null;

		// Creando evento.
		public event ChangedEventHandler Changed
		{
			// Lock-free add: snapshot d, combine it with the new handler, and store the result
			// only if d still equals the snapshot, else retry.
			add
			{
				ChangedEventHandler hold_d;

				do
				{
					hold_d = d;
				}
				while(hold_d != System.Threading.Interlocked.CompareExchange(ref d,
					((ChangedEventHandler)System.Delegate.Combine(hold_d, value)), hold_d));
			}

			// Same compare-and-swap loop, using Delegate.Remove.
			remove
			{
				ChangedEventHandler hold_d;
				do
				{
					hold_d = d;
				}
				while(hold_d != System.Threading.Interlocked.CompareExchange(ref d,
					((ChangedEventHandler)System.Delegate.Remove(hold_d, value)), hold_d));
			}
		}

		protected virtual void OnChanged(EventArgs e)
		{
			if(d != null)
				d(this, e);
		}
		#endregion

		#region Variables locales.

		private ClusteringAUX aux;
		private bool bandera;
		private double[,][] datosEntrada;  // Datos de entrada; son valores que pueden ser desde
										   // arreglos de tamaño 2 hasta de tamaño n.
		private int estado;
		private int indiceCbxDistancia;
		/// <summary>
		/// Count read from numericUpDown1 by the last ClusteringA or ClusteringM call.
		/// </summary>
		private int noClusters;
		private string[] etiquetas;
		private string[] componentes;
		private string proceso;
		MahalanobisIG mahalanobisIG;
		/// <summary>
		/// Filled by InicializaMatriz; used only for distance index 2.
		/// </summary>
		Matrices.Matriz m;
		private string algoritmo;
		#endregion

		public UCtrlClustering()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			aux = null;
			bandera = false;
			datosEntrada = null;
			estado = -1;
			indiceCbxDistancia = -1;
			m = null;
			noClusters = 0;
			proceso = null;
			componentes = null;
			etiquetas = null;
			// Must precede the combo assignment below: selecting index 0 raises the handler that
			// stores "Clustering SOM-Ward" here.
			algoritmo = "";

			comboBoxDistancia.SelectedIndex = 1;
			ComboBoxTipoClustering.SelectedIndex = 0;
		}

		#region Accesores.

		public ClusteringAUX LearnedClustering
		{
			get { return this.aux; }
			set { aux = value; }
		}

		public double[,][] DatosEntrada
		{
			get
			{
				return this.datosEntrada;
			}
			set
			{
				try
				{
					this.datosEntrada = value;
				}
				catch(System.NullReferenceException) {}
			}
		}

		public string[] Labels
		{
			get { return this.etiquetas; }
			set { this.etiquetas = value; }
		}

		public string[] Componentes
		{
			get { return this.componentes; }
			set { this.componentes = value; }
		}

		public Matriz M
		{
			get { return this.m; }
			set { this.m = value; }
		}

		public int Estado
		{
			get { return this.estado; }
			set { this.estado = value; }
		}

		public int NoClusters
		{
			get { return this.noClusters; }
		}

		public string Proceso
		{
			get { return this.proceso; }
		}
		#endregion

		#region Manejadores de eventos.

		/// <summary>
		/// Unknown names leave the selection unchanged. Each assignment fires the combo handler, so
		/// "DistanciaCombinada" reverts to Euclidiana and "LInfinito" opens its dialog.
		/// </summary>
		public void seleccDistancia(string dist)
		{
			switch(dist)
			{
				case "Canberra":
					comboBoxDistancia.SelectedIndex = 0;
					break;
				case "Euclidiana":
					comboBoxDistancia.SelectedIndex = 1;
					break;
				case "Mahalanobis": // en lugar de la distancia de mahalanobis pondremos la opción para
									// elegir probabilistica
					comboBoxDistancia.SelectedIndex = 2;
					break;
				case "Manhattan":
					comboBoxDistancia.SelectedIndex = 3;
					break;
				case "Minkowski":
					comboBoxDistancia.SelectedIndex = 4;
					break;
				case "Pearson":
					comboBoxDistancia.SelectedIndex = 5;
					break;
				case "SeparacionAngular":
					comboBoxDistancia.SelectedIndex = 6;
					break;
				case "Discreta":
					comboBoxDistancia.SelectedIndex = 7;
					break;
				case "Infinito":
					comboBoxDistancia.SelectedIndex = 8;
					break;
				case "DistanciaCombinada":
					comboBoxDistancia.SelectedIndex = 9;
					break;
				case "LInfinito":
					comboBoxDistancia.SelectedIndex = 10;
					break;
			}
		}

		/// <summary>
		/// With data present, Changed is raised on every press. continua starts true and only
		/// createClustering clears it, so declining the overwrite prompt still sets estado to 1.
		/// </summary>
		private void btnCrearMapa_Click(object sender, EventArgs e)
		{
			bool continua = true;

			if(datosEntrada != null)
			{
				if(aux != null)
				{
					if(DialogResult.OK.Equals(MessageBox.Show("There is a previous clustering, do you want to create a new one?",
						"Clustering", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)))
					{
						continua = createClustering(continua);
					}
				}
				else
				{
					continua = createClustering(continua);
				}
				if(continua)
					estado = 1;
				// Llamando al evento.
				OnChanged(EventArgs.Empty);
			}
			else
				MessageBox.Show("El conjunto de datos de entrada es vacío.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// The first ClusteringAUX argument is 1 for Ward and 2 for SOM-Ward; the third is the
		/// combo index plus one, so Euclidiana (index 1) passes 2. Returns false if the Mahalanobis
		/// dialog is not accepted or a NullReferenceException occurs, keeping the old aux.
		/// </summary>
		private bool createClustering(bool continua)
		{
			try
			{
    		    if(algoritmo == "Clustering Ward")
				{ 
					// Index 2 is Mahalanobis, which also needs the matrix m.
					if(comboBoxDistancia.SelectedIndex != 2)
						aux = new ClusteringAUX(1, datosEntrada, comboBoxDistancia.SelectedIndex + 1);
					else
					{
						continua = InicializaMatriz();
						if(continua)
							aux = new ClusteringAUX(1, datosEntrada, comboBoxDistancia.SelectedIndex + 1, m, 1);
					}
				}
				else if(algoritmo == "Clustering SOM-Ward")
				{
					if(comboBoxDistancia.SelectedIndex != 2)
						aux = new ClusteringAUX(2, datosEntrada, comboBoxDistancia.SelectedIndex + 1);
					else
					{
						continua = InicializaMatriz();
						if(continua)
							aux = new ClusteringAUX(2, datosEntrada, comboBoxDistancia.SelectedIndex + 1, m, 1);
					}
				}
			}
			catch(System.NullReferenceException)
			{
				// Every NullReferenceException in the block gets this message, whatever its
				// source.
				MessageBox.Show("La matriz de apoyo para la métrica Mahalanobis es vacía.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				continua = false;
			}

			if(continua)
			{
				aux.Calcula();
				indiceCbxDistancia = comboBoxDistancia.SelectedIndex;
				proceso = "";
				proceso = null;
			}

			return continua;
		}

		#endregion

		# region Métodos para clustering.

		private void ComboBoxTipoClustering_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch((string) ComboBoxTipoClustering.SelectedItem)
			{
				case "Clustering SOM-Ward" :
					EnviaAlgoritmo("Clustering SOM-Ward");
					break;
				case "Clustering Ward" :
					EnviaAlgoritmo("Clustering Ward");
					break;
			}
		}

		/// <summary>
		/// Parses each piece with double.Parse in the current culture. One bad piece returns null,
		/// e.g. "1;x" with ';'. An empty string also returns null, since it splits into one empty
		/// piece.
		/// </summary>
		private double[] CadenaAFlotantesLargos(string _cadena_, char _separador_)
		{
			string aux = _cadena_;
			int numeroD, i;
			string[] arregloAux;
			double[] flotantes;

			arregloAux = aux.Split(_separador_);
			numeroD = arregloAux.Length;
			flotantes = new double[numeroD];
			for(i = 0; i < numeroD; i++)
			{
				try
				{
					flotantes[i] = double.Parse(arregloAux[i]);
				}
				catch(System.FormatException)
				{
					return null;
				}
			}
			return flotantes;
		}

		/// <summary>
		/// Joins with no trailing separator: {1, 2} with ';' gives "1;2". Needs at least one
		/// element, as index Length - 1 is read.
		/// </summary>
		private string FlotantesLargosACadena(double[] _arreglo_, char _separador_)
		{
			int numeroD, i;
			string palabras = "";

			numeroD = _arreglo_.Length;
			for(i = 0; i < numeroD - 1; i++)
			{
				palabras += _arreglo_[i].ToString() + _separador_;
			}
			palabras += _arreglo_[numeroD - 1].ToString();
			return palabras;
		}

		/// <summary>
		/// Shows the dialog modally over the flattened data, with component names on both axes. m
		/// is replaced and true returned only when Estado is 1 afterwards.
		/// </summary>
		private bool InicializaMatriz()
		{
			mahalanobisIG = new MahalanobisIG(2, RecuperarValoresEntrenados(),
				componentes, componentes);
			mahalanobisIG.ShowDialog();
			if(mahalanobisIG.Estado == 1)
			{
				m = mahalanobisIG.Matriz;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Row-major flattening. Length of the 2-D array is its cell count, so a 2×3 grid yields 6
		/// copied vectors, with cell [1,0] at index 3.
		/// </summary>
		private double[][] RecuperarValoresEntrenados()
		{
			double[][] datos = new double[datosEntrada.Length][];
			int k = 0;

			for(int i=0; i<datosEntrada.GetLength(0); i++)
			{
				for(int j=0; j<datosEntrada.GetLength(1); j++)
				{
					datos[k] = new double[datosEntrada[i, j].Length];
					for(int l=0; l<datosEntrada[i, j].Length; l++)
					{
						datos[k][l] = datosEntrada[i, j][l];
					}
					k++;
				}
			}
			return datos;
		}

		#region Comunicación con la interfaz.

		public void EnviaDatos(double[,][] _datos_)
		{
			datosEntrada = _datos_;
		}

		public void EnviaEtiquetas(string[] _etiquetas_)
		{
			etiquetas = _etiquetas_;
		}

		public void EnviaComponentes(string[] _componentes_)
		{
			componentes = _componentes_;
		}
		
		/// <summary>
		/// Stores the up-down value first, so this (or ClusteringM) must run before Cluster; null
		/// when no clustering exists.
		/// </summary>
		public int[] ClusteringA()
		{
			noClusters =(int) numericUpDown1.Value;
			if(aux == null)
				return null;
			return aux.ClusteringA(noClusters);
		}

		public int[,] ClusteringM()
		{
			noClusters =(int) numericUpDown1.Value;
			if(aux == null)
				return null;
			return aux.ClusteringM(noClusters);
		}

		/// <summary>
		/// Requires aux and uses the count stored by the last ClusteringA or ClusteringM.
		/// </summary>
		public int[] Cluster(int _indice_)
		{
			return aux.Cluster(noClusters, _indice_);
		}

		public int Columnas()
		{
			if(aux == null)
				return 0;
			return aux.Columnas();
		}

		public int Renglones()
		{
			if(aux == null)
				return 0;
			return aux.Renglones();
		}

		public void EnviaAlgoritmo(string _algoritmo_)
		{
			algoritmo = _algoritmo_;
		}

		public string DevuelveAlgoritmo()
		{
			return algoritmo;
		}

		#endregion

		#endregion
		/// <summary>
		/// Lets listeners re-query with the new count.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			OnChanged(EventArgs.Empty);
		}

		private void comboBoxDistancia_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 9 ("Combinar") is refused and reset to Euclidiana, which re-enters this
			// handler with no further action.
			if(this.comboBoxDistancia.SelectedIndex == 9)
			{
				// Vamos a quitar la opción que no se han programado, en este apartado pondremos aquellas
				// distancias que no se han implementado.
				MessageBox.Show("Not implemented here, please use another metric",
					"No implemented", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.comboBoxDistancia.SelectedIndex = 1;
				return;
			}
			// Opens a modal dialog for the LInfinito singleton's arguments; the selection stays at
			// 10.
			if(this.comboBoxDistancia.SelectedIndex == 10)
			{
				MineriaDatos.DistanciaMultidimensional.frmDistanceArgsLInfinito f =
				new MineriaDatos.DistanciaMultidimensional.frmDistanceArgsLInfinito(LInfinito.Instancia);
				f.ShowDialog();
				return;
			}
		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox ComboBoxTipoClustering;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.ComboBox comboBoxDistancia;
		private System.Windows.Forms.Button btnCrearMapa;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Count box range is 1–42, default 4. Combo item order must match the indices used in
		/// seleccDistancia and createClustering.
		/// </summary>
		private void InitializeComponent()
		{
			this.ComboBoxTipoClustering = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnCrearMapa = new System.Windows.Forms.Button();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.comboBoxDistancia = new System.Windows.Forms.ComboBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// ComboBoxTipoClustering
			// 
			this.ComboBoxTipoClustering.FormattingEnabled = true;
			this.ComboBoxTipoClustering.Items.AddRange(new object[] {
				"Clustering SOM-Ward",
				"Clustering Ward"});
			this.ComboBoxTipoClustering.Location = new System.Drawing.Point(14, 25);
			this.ComboBoxTipoClustering.Name = "ComboBoxTipoClustering";
			this.ComboBoxTipoClustering.Size = new System.Drawing.Size(180, 21);
			this.ComboBoxTipoClustering.TabIndex = 0;
			this.ComboBoxTipoClustering.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTipoClustering_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnCrearMapa);
			this.groupBox1.Controls.Add(this.numericUpDown1);
			this.groupBox1.Controls.Add(this.comboBoxDistancia);
			this.groupBox1.Controls.Add(this.ComboBoxTipoClustering);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(204, 140);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Clustering";
			// 
			// btnCrearMapa
			// 
			this.btnCrearMapa.Location = new System.Drawing.Point(119, 107);
			this.btnCrearMapa.Name = "btnCrearMapa";
			this.btnCrearMapa.Size = new System.Drawing.Size(75, 23);
			this.btnCrearMapa.TabIndex = 3;
			this.btnCrearMapa.Text = "Crear Mapa";
			this.btnCrearMapa.UseVisualStyleBackColor = true;
			this.btnCrearMapa.Click += new System.EventHandler(this.btnCrearMapa_Click);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(14, 81);
			this.numericUpDown1.Maximum = new decimal(new int[] {
				42,
				0,
				0,
				0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(180, 20);
			this.numericUpDown1.TabIndex = 2;
			this.numericUpDown1.Value = new decimal(new int[] {
				4,
				0,
				0,
				0});
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// comboBoxDistancia
			// 
			this.comboBoxDistancia.FormattingEnabled = true;
			this.comboBoxDistancia.Items.AddRange(new object[] {
				"Canberra",
				"Euclidiana",
				"Mahalanobis",
				"Manhattan",
				"Minkowski",
				"Pearson",
				"Separación angular",
				"Discreta",
				"Infinito",
				"Combinar",
				"LInfinito"});
			this.comboBoxDistancia.Location = new System.Drawing.Point(14, 53);
			this.comboBoxDistancia.Name = "comboBoxDistancia";
			this.comboBoxDistancia.Size = new System.Drawing.Size(180, 21);
			this.comboBoxDistancia.TabIndex = 1;
			this.comboBoxDistancia.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistancia_SelectedIndexChanged);
			// 
			// UCtrlClustering
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "UCtrlClustering";
			this.Size = new System.Drawing.Size(216, 153);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
