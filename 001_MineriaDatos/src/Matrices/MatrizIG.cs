using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using MineriaDatos.Matrices;

namespace MineriaDatos.Matrices
{
	/// <summary>
	/// Formulario para mostrar y editar una matriz en una rejilla.
	/// </summary>
	public class MatrizIG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnAceptar;
		private System.Windows.Forms.Button btnCancelar;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Backing table for the grid; RecuperaEstado replaces it with the loaded table and
		/// rebinds dataGrid1.DataSource.
		/// </summary>
		private DataTable	tabla;
		public delegate void ChangedEventHandler( System.Object sender, System.EventArgs e );
		private ChangedEventHandler changedEventHandler = null;
		
		public event MatrizIG.ChangedEventHandler Changed
												{ add { changedEventHandler = ( MatrizIG.ChangedEventHandler ) System.Delegate.Combine( changedEventHandler, value ); }
												  remove { changedEventHandler = ( MatrizIG.ChangedEventHandler )System.Delegate.Remove( changedEventHandler, value ); }
												}
		/// <summary>
		/// -1 until Aceptar is pressed, then 1; Cancelar leaves it unchanged, so callers read it
		/// after the form closes.
		/// </summary>
		private int			estado;
		/// <summary>
		/// Row labels painted by dataGrid1_Paint; only the Matriz overload of InicializaTabla sets
		/// them, the others reset them to empty.
		/// </summary>
		private string[]	encabezados;

		/// <summary>
		/// The grid is bound to the table's default view here, so later column and row changes show
		/// without rebinding.
		/// </summary>
		public MatrizIG()
        {
			InitializeComponent();

			tabla = new DataTable();
			dataGrid1.DataSource = tabla.DefaultView;

			encabezados = new string[0];

			estado = -1;
		}

		public int Estado
		{
			get
			{
				return estado;
			}
			set
			{
				estado = value;
			}
		}

		public DataTable Tabla
		{
			get
			{
				return tabla;
			}
		}

		private void btnAceptar_Click(object sender, System.EventArgs e)
		{
			estado = 1;
			// The form closes before Changed is raised, so handlers see Estado already set to 1 on
			// a closed form.
			Close();
			OnChanged( System.EventArgs.Empty );
		}

		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// DataGrid has no row header text, so labels are drawn over the header area by hand on
		/// every paint.
		/// </summary>
		void dataGrid1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int		inicio = 0;
			CurrencyManager cm;
			int		alto, tope, renglon, margenIzquierdo;

			int		anchoColumna;

			margenIzquierdo = anchoColumna = inicio;

			// Row pitch and first baseline come from cell (0,0); the +1 and +2 pixel offsets line
			// the text up with the grid lines.
			alto	= dataGrid1.GetCellBounds(0, 0).Height + 1;
			tope	= dataGrid1.GetCellBounds(0, 0).Top + 2;

			cm = (CurrencyManager) this.BindingContext[dataGrid1.DataSource, dataGrid1.DataMember];

			// Stops at whichever ends first: the visible height, the bound rows or the labels, so
			// a short label array never indexes out of range.
			for (renglon = 0; tope < dataGrid1.Height - alto &&
						 renglon < cm.Count &&
						 renglon < encabezados.Length;
				tope += alto, renglon++)
			{
				// Header width is the longest label length plus 50 pixels, e.g. a 10-character
				// label gives 60; label length is counted in characters, not measured text width.
				if (margenIzquierdo < (anchoColumna = encabezados[renglon].Length + 50))
					margenIzquierdo = anchoColumna;

				e.Graphics.DrawString(encabezados[renglon], 
									dataGrid1.Font,
									new SolidBrush(Color.Black),
									12, tope);
			}

