using System;
using System.Collections;

using MineriaDatos.Matrices;
using MineriaDatos.AlgoritmosEntrenamiento.EvaluadoresSOM;

namespace MineriaDatos.AlgoritmosEntrenamiento
{
    /// <summary>
	/// Clase base de los algoritmos de entrenamiento de una red SOM.
	/// </summary>
	public abstract class ASOM
	{
		#region Varibles miembro

		protected RedSOM			            redSOM;
		/// <summary>
		/// One list of labels per neuron, indexed like the grid [row, column]; filled after
		/// training.
		/// </summary>
		protected ArrayList[,]		            redEtiquetas;
		protected double[]			            erroresCuantizacion;

		/// <summary>
		/// BMU index of each pattern from the last pass, as a flat neuron index row * Columnas +
		/// column.
		/// </summary>
		protected int[]				            etiquetasAux;
		protected ErrorCuantizacion	            cuantizacion;

		/// <summary>
		/// Not assigned in the shown code.
		/// </summary>
		protected int				            iteracion;
		protected string			            proceso;

        #region Eventos Disparados

        public delegate void ChangedEventHandler( System.Object sender, System.EventArgs e );
		private ChangedEventHandler changedEventHandler = null;
		public event ASOM.ChangedEventHandler Changed { add { changedEventHandler = ( ASOM.ChangedEventHandler ) System.Delegate.Combine( changedEventHandler, value ); }
														remove { changedEventHandler = ( ASOM.ChangedEventHandler )System.Delegate.Remove( changedEventHandler, value ); } }

		protected virtual void OnChanged( System.EventArgs e ) 
		{
			if (changedEventHandler != null)
				changedEventHandler( this, e );
		}

        #endregion

        #endregion 
	  
        #region Propiedades

		public double[] ErroresCuantizacion
		{
			get
			{
				return erroresCuantizacion; 
			}
		}

		public string Proceso
		{
			get
			{
				return proceso;
			}
		}

		public ArrayList[,] RedEtiquetas
		{
			get
			{
				return redEtiquetas;
			}
			set
			{
				redEtiquetas = value;
			}
		}

		public RedSOM RedSOM
		{
			get
			{
				return redSOM;
			}
		}

        #endregion
		  
        #region Métodos Públicos

		/// <summary>
		/// Asigna arreglo de encabezados de la red.
		/// </summary>
		/// <param name="_etiquetas_">Etiquetas que contendrá la red</param>
		protected void AsignaRedEtiquetas(string[] _etiquetas_)
		{
			int c, r;

			// Every cell gets a fresh list first, so neurons with no pattern keep an empty list
			// instead of null.
			for (int i = 0; i < redSOM.Renglones; ++i)
				for (int j = 0; j < redSOM.Columnas; ++j)
					redEtiquetas[i, j] = new ArrayList();

			for (int i = 0; i < etiquetasAux.Length; ++i)
			{
				// Flat index back to grid coordinates, e.g. with 5 columns index 12 gives row 2,
				// column 2.
				r = etiquetasAux[i] / redSOM.Columnas;
				c = etiquetasAux[i] % redSOM.Columnas;
				redEtiquetas[r,c].Add(_etiquetas_[i]);
			}
		}
		/// <summary>
		/// Asigna el arreglo de vectores de referencia
		/// </summary>
		/// <param name="_vectoresReferencia_">Instancia del arreglo de vectores</param>
		public void AsignaVectoresReferencia(double[,][] _vectoresReferencia_)
		{
			redSOM.ActualizaVectoresReferencia(_vectoresReferencia_);
		}
		
		/// <summary>
		/// Devuelve la matriz de cardinalidades de cada conjunto de voronioi
		/// de cada neurona.
		/// </summary>
		/// <returns>Matriz de enteros</returns>
		public int[,] CardinalidadesConjuntoVoronio()
		{
			return redSOM.CardinalidadesConjuntosVoronoi();
		}

		/// <summary>
		/// Devuelve los conjuntos de Voronoi de la red para los índices dados.
		/// </summary>
		public int[] ConjuntosVoronoi(int[] _indices_)
		{
			return redSOM.ConjuntosVoronoi(_indices_);
		}
		/// <summary>
		/// Devuelve una tabla de hashing con las coordenads de las neuronas
		/// mas cercanas a cada uno de las maes.
		/// </summary>
		/// <param name="_indices_">Índices de los objetos más cercanos a cada neurona.</param>
		/// <returns>Tabla de hashing de coordenadas.</returns>
		public Hashtable CoordenadasNeuronas(int[] _indices_)
		{
			return redSOM.CoordenadasNeuronas(_indices_);
		}
		/// <summary>
		/// Calcula el error de cuantización local de cada neurona
		/// </summary>
		/// <returns>Matriz de doubles que contiene los errores de cuantización local.</returns>
		public double[,] ErrorCuantizacion()
		{
			return redSOM.ErrorCuantizacion();
		}
		/// <summary>
		/// Devuelve un ArrayList con matrices estadísticas
		/// que describen a la red neuronal.
		/// </summary>
		/// <returns>ArrayList con estadísticas</returns>
		public ArrayList Estadisticas()
		{

			ArrayList _estadisticas_;
			// The component statistics list is extended in place, so the last two entries are
			// always the quantization error and Voronoi cardinality statistics.
			_estadisticas_ = redSOM.EstadisticaComponentes();
			_estadisticas_.Add(redSOM.EstadisticaErrorCuantizacion());
			_estadisticas_.Add(redSOM.EstadisticaCardinalidadesConjuntosVoronoi());
			return _estadisticas_;
		}
		/// <summary>
		/// Devuelve el arreglo de vectores de referencia correspondiente a
		/// cada neurona.
		/// </summary>
		/// <returns>Arreglo de vectores de referencia.</returns>
		public double[,][] VectoresReferencia()
		{
			return redSOM.VectoresReferencia();
		}
		/// <summary>
		/// Devuelve el arreglo (de vectores de referencia) correspondiente a
		/// cada neurona.
		/// </summary>
		/// <param name="_indices_">Arreglo de indices de la neuronas
		/// de que se van a extraer sus vectores de referencia.</param>
		/// <returns>Arreglo de arreglos con los vectores de referencia correspondientes
		/// a cada neurona.</returns>
		public double[][] VectoresReferencia(int[] _indices_)
		{
			return redSOM.VectoresReferencia(_indices_);
		}

        #endregion

        #region Métodos Abstractos

        public abstract void AsignaParametros(
			int _renglones_,
			int _columnas_,
			int _tipoMalla_,
			int _metricaDistancia_,
			int _funcionVecindad_,
			int _iteraciones_
		);
		public abstract void AsignaParametros(
			int _renglones_,
			int _columnas_,
			int _tipoMalla_,
			int _metricaDistancia_,
			Matriz _m_,
			int _funcionVecindad_,
			int _iteraciones_
		);
		/// <summary>
		/// Implementations must leave etiquetasAux, erroresCuantizacion and redEtiquetas filled so
		/// the label and error properties are valid afterwards.
		/// </summary>
		public abstract void Entrena(
			int _tipoInicioRed_,
			double[][] _datos_,
			string[] _etiquetas_
		);
		public abstract void Entrena(
			double[,][] _inicioRed_,
			double[][] _datos_,
			string[] _etiquetas_
		);
		public abstract void Entrena(
			double[][] _datos_,
			string[] _etiquetas_
		);

        #endregion
	}
}
