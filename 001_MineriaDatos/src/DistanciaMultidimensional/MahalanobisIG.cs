/*
 * A dialog that produces the matrix for a Mahalanobis metric. The matrix is either the data
 * covariance, shown for review, typed into a MatrizIG editor, or read from a comma-separated text
 * file. Success sets Estado to 1 and fills Matriz. Closing by any route raises Changed, so
 * listeners read Estado to tell an accepted matrix from -1. GuardaEstado and RecuperaEstado store
 * and reload the data and the matrix as XML.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using MineriaDatos.Matrices;

namespace MineriaDatos.DistanciaMultidimensional
{
	public class MahalanobisIG : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private OpenFileDialog openFileDialog1;
		private Label label1;
		public  ComboBox cbxTipoMatriz;
		private Button btnAceptar;
		private Button btnCancelar;

		/// <summary>
		/// Data rows, each assumed to be as long as the first. That width sizes the editable matrix
		/// and the lines expected from a file.
		/// </summary>
		private double[][] datos;
		private ChangedEventHandler h=null;
		/// <summary>
		/// Stays -1 until a matrix is accepted, then becomes 1.
		/// </summary>
		private int estado;
		private Matriz matriz;
		private MatrizIG matrizIG;
		private string proceso;
		string[] renglones;
		string[] columnas;

		public delegate void ChangedEventHandler(object sender, EventArgs e);
		/// <summary>
		/// Add and remove swap the handler list with Interlocked.CompareExchange. They retry if
		/// another thread replaced it between the read and the swap, so no subscription is lost.
		/// </summary>
		public event ChangedEventHandler Changed 
		{
			add
			{
				ChangedEventHandler aux;
				ChangedEventHandler backUp=this.h;
				do
				{
					aux = backUp;
					ChangedEventHandler nuevoBackUp = (ChangedEventHandler) Delegate.Combine(aux,value);
					backUp=System.Threading.Interlocked.CompareExchange(ref this.h, nuevoBackUp, aux);
				} while (((object) backUp)!=(object) aux);
			}

			remove
			{
				ChangedEventHandler aux;
				ChangedEventHandler backUp=this.h;
				do
				{
					aux = backUp;
					ChangedEventHandler nuevoBackUp = (ChangedEventHandler) Delegate.Remove(aux,value);
					backUp=System.Threading.Interlocked.CompareExchange(ref this.h,nuevoBackUp,aux);
				} while (((object) backUp)!=(object) aux);
			}
		}
		
		public MahalanobisIG(int otroOpcion, double [][] _datos_, string [] _renglones_,string[] _columnas_)
		{
			InitializeComponent();

			cbxTipoMatriz.SelectedIndex=0;
			columnas = _columnas_;
			datos=_datos_;
			estado=-1;
			matriz=null;
			
			if(otroOpcion == 3)
			{
				this.cbxTipoMatriz.Items.AddRange(new Object[] { "Desde archivo" });
			}
			matrizIG=new MatrizIG();
			// Any change the editor reports is taken as the accepted matrix, and this form closes.
			matrizIG.Changed += new MatrizIG.ChangedEventHandler(matrizIG_Changed);
			proceso = null;

			renglones = _renglones_;

		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.cbxTipoMatriz = new System.Windows.Forms.ComboBox();
			this.btnAceptar = new System.Windows.Forms.Button();
			this.btnCancelar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Matriz:";
			// 
			// cbxTipoMatriz
			// 
			this.cbxTipoMatriz.Items.AddRange(new object[] {
															   "Covarianza",
															   "Editar",
															   "Desde archivo"});
			this.cbxTipoMatriz.Location = new System.Drawing.Point(16, 40);
			this.cbxTipoMatriz.Name = "cbxTipoMatriz";
			this.cbxTipoMatriz.Size = new System.Drawing.Size(216, 21);
			this.cbxTipoMatriz.TabIndex = 1;
			this.cbxTipoMatriz.SelectedIndexChanged += new System.EventHandler(this.cbxTipoMatriz_SelectedIndexChanged);
			// 
			// btnAceptar
			// 
			this.btnAceptar.Location = new System.Drawing.Point(80, 80);
			this.btnAceptar.Name = "btnAceptar";
			this.btnAceptar.TabIndex = 2;
			this.btnAceptar.Text = "Aceptar";
			this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
			// 
			// btnCancelar
			// 
			this.btnCancelar.Location = new System.Drawing.Point(160, 80);
			this.btnCancelar.Name = "btnCancelar";
			this.btnCancelar.TabIndex = 3;
			this.btnCancelar.Text = "Cancelar";
			this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
			// 
			// MahalanobisIG
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(248, 118);
			this.Controls.Add(this.btnCancelar);
			this.Controls.Add(this.btnAceptar);
			this.Controls.Add(this.cbxTipoMatriz);
			this.Controls.Add(this.label1);
			this.Name = "MahalanobisIG";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Métrica Mahalanobis";
			this.Closed += new System.EventHandler(this.MahalanobisIG_Closed);
			this.ResumeLayout(false);

		}
		#endregion
		
		// Accessors
		public double[][] Datos { get { return(datos); } set { datos=value; } }
		public int Estado { get { return(estado); } set { estado=value; } }
		public Matriz Matriz { get { return(matriz); } }
		public string Proceso { get { return(proceso); } }
		
		// Methods
		private void btnAceptar_Click(object sender, System.EventArgs e)
		{
			Covarianza covarianza;

			switch((string) cbxTipoMatriz.SelectedItem)
			{
				// The covariance is taken around the column means of the data and shown in the
				// editor before it is accepted.
				case "Covarianza":
					covarianza=Covarianza.Instancia;
					matriz=covarianza.Calcula(datos, CentroideDatos());
					matrizIG.InicializaTabla(renglones, columnas, matriz);
					matrizIG.ShowDialog();
					estado=1;
					this.Close();
					break;

				case "Editar":
					// Opens a square table with one row and one column per data column, each cell
					// starting at -0. Only a Changed event from the editor then sets the matrix
					// and closes this form.
					matrizIG.InicializaTabla(datos[0].Length, datos[0].Length, typeof (Double), -0d);
					matrizIG.ShowDialog();
					break;
					
				case "Desde archivo":
					if(LeeMatriz())
					{
						estado=1;
						this.Close();
					}
					break;
			}
		}

		private void btnCancelar_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cbxTipoMatriz_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnAceptar.Enabled= cbxTipoMatriz.SelectedIndex <0 ? false : true;
		}
		
		private void MahalanobisIG_Closed(object sender, System.EventArgs e)
		{
			OnChanged(EventArgs.Empty);
		}

		private void matrizIG_Changed(object sender, System.EventArgs e)
		{
			matriz=matrizIG.Matriz();
			estado=1;
			this.Close();
		}

		protected virtual void OnChanged(EventArgs e) 
		{
			if(h!=null)
				h(this,e);
		}

		/// <summary>
		/// Parses each piece with double.Parse under the current culture. One bad piece makes the
		/// whole result null, so "1.5,x" gives null while "1.5,2" gives {1.5, 2}.
		/// </summary>
		private double[] CadenaAFlotantesLargos(string _cadena_, char _separador_)
		{
			double[] arreglo;
			int longitud;
			string[] flotantes;
			
			flotantes=_cadena_.Split(_separador_);
			longitud=flotantes.Length;
			arreglo=new double[longitud];
			
			for(int i=0; i<longitud; i++)
				try
				{
					arreglo[i]=double.Parse(flotantes[i]);
				}
				catch (FormatException)
				{
					return null;
				}
			return(arreglo);
		}
		
		/// <summary>
		/// Joins the values with no separator after the last one, so {1, 2.5} gives "1,2.5". The
		/// array needs at least one element, because the last one is read outside the loop.
		/// </summary>
		private string FlotantesLargosACadena(double[] _arreglo_, char _separador_)
		{
			int longitud;
			string cadena="";
			longitud=_arreglo_.Length;

			for(int i=0; i<longitud-1; i++)
				cadena+=_arreglo_[i].ToString()+_separador_;
			cadena+=_arreglo_[longitud-1].ToString();

			return(cadena);
		}

		/// <summary>
		/// Each line must hold exactly one comma-separated value per data column. Any bad line
		/// shows a message and returns false. If the file dialog is cancelled, the method returns
		/// false and matriz is left unchanged.
		/// </summary>
		private bool LeeMatriz()
		{
			// This local list shadows the field of the same name and collects one parsed row per
			// line.
			ArrayList renglones=new ArrayList();
			bool banderaFin=false;
			double[] vectorFilas;
			int dimension, datoscolumnas, longitud;
			
			datoscolumnas=datos[0].Length;
			longitud=datos.Length;
			openFileDialog1.Title="Archivo TXT";
			openFileDialog1.Filter="Documento de texto (*.txt) | *.txt";
			string[] filas=null;

			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				System.IO.TextReader flujo=new System.IO.StreamReader(openFileDialog1.FileName);

				do
				{
					try
					{
						// At end of file ReadLine returns null and Split throws, and the outer
						// catch turns that into the end of the loop. Any other exception here also
						// ends reading, keeping the rows read so far.
						filas=flujo.ReadLine().Split(new char[]{','});
						// Only the width of each line is compared. A blank line splits into one
						// empty piece, so with two or more data columns it stops the read with the
						// size message.
						if(filas.Length==datoscolumnas)
						{
							vectorFilas=new double[datoscolumnas];
							try
							{
								for(int i=0; i<filas.Length; i++)
									vectorFilas[i]=double.Parse(filas[i]);
							}
							catch (FormatException)
							{
								MessageBox.Show("Elemento no válido (renglón "+(renglones.Count+1)+").", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
								flujo.Close();
								return false;
							}
							renglones.Add(vectorFilas);
						}
						else
						{
							MessageBox.Show("Se esperaba una matriz de "+longitud+"x"+datoscolumnas+".", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
							flujo.Close();
							return false;
						}
					}
					catch (Exception)
					{
						banderaFin=true;
					}
				}while (!banderaFin);
				flujo.Close();
				this.matriz=new Matriz((double[][]) renglones.ToArray(typeof(double[])));
				return true;
			}
			return false;
		}
	
		/// <summary>
		/// Column means of the data: rows (1,2) and (3,6) give (2,4).
		/// </summary>
		private double[] CentroideDatos()
		{
			double [] resultado;
			int columnasDatos=datos[0].Length;
			int renglones=datos.Length;
			resultado=new double[columnasDatos];
			for(int j=0; j<renglones; j++)
				for(int i=0; i<columnasDatos; i++) 
					resultado[i]+=datos[j][i];
			for(int i=0; i<columnasDatos; i++)
				resultado[i]/=renglones;

			return resultado;
		}

		public void GuardaEstado(string _nombreArchivo_)
		{
				// FileInfo.Delete does nothing when the file is absent, so the writer always
				// starts a new file.
				System.IO.FileInfo correspondencia=new System.IO.FileInfo(_nombreArchivo_);
				correspondencia.Delete();
				System.Xml.XmlTextWriter archivo=new System.Xml.XmlTextWriter(_nombreArchivo_, null);
				archivo.Formatting=System.Xml.Formatting.Indented;
				int renglones=this.datos.Length;
				
				archivo.WriteStartDocument();

				// The layout is DistanciaMultidimensional, then Mahalanobis. Mahalanobis holds
				// Datos, with one comma-joined Dato per row, and Matriz, with one Renglon of Celda
				// values per row. Matriz must be set before saving.
				archivo.WriteStartElement("DistanciaMultidimensional");

				archivo.WriteStartElement("Mahalanobis");

				archivo.WriteStartElement("Datos");
				for(int i=0; i<renglones; i++)
					archivo.WriteElementString("Dato", this.FlotantesLargosACadena(datos[i], ','));
				archivo.WriteEndElement();

				
				archivo.WriteStartElement("Matriz");
				for(int i=0; i<this.matriz.Renglones; i++)
				{
					archivo.WriteStartElement("Renglon");
					for(int j=0; j<this.matriz.Columnas; j++)
						archivo.WriteElementString("Celda", this.matriz[i,j].ToString());
					archivo.WriteEndElement();
				}
				archivo.WriteEndElement();

				archivo.WriteEndElement();

				archivo.WriteEndElement();

				archivo.WriteEndDocument();
				archivo.Flush();
				archivo.Close();
		}

		/// <summary>
		/// Rebuilds datos and matriz from a file written by GuardaEstado. It tracks open elements
		/// on a stack and uses the last text node seen when each element closes.
		/// </summary>
		public void RecuperaEstado(string _nombreArchivo1_, string _nombreArchivo2_)
		{
			// Arreglos dinámicos para vectores (filas o columnas) de la matriz.
			ArrayList columnas, renglones;
			// Pila para emular el análisis descendente del XML.
			Stack padres;

			columnas=new ArrayList(); renglones=new ArrayList();  padres=new Stack();

			string cadenaLeida, nombreElemento="";
			
			// Comenzar con la lectura del XML.
			try
			{						
				System.Xml.XmlTextReader objArchivo=new System.Xml.XmlTextReader(_nombreArchivo1_);
				// With no resolver, the reader fetches no external resources named in the file.
				objArchivo.XmlResolver=null;
			
				while(objArchivo.Read())
				{
					switch(objArchivo.NodeType)
					{
						case System.Xml.XmlNodeType.Element:
							padres.Push(objArchivo.Name);
							break;

						case System.Xml.XmlNodeType.EndElement:
							
							// Error
							if(padres.Count==0)
								return;

							cadenaLeida=(string) padres.Pop();
						
							if(cadenaLeida.Equals("Datos"))
							{
								this.datos=(double[][]) columnas.ToArray(typeof(double[]));
								// The same list first collects Dato rows and then Celda values.
								// This works because Datos closes and clears it before Matriz
								// opens.
								columnas.Clear();		
							} 
							else 	if(cadenaLeida.Equals("Dato"))
									columnas.Add(CadenaAFlotantesLargos(nombreElemento, ','));
							else 	if(cadenaLeida.Equals("Matriz"))
									{
										this.matriz=new Matriz((double[][]) renglones.ToArray(typeof(double[])));
										renglones.Clear();		
									} 
							else 	if(cadenaLeida.Equals("Renglon"))
									{
										// The Celda values collected since the last Renglon become
										// one double row.
										renglones.Add(columnas.ToArray(typeof(double)));
										columnas.Clear();
									} 
							else 	if(cadenaLeida.Equals("Celda"))
									columnas.Add(double.Parse(nombreElemento));

							break;

						// Reconocimiento del siguiente nodo es un texto.
						case System.Xml.XmlNodeType.Text:
							nombreElemento=objArchivo.Value;
							break;

						// Reconocimiento del siguiente nodo es un atributo.
						case System.Xml.XmlNodeType.Attribute:
							break;

					}
				}
				objArchivo.Close();
			}
			catch(System.Xml.XmlException e)
			{
				// A parse error shows a message, and any fields already rebuilt keep their new
				// values.
				MessageBox.Show("Error parseando archivo XML.\nMensaje: "+e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
