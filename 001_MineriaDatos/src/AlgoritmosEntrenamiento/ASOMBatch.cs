/*
 * Trains a self-organizing map in batch mode. In each iteration the Voronoi sets are emptied,
 * every pattern is assigned to its best-matching neuron, the set centroids are computed, and the
 * reference vectors are updated. The average quantization error of that iteration is then stored.
 * The constructors and AsignaParametros build the RedSOM, size the label grid to rows by columns
 * and the error array to the iteration count, and bind the ErrorCuantizacion.Instancia evaluator
 * to the network's distance. Progress text is exposed through Proceso and announced with the
 * Changed event.
 */
using System;
using System.Collections;
using MineriaDatos.Matrices;
using MineriaDatos.AlgoritmosEntrenamiento.EvaluadoresSOM;

namespace MineriaDatos.AlgoritmosEntrenamiento
{
	/// <summary>
	/// ASOMBatch
	/// </summary>
	public class ASOMBatch : ASOM
	{
		#region Constructores
        
        /// <summary>
        /// Leaves every field null, so AsignaParametros must run before Entrena or any inherited
        /// query that touches redSOM.
        /// </summary>
        public ASOMBatch()
		{
			this.redSOM					= null;
			redEtiquetas				= null;
			etiquetasAux				= null;
			erroresCuantizacion			= null;
			cuantizacion				= null;
			proceso						= null;
		}

		public ASOMBatch(
			int _renglones_,
			int _columnas_,
			int _tipoMalla_,
			int _metricaDistancia_,
			int _funcionVecindad_,
			int _iteraciones_
		)
		{
			this.redSOM = new RedSOM(
				_renglones_,
				_columnas_,
				_tipoMalla_,
				_metricaDistancia_,
				_funcionVecindad_,
				_iteraciones_
			);
			this.redEtiquetas = new ArrayList[_renglones_, _columnas_];
			etiquetasAux = null;
			// Holds one average error per iteration, written at the loop counter's index in
			// Entrena.
			erroresCuantizacion = new double[_iteraciones_];
			cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
			// The evaluator gets the network's distance object, so errors are measured with the
			// metric used for the BMU search.
			cuantizacion.DistanciaMD = redSOM.DistanciaMD;
			proceso = null;
		}

		public ASOMBatch(
			int _renglones_,
			int _columnas_,
			int _tipoMalla_,
			int _metricaDistancia_,
			Matriz _m_,
			int _funcionVecindad_,
			int _iteraciones_
		)
		{
			redSOM = new RedSOM(
				_renglones_,
				_columnas_,
				_tipoMalla_,
				_metricaDistancia_,
				_m_,
				_funcionVecindad_,
				_iteraciones_
			);
			this.redEtiquetas = new ArrayList[_renglones_, _columnas_];
			etiquetasAux = null;
			erroresCuantizacion = new double[_iteraciones_];
			cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
			cuantizacion.DistanciaMD = redSOM.DistanciaMD;
			proceso = null;
		}
        
        #endregion

        #region Metodos Publicos

