/*
 * A Windows Forms control that collects the data sets a host offers and, when the button is
 * clicked, trains a SOM on the selected one with the chosen grid size, distance, neighbourhood,
 * iterations and start. The data sets live in three parallel ArrayLists whose indices match the
 * items of comboBox1, and AgregaComboBox1Item keeps them in step. During training, progress goes
 * from asom.Changed to asom_Changed, which copies the text to the label and raises this control's
 * Changed. VectoresReferencia, Renglones and Columnas read whichever ASOM the last click created,
 * and return null or 0 before the first click.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MineriaDatos.DistanciaMultidimensional;

namespace MineriaDatos.AlgoritmosEntrenamiento
{
	/// <summary>
	/// Entrena una red SOM (ASOMBasico, ASOMBatch o ASOMGrowing según TipoSOM) sobre uno de los
	/// conjuntos de datos ofrecidos. El entrenamiento corre en el hilo de la interfaz: Changed se
	/// dispara con cada avance del algoritmo y una última vez, con Proceso en null, al terminar.
	/// </summary>
	public class SOM : UserControl
	{
		#region Eventos y delegados.

		public delegate void ChangedEventHandler(object sender, EventArgs e);
		public event ChangedEventHandler Changed;

		protected virtual void OnChanged(EventArgs e)
		{
			// The null check covers a host that never subscribed; without it, raising the event
			// would throw.
			if(Changed != null)
				Changed(this, e);
		}
		#endregion

		#region Variables locales.

		/// <summary>
		/// Null until the first click that gets past the data-set and algorithm checks; after that,
		/// each such click replaces it with a new instance.
		/// </summary>
		private ASOM asom;
		// Conjuntos de datos en el orden de comboBox1.
		private ArrayList datos;
		private ArrayList etiquetas;
		private ArrayList componentes;
		/// <summary>
		/// Starts at -1 and becomes 1 only after Entrena returns. The public setter lets the host
		/// clear it again.
		/// </summary>
		private int estado;
		private int tipoSOM;
		private string proceso;
		#endregion

		public SOM()
		{
			InitializeComponent();
			asom = null;
			datos = new ArrayList();
			etiquetas = new ArrayList();
			componentes = new ArrayList();
			estado = -1;
			tipoSOM = 1;
			proceso = null;

			// Los índices más uno son los códigos de RedSOM: Euclidiana es 2, Lineal 1, Aleatorio 1.
			comboBoxDistancia.SelectedIndex = 1;
			comboBoxVecindad.SelectedIndex = 0;
			comboBoxInicio.SelectedIndex = 0;
		}

		#region Accesores.

		public int Estado
		{
			get { return this.estado; }
			set { this.estado = value; }
		}

		/// <summary>
		/// 1 SOM básico, 2 Batch SOM, 3 Growing. Growing fija su propio tamaño de red, por eso
		/// deshabilita renglones y columnas.
		/// </summary>
		public int TipoSOM
		{
			get { return this.tipoSOM; }
			set
			{
				this.tipoSOM = value;
				numericUpDownRenglones.Enabled = numericUpDownColumnas.Enabled = (value != 3);
			}
		}

		/// <summary>
		/// Avance del entrenamiento; null cuando no hay entrenamiento en curso.
		/// </summary>
		public string Proceso
		{
			get { return this.proceso; }
		}
		#endregion

		#region Manejadores de eventos.

		private void btnEntrenar_Click(object sender, EventArgs e)
		{
			int metrica;
			double[][] _datos_;
			string[] _componentes_;
			MahalanobisIG mahalanobisIG;

			// SelectedIndex is -1 while no data set has been offered, so this check also keeps the
			// ArrayList reads below in range.
			if(comboBox1.SelectedIndex < 0)
			{
				MessageBox.Show("El conjunto de datos de entrada es vacío.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Any value other than 1, 2 or 3 shows the message and returns before touching asom.
			// The control sets 1 itself, so this happens only if the host assigned some other
			// number through TipoSOM.
			switch(tipoSOM)
			{
				case 1:
					asom = new ASOMBasico();
					break;
				case 2:
					asom = new ASOMBatch();
					break;
				case 3:
					asom = new ASOMGrowing();
					break;
				default:
					MessageBox.Show("Seleccione el algoritmo de entrenamiento.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
			}

			// The casts hold because AgregaComboBox1Item stores a double[][] and a string[] at the
			// same index as the combo item.
			_datos_ = (double[][]) datos[comboBox1.SelectedIndex];
			_componentes_ = (string[]) componentes[comboBox1.SelectedIndex];
			// The combo position becomes a one-based code. For example, Canberra at index 0 gives
			// 1, Mahalanobis at 2 gives 3, and Discreta at 7 gives 8.
			metrica = comboBoxDistancia.SelectedIndex + 1;

			// La malla es siempre hexagonal (2), la única que RedSOM construye.
			if(metrica == 3)
			{
				// Mahalanobis necesita su matriz de apoyo, de n x n componentes.
				mahalanobisIG = new MahalanobisIG(2, _datos_, _componentes_, _componentes_);
				// The dialog is modal. Any Estado other than 1 returns here, before the handler is
				// attached and before training, so lblProceso and Estado keep their previous
				// values.
				mahalanobisIG.ShowDialog();
				if(mahalanobisIG.Estado != 1)
					return;
				asom.AsignaParametros((int) numericUpDownRenglones.Value, (int) numericUpDownColumnas.Value, 2,
					metrica, mahalanobisIG.Matriz, comboBoxVecindad.SelectedIndex + 1, (int) numericUpDownIteraciones.Value);
			}
			else
				asom.AsignaParametros((int) numericUpDownRenglones.Value, (int) numericUpDownColumnas.Value, 2,
					metrica, comboBoxVecindad.SelectedIndex + 1, (int) numericUpDownIteraciones.Value);

			// A new ASOM is created on every click, so each instance gets exactly one handler and
			// progress from an earlier network is no longer shown.
			asom.Changed += new ASOM.ChangedEventHandler(asom_Changed);

			// El anfitrión procesa mensajes en cada Changed; el botón queda deshabilitado para no
			// iniciar otro entrenamiento mientras tanto.
			btnEntrenar.Enabled = false;
			// Entrena returns only when training has finished. The start code is the combo index
			// plus one, and the labels come from the same data-set index as the vectors.
			asom.Entrena(comboBoxInicio.SelectedIndex + 1, _datos_, (string[]) etiquetas[comboBox1.SelectedIndex]);
			btnEntrenar.Enabled = true;

			proceso = null;
			// Estado is set before the final Changed, so a host that reacts to Proceso being null
			// already sees 1.
			estado = 1;
			lblProceso.Text = "Entrenamiento terminado.";
			OnChanged(EventArgs.Empty);
		}

		private void asom_Changed(object sender, EventArgs e)
		{
			// Proceso is read back from the sender's ASOM at each step, so a host that handles
			// Changed sees the same text as the label.
			proceso = asom.Proceso;
			lblProceso.Text = proceso;
			OnChanged(EventArgs.Empty);
		}
		#endregion

		#region Comunicación con la interfaz.

		/// <summary>
		/// Ofrece un conjunto de datos; uno del mismo nombre se reemplaza, pues el anfitrión lo
		/// vuelve a ofrecer cada vez que redibuja sus datos.
		/// </summary>
		public void AgregaComboBox1Item(string _nombre_, double[][] _datos_, string[] _etiquetas_, string[] _componentes_)
		{
			// The name is matched by string equality. For example, offering "iris" a second time
			// keeps a single item and overwrites the three arrays at its index.
			int i = comboBox1.Items.IndexOf(_nombre_);
			if(i >= 0)
			{
				datos[i] = _datos_;
				etiquetas[i] = _etiquetas_;
				componentes[i] = _componentes_;
				comboBox1.SelectedIndex = i;
				return;
			}
			datos.Add(_datos_);
			etiquetas.Add(_etiquetas_);
			componentes.Add(_componentes_);
			// Items.Add returns the new item's index. That index equals the position just appended
			// to the three ArrayLists, because all four lists always grow together.
			comboBox1.SelectedIndex = comboBox1.Items.Add(_nombre_);
		}

		public double[,][] VectoresReferencia()
		{
			if(asom == null)
				return null;
			return asom.VectoresReferencia();
		}

		public int Renglones()
		{
			if(asom == null)
				return 0;
			// These sizes come from the network the ASOM holds, not from the boxes. With Growing
			// the network sets its own size, so the two can differ.
			return asom.RedSOM.Renglones;
		}

		public int Columnas()
		{
			if(asom == null)
				return 0;
			return asom.RedSOM.Columnas;
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownRenglones;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDownColumnas;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox comboBoxDistancia;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxVecindad;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.NumericUpDown numericUpDownIteraciones;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxInicio;
		private System.Windows.Forms.Button btnEntrenar;
		private System.Windows.Forms.Label lblProceso;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownRenglones = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownColumnas = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.comboBoxDistancia = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxVecindad = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDownIteraciones = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxInicio = new System.Windows.Forms.ComboBox();
			this.btnEntrenar = new System.Windows.Forms.Button();
			this.lblProceso = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRenglones)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumnas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIteraciones)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numericUpDownRenglones);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.numericUpDownColumnas);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.comboBoxDistancia);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.comboBoxVecindad);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.numericUpDownIteraciones);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.comboBoxInicio);
			this.groupBox1.Controls.Add(this.btnEntrenar);
			this.groupBox1.Controls.Add(this.lblProceso);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(228, 380);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "SOM";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.Text = "Datos:";
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Location = new System.Drawing.Point(14, 36);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(200, 21);
			this.comboBox1.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 16);
			this.label2.Text = "Renglones:";
			// 
			// numericUpDownRenglones
			// 
			this.numericUpDownRenglones.Location = new System.Drawing.Point(14, 79);
			this.numericUpDownRenglones.Maximum = new decimal(new int[] {
				50,
				0,
				0,
				0});
			this.numericUpDownRenglones.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDownRenglones.Name = "numericUpDownRenglones";
			this.numericUpDownRenglones.Size = new System.Drawing.Size(200, 20);
			this.numericUpDownRenglones.TabIndex = 1;
			this.numericUpDownRenglones.Value = new decimal(new int[] {
				10,
				0,
				0,
				0});
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(14, 106);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.Text = "Columnas:";
			// 
			// numericUpDownColumnas
			// 
			this.numericUpDownColumnas.Location = new System.Drawing.Point(14, 122);
			this.numericUpDownColumnas.Maximum = new decimal(new int[] {
				50,
				0,
				0,
				0});
			this.numericUpDownColumnas.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.numericUpDownColumnas.Name = "numericUpDownColumnas";
			this.numericUpDownColumnas.Size = new System.Drawing.Size(200, 20);
			this.numericUpDownColumnas.TabIndex = 2;
			this.numericUpDownColumnas.Value = new decimal(new int[] {
				10,
				0,
				0,
				0});
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(14, 149);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 16);
			this.label4.Text = "Distancia:";
			// 
			// comboBoxDistancia
			// 
			this.comboBoxDistancia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDistancia.Items.AddRange(new object[] {
				"Canberra",
				"Euclidiana",
				"Mahalanobis",
				"Manhattan",
				"Minkowski",
				"Pearson",
				"Separación angular",
				"Discreta"});
			this.comboBoxDistancia.Location = new System.Drawing.Point(14, 165);
			this.comboBoxDistancia.Name = "comboBoxDistancia";
			this.comboBoxDistancia.Size = new System.Drawing.Size(200, 21);
			this.comboBoxDistancia.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(14, 192);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 16);
			this.label5.Text = "Función de vecindad:";
			// 
			// comboBoxVecindad
			// 
			this.comboBoxVecindad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVecindad.Items.AddRange(new object[] {
				"Lineal",
				"Sigmoidal"});
			this.comboBoxVecindad.Location = new System.Drawing.Point(14, 208);
			this.comboBoxVecindad.Name = "comboBoxVecindad";
			this.comboBoxVecindad.Size = new System.Drawing.Size(200, 21);
			this.comboBoxVecindad.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(14, 235);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(200, 16);
			this.label6.Text = "Iteraciones:";
			// 
			// numericUpDownIteraciones
			// 
			this.numericUpDownIteraciones.Location = new System.Drawing.Point(14, 251);
			this.numericUpDownIteraciones.Maximum = new decimal(new int[] {
				10000,
				0,
				0,
				0});
			this.numericUpDownIteraciones.Minimum = new decimal(new int[] {
				4,
				0,
				0,
				0});
			this.numericUpDownIteraciones.Name = "numericUpDownIteraciones";
			this.numericUpDownIteraciones.Size = new System.Drawing.Size(200, 20);
			this.numericUpDownIteraciones.TabIndex = 5;
			this.numericUpDownIteraciones.Value = new decimal(new int[] {
				20,
				0,
				0,
				0});
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(14, 278);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(200, 16);
			this.label7.Text = "Inicio de la red:";
			// 
			// comboBoxInicio
			// 
			this.comboBoxInicio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInicio.Items.AddRange(new object[] {
				"Aleatorio",
				"Ceros"});
			this.comboBoxInicio.Location = new System.Drawing.Point(14, 294);
			this.comboBoxInicio.Name = "comboBoxInicio";
			this.comboBoxInicio.Size = new System.Drawing.Size(200, 21);
			this.comboBoxInicio.TabIndex = 6;
			// 
			// btnEntrenar
			// 
			this.btnEntrenar.Location = new System.Drawing.Point(139, 321);
			this.btnEntrenar.Name = "btnEntrenar";
			this.btnEntrenar.Size = new System.Drawing.Size(75, 23);
			this.btnEntrenar.TabIndex = 7;
			this.btnEntrenar.Text = "Entrenar";
			this.btnEntrenar.UseVisualStyleBackColor = true;
			this.btnEntrenar.Click += new System.EventHandler(this.btnEntrenar_Click);
			// 
			// lblProceso
			// 
			this.lblProceso.Location = new System.Drawing.Point(14, 350);
			this.lblProceso.Name = "lblProceso";
			this.lblProceso.Size = new System.Drawing.Size(200, 20);
			// 
			// SOM
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Name = "SOM";
			this.Size = new System.Drawing.Size(240, 390);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRenglones)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownColumnas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownIteraciones)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