			// Setting the width after painting takes effect on the next paint, so the first draw
			// may use the old width.
			dataGrid1.RowHeaderWidth = margenIzquierdo;
        }
        #region Eventos Disparados

		protected virtual void OnChanged( System.EventArgs e ) 
        {
			if (changedEventHandler != null)
				changedEventHandler( this, e );
        }

        #endregion

        /// <summary>
		/// Elimina los renglones conteinidos en la tabla.
		/// </summary>
		private void EliminaRenglones()
		{
			// The count is read once and row 0 is removed each time, because indices shift after
			// every removal.
			int nRenglones = tabla.Rows.Count;
			for (int i = 0; i< nRenglones; i++)
				tabla.Rows.RemoveAt(0);
		}
		/// <summary>
		/// Elimina las columnas contenidas en la tabla.
		/// </summary>
		private void EliminaColumnas()
		{
			int nColumnas = tabla.Columns.Count;
			for (int i = 0; i< nColumnas; i++)
				tabla.Columns.RemoveAt(0);
		}
		/// <summary>
		/// Guarda la tabla en el archivo .xml donde _nombreArchivo_ gurda la 
		/// ruta y el nombre del archivo.
		/// </summary>
		/// <param name="_nombreArchivo_">Ruta y nombre del archivo donde se va
		/// a guardar la tabla.</param>
		public void GuardaEstado(string _nombreArchivo_)
		{
			// A DataTable can belong to only one DataSet, so it is detached from any previous one
			// before being added to the new set.
			DataSet d = new DataSet();
			if (tabla.DataSet != null)
				tabla.DataSet.Tables.Remove(tabla);
			d.Tables.Add(tabla);
			d.WriteXml(_nombreArchivo_);
		}
		/// <summary>
		/// Inicializa la tabla de datos.
		/// </summary>
		/// <param name="_renglones_">Arreglo de encabezados de cada
		/// uno de los renglones de la matriz.</param>
		/// <param name="_columnas_">Arreglo conteniendo los encabezados
		/// de cada columna.</param>
		/// <param name="_matriz_">Instancia de la matriz contendora de 
		/// los datos.</param>
		public void InicializaTabla(string[] _renglones_, string[] _columnas_, Matriz _matriz_)
		{
			// _matriz_ must have at least as many rows and columns as the heading arrays or the
			// indexer reads out of range.
			int		nColumnas	= _columnas_.Length;
			int		nRenglones	= _renglones_.Length;

			// Columns are removed before rows; the table is rebuilt from empty on every call.
			EliminaColumnas();
			EliminaRenglones();

			encabezados = _renglones_;

			for (int i = 0; i < nColumnas; ++i)
				// Crea las columnas de la tabla
				tabla.Columns.Add(new DataColumn(_columnas_[i], typeof(double)));

			for (int i = 0; i < nRenglones; ++i)
			{
				// Crea los renglones de la tabla
				tabla.Rows.Add(tabla.NewRow());

				for (int j = 0; j < nColumnas; ++j)
					// Asigna los valores a cada columna del renglón
					tabla.Rows[i][j] = _matriz_[i,j];
			}

			dataGrid1.ColumnHeadersVisible  = true;
			dataGrid1.RowHeadersVisible     = true;
			// This overload shows data read-only; the other two overloads make the grid editable.
			dataGrid1.ReadOnly				= true;
		}
		/// <summary>
		/// Inicializa la tabla de datos.
		/// </summary>
		/// <param name="_renglones_">Arreglo de encabezados de cada
		/// renglón de la tabla.</param>
		/// <param name="_columnas_">Arreglo de encabezados de cada 
		/// columna de la tabla.</param>
		/// <param name="_tipo_">Tipo de datos de la tabla.</param>
		/// <param name="_valor_">Valor de cada celda de la tabla.</param>
		public void InicializaTabla(string[] _renglones_, string[] _columnas_, Type _tipo_, double _valor_)
		{
			int		nColumnas	= _columnas_.Length;
			int		nRenglones	= _renglones_.Length;

			EliminaColumnas();
			EliminaRenglones();

			this.encabezados = new string[0];

			for (int i = 0; i < nColumnas; ++i)
			{
				// Crea las columnas de la tabla
				tabla.Columns.Add(new DataColumn(_columnas_[i], typeof(double)));
				// Inicializa con el valor _valor_ a las celdas de la tabla
				tabla.Columns[i].DefaultValue = _valor_;
			}

			for (int i = 0; i < nRenglones; ++i)
				// Crea los renglones de la tabla
				tabla.Rows.Add(tabla.NewRow());

			dataGrid1.ColumnHeadersVisible  = true;
			dataGrid1.RowHeadersVisible     = true;
			dataGrid1.ReadOnly				= false;
		}
		/// <summary>
		/// Inicializa la tabla de datos.
		/// </summary>
		/// <param name="_renglones_">Número de renglones que tendrá la tabla.</param>
		/// <param name="_columnas_">Número de columnas que tendrá la tabla.</param>
		/// <param name="_tipo_">Tipo de datos de las celdas de la tabla.</param>
		/// <param name="_valor_">Valor de cada celda de la tabla.</param>
		public void InicializaTabla(int _renglones_, int _columnas_, Type _tipo_, double _valor_)
		{
			this.EliminaColumnas();
			this.EliminaRenglones();

			this.encabezados = new string[0];

			for (int i = 0; i < _columnas_; i++)
			{
				// All columns share an empty name, which DataTable renames on add, and headers are
				// hidden instead.
				tabla.Columns.Add(new DataColumn("", _tipo_));
				tabla.Columns[i].DefaultValue = _valor_;
			}

			for (int i = 0; i < _renglones_; i++)
				tabla.Rows.Add(tabla.NewRow());

			dataGrid1.ColumnHeadersVisible  = false;
			dataGrid1.RowHeadersVisible     = false;
			dataGrid1.ReadOnly				= false;
		}
		/// <summary>
		/// Devuelve un objeto de tipo Matriz apartir de la tabla.
		/// </summary>
		/// <returns>Objeto de tipo Matriz</returns>
		public Matriz Matriz()
		{
			// Returns null if any cell is not a boxed double, e.g. an empty DBNull cell or a
			// non-double column.
			int r, nColumnas, nRenglones;
			Matriz _Matriz;

			nColumnas		= tabla.Columns.Count;
			nRenglones		= tabla.Rows.Count;
			_Matriz			= new Matrices.Matriz(nRenglones, nColumnas);

			for (r = 0; r < nRenglones; ++r)
				for (int c = 0; c < nColumnas; ++c)
					try
					{
						// Recuperación de valores
                        _Matriz[r, c] = (double)tabla.Rows[r][c];
					}
					catch(InvalidCastException)
					{
						return null;
					}

			return _Matriz;
		}
		/// <summary>
		/// Recupera la tabla que ha sido guardada en el archivo .xml.
		/// </summary>
		/// <param name="_nombreArchivo_">Nombre y ruta del archivo
		/// donde se ha guardado la tabla.</param>
		public void RecuperaEstado(string _nombreArchivo_)
		{
			DataSet d = new DataSet();
			d.ReadXml(_nombreArchivo_);
			// Only the first table of the file is kept; the grid is rebound to it.
			tabla = d.Tables[0];
			dataGrid1.DataSource = tabla.DefaultView;
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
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

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.btnCancelar = new System.Windows.Forms.Button();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancelar);
			this.panel1.Controls.Add(this.btnAceptar);
			this.panel1.Controls.Add(this.dataGrid1);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(568, 504);
			this.panel1.TabIndex = 0;
			// 
			// dataGrid1
			// 
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.Size = new System.Drawing.Size(568, 464);
			this.dataGrid1.TabIndex = 0;
			this.dataGrid1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGrid1_Paint);
			// 
			// btnCancelar
			// 
			this.btnCancelar.Location = new System.Drawing.Point(488, 472);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.TabIndex = 2;
			this.btnCancelar.Text = "Cancelar";
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// btnAceptar
			// 
			this.btnAceptar.Location = new System.Drawing.Point(400, 472);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.TabIndex = 1;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// MatrizIG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 518);
			this.Controls.Add(this.panel1);
			this.Name = "MatrizIG";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edición de MatrizIG";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

    }
}