		/// <summary>
		/// Replaces the whole network, so reference vectors, errors and label grid from any earlier
		/// training are discarded.
		/// </summary>
		public override void AsignaParametros(
			int _renglones_,
			int _columnas_,
			int _tipoMalla_,
			int _metricaDistancia_,
			int _funcionVecindad_,
			int _iteraciones_
		)
		{
			redSOM = new RedSOM(
				_renglones_,
				_columnas_,
				_tipoMalla_,
				_metricaDistancia_,
				_funcionVecindad_,
				_iteraciones_
			);
			redEtiquetas = new ArrayList[_renglones_, _columnas_];
			etiquetasAux = null;
			erroresCuantizacion = new double[_iteraciones_];
			cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
			cuantizacion.DistanciaMD = redSOM.DistanciaMD;
		}
		public override void AsignaParametros(
			int _renglones_,
			int _columnas_,
			int _tipoMalla_,
			int _metricaDistancia_,
			Matriz _m_,
			int _funcionVecindad_,
			int _iteraciones_
		)
		{
			redSOM = new RedSOM(
				_renglones_,
				_columnas_,
				_tipoMalla_,
				_metricaDistancia_,
				_m_,
				_funcionVecindad_,
				_iteraciones_
			);
			redEtiquetas = new ArrayList[_renglones_, _columnas_];
			etiquetasAux = null;
			erroresCuantizacion = new double[_iteraciones_];
			cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
			cuantizacion.DistanciaMD = redSOM.DistanciaMD;
		}
		public override void Entrena(
			int _tipoInicioRed_,
			double[][] _datos_,
			string[] _etiquetas_
		)
		{
			double		errorPromedio;
			double[,]	errorIndividual;
			int			bmu;

			int nPatrones = _datos_.Length;

			// Indexed by pattern in the loop below, so _etiquetas_ needs at least as many entries
			// as _datos_ or an IndexOutOfRangeException is thrown.
			etiquetasAux = new int[_etiquetas_.Length];

			// Vector dimension comes from the first pattern, so an empty _datos_ throws here.
			redSOM.InicializaRed(_tipoInicioRed_, _datos_[0].Length);
			// Rebinds after initialization so the evaluator uses the distance of the network as it
			// now stands.
			cuantizacion.DistanciaMD = redSOM.DistanciaMD;

			for (int i = 0; i < redSOM.Iteraciones; ++i)
			{
				proceso = "Iteración " + (i + 1) + " ...";
				// Two notifications per iteration plus one per pattern, e.g. 3 iterations of 100
				// patterns raise 303 Changed events.
				OnChanged( EventArgs.Empty );

				// Emptied first so each set holds only this iteration's assignments before
				// centroids are taken.
				redSOM.ReiniciaConjuntosVoronoi();

				for (int j = 0; j < nPatrones; ++j)
				{
					this.proceso = "Iteración " + (i + 1) + " (" + (j + 1) + ")";
					OnChanged( EventArgs.Empty );

					bmu = redSOM.DeterminaBMU(_datos_[j]);
					// Overwritten every iteration, so after the loop it holds the final BMUs;
					// AsignaRedEtiquetas maps each to row bmu/columns and column bmu%columns, e.g.
					// 5 columns and bmu 12 give cell [2,2].
					etiquetasAux[j] = bmu;
					redSOM.AgregaConjuntoVoronoi(bmu, j, _datos_[j]);
				}

				// Centroids must exist before ActualizaVectoresReferencia, which receives the
				// iteration index.
				redSOM.CalculaCentroidesDeConjuntosVoronoi(_datos_);
				redSOM.ActualizaVectoresReferencia(i);

				// Measured after the update, so erroresCuantizacion[i] describes the network
				// produced by iteration i.
				cuantizacion.Calcula(redSOM.Red, _datos_, out errorIndividual, out errorPromedio);
				redSOM.AgregaErroresCuantizacion(errorIndividual);
				erroresCuantizacion[i] = errorPromedio;
			}

			AsignaRedEtiquetas(_etiquetas_);
		}
		public override void Entrena(
			double[,][] _inicioRed_,
			double[][] _datos_,
			string[] _etiquetas_
		)
		{
			double		errorPromedio;
			double[,]	errorIndividual;
			int			bmu;

			int nPatrones = _datos_.Length;

			etiquetasAux = new int[_etiquetas_.Length];

			// Starts from caller-supplied reference vectors instead of an initialization type.
			redSOM.InicializaRed(_inicioRed_);
			cuantizacion.DistanciaMD = redSOM.DistanciaMD;

			for (int i = 0; i < redSOM.Iteraciones; ++i)
			{
				proceso = "Iteración " + (i + 1) + " ...";
				OnChanged( EventArgs.Empty );

				redSOM.ReiniciaConjuntosVoronoi();

				for (int j = 0; j < nPatrones; ++j)
				{
					this.proceso = "Iteración " + (i + 1) + " (" + (j + 1) + ")";
					OnChanged( EventArgs.Empty );

					bmu = redSOM.DeterminaBMU(_datos_[j]);
					etiquetasAux[j] = bmu;
					redSOM.AgregaConjuntoVoronoi(bmu, j, _datos_[j]);
				}

				redSOM.CalculaCentroidesDeConjuntosVoronoi(_datos_);
				redSOM.ActualizaVectoresReferencia(i);

				cuantizacion.Calcula(redSOM.Red, _datos_, out errorIndividual, out errorPromedio);
				redSOM.AgregaErroresCuantizacion(errorIndividual);
				erroresCuantizacion[i] = errorPromedio;
			}

			AsignaRedEtiquetas(_etiquetas_);
		}
		public override void Entrena(
			double[][] _datos_,
			string[] _etiquetas_
		)
		{
			double		errorPromedio;
			double[,]	errorIndividual;
			int			bmu;

			int nPatrones = _datos_.Length;

			etiquetasAux = new int[_etiquetas_.Length];
			// No initialization here: training continues from the current reference vectors, such
			// as those set with AsignaVectoresReferencia or left by a previous run.
			cuantizacion.DistanciaMD = redSOM.DistanciaMD;

			for (int i = 0; i < redSOM.Iteraciones; ++i)
			{
				proceso = "Iteración " + (i + 1) + " ...";
				OnChanged( EventArgs.Empty );

				redSOM.ReiniciaConjuntosVoronoi();

				for (int j = 0; j < nPatrones; ++j)
				{
					this.proceso = "Iteración " + (i + 1) + " (" + (j + 1) + ")";
					OnChanged( EventArgs.Empty );

					bmu = redSOM.DeterminaBMU(_datos_[j]);
					etiquetasAux[j] = bmu;
					redSOM.AgregaConjuntoVoronoi(bmu, j, _datos_[j]);
				}

				redSOM.CalculaCentroidesDeConjuntosVoronoi(_datos_);
				redSOM.ActualizaVectoresReferencia(i);

				cuantizacion.Calcula(redSOM.Red, _datos_, out errorIndividual, out errorPromedio);
				redSOM.AgregaErroresCuantizacion(errorIndividual);
				erroresCuantizacion[i] = errorPromedio;
			}

			AsignaRedEtiquetas(_etiquetas_);
		}

        #endregion
	}
}
