using System;
using MineriaDatos.Matrices;
using MineriaDatos.AlgoritmosEntrenamiento.EvaluadoresSOM;
using System.Collections;

namespace MineriaDatos.AlgoritmosEntrenamiento
{
    /// <summary>
    /// Fixed-size SOM trainer: each item updates the map immediately after its best-matching unit
    /// is found.
    /// </summary>
    public class ASOMBasico : ASOM
    {

        /// <summary>
        /// Leaves every field null; AsignaParametros must be called before training.
        /// </summary>
        public ASOMBasico()
        {
            redSOM = null;
            redEtiquetas = null;
            etiquetasAux = null;
            erroresCuantizacion = null;
            cuantizacion = null;
            proceso = null;
        }
        /// <summary>
        /// Constructor que implementa un un área hexagonal de un tamaño determinado.
        /// </summary>
        /// <param name="_renglones_">Renglones de la red SOM.</param>
        /// <param name="_columnas_">Columnas de la red SOM.</param>
        /// <param name="_tipoMalla_">Tipo de malla π (Pi hexagonal) o θ (Theta cuadrada).</param>
        /// <param name="_metricaDistancia_">Métrica de distancia multidimensional.</param>
        /// <param name="_funcionVecindad_">Especifica la función vecindad (Constante o Gaussiana).</param>
        /// <param name="_iteraciones_">Número de iteraciones en que se entreanrá la red neuronal.</param>
        public ASOMBasico(int _renglones_, int _columnas_, int _tipoMalla_, int _metricaDistancia_, int _funcionVecindad_, int _iteraciones_)
        {
            redSOM = new RedSOM(_renglones_, _columnas_, _tipoMalla_, _metricaDistancia_, _funcionVecindad_, _iteraciones_);
            redEtiquetas = new ArrayList[_renglones_, _columnas_];
            etiquetasAux = null;
            erroresCuantizacion = new double[_iteraciones_];
            // The evaluator is a shared instance, so assigning its metric here also changes it for
            // every other trainer using it.
            cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
            proceso = null;
        }

        /// <summary>
        /// Constructor que implementa un un área hexagonal de un tamaño determinado.
        /// </summary>
        /// <param name="_renglones_">Renglones de la red SOM.</param>
        /// <param name="_columnas_">Columnas de la red SOM.</param>
        /// <param name="_tipoMalla_">Tipo de malla π (Pi hexagonal) o θ (Theta cuadrada).</param>
        /// <param name="_metricaDistancia_">Métrica de distancia multidimensional.</param>
        /// <param name="_m_">Matriz de covarianzas para calcular métreca Mahalanobis, este valor puede ser nulo.</param>
        /// <param name="_funcionVecindad_">Especifica la función vecindad (Constante o Gaussiana).</param>
        /// <param name="_iteraciones_">Número de iteraciones en que se entreanrá la red neuronal.</param>
        public ASOMBasico(int _renglones_, int _columnas_, int _tipoMalla_, int _metricaDistancia_,
                          Matriz _m_, int _funcionVecindad_, int _iteraciones_)
        {
            redSOM = new RedSOM(_renglones_, _columnas_, _tipoMalla_, _metricaDistancia_, _m_, _funcionVecindad_, _iteraciones_);
            redEtiquetas = new ArrayList[_renglones_, _columnas_];
            etiquetasAux = null;
            erroresCuantizacion = new double[_iteraciones_];
            cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
            proceso = null;
        }
        /// <summary>
        /// Asigna parámetros a la red SOM básica.
        /// </summary>
        /// <param name="_renglones_">Renglones de la red SOM.</param>
        /// <param name="_columnas_">Columnas de la red SOM.</param>
        /// <param name="_tipoMalla_">Tipo de malla π (Pi hexagonal) o θ (Theta cuadrada).</param>
        /// <param name="_metricaDistancia_">Métrica de distancia multidimensional.</param>
        /// <param name="_funcionVecindad_">Especifica la función vecindad (Constante o Gaussiana).</param>
        /// <param name="_iteraciones_">Número de iteraciones en que se entreanrá la red neuronal.</param>
        public override void AsignaParametros(int _renglones_, int _columnas_, int _tipoMalla_, int _metricaDistancia_,
                                              int _funcionVecindad_, int _iteraciones_)
        {
            redSOM = new RedSOM(_renglones_, _columnas_, _tipoMalla_, _metricaDistancia_, _funcionVecindad_, _iteraciones_);
            redEtiquetas = new ArrayList[_renglones_, _columnas_];
            etiquetasAux = null;
            erroresCuantizacion = new double[_iteraciones_];
            cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
        }

        /// <summary>
        /// Asigna parámetros a la red SOM básica.
        /// </summary>
        /// <param name="_renglones_">Renglones de la red SOM.</param>
        /// <param name="_columnas_">Columnas de la red SOM.</param>
        /// <param name="_tipoMalla_">Tipo de malla π (Pi hexagonal) o θ (Theta cuadrada).</param>
        /// <param name="_metricaDistancia_">Métrica de distancia multidimensional.</param>
        /// <param name="_m_">Matriz de covarianzas para calcular métreca Mahalanobis, este valor puede ser nulo.</param>
        /// <param name="_funcionVecindad_">Especifica la función vecindad (Constante o Gaussiana).</param>
        /// <param name="_iteraciones_">Número de iteraciones en que se entreanrá la red neuronal.</param>
        public override void AsignaParametros(int _renglones_, int _columnas_, int _tipoMalla_, int _metricaDistancia_, 
                                              Matriz _m_, int _funcionVecindad_, int _iteraciones_)
        {
            redSOM = new RedSOM(_renglones_, _columnas_, _tipoMalla_, _metricaDistancia_, _m_, _funcionVecindad_, _iteraciones_);
            redEtiquetas = new ArrayList[_renglones_,_columnas_];
            etiquetasAux = null;
            erroresCuantizacion = new double[_iteraciones_];
            cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
        }

        /// <summary>
        /// Initializes the map from the data's dimension, then runs redSOM.Iteraciones passes over
        /// all items.
        /// </summary>
        public override void Entrena(int _tipoInicioRed_, double[][] _datos_, string[] _etiquetas_)
        {            
            double suma;            
            double[,] matrizE;            
            int bmu;
            // _etiquetas_ must have at least as many entries as _datos_, since etiquetasAux is
            // indexed by item.
            int noElementos = _datos_.Length;            
           
            etiquetasAux = new int[_etiquetas_.Length];
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
            // Requires at least one item; the dimension is read from _datos_[0].
            redSOM.InicializaRed(_tipoInicioRed_, _datos_[0].Length); //no hay error cuantización al inicio
            for (int iteracion = 0; iteracion < redSOM.Iteraciones; iteracion++)
            {
                proceso = "Iteración " + (iteracion+1) + " ...";
                // Progress is raised once per pass and once per item, so subscribers run
                // noElementos + 1 times per pass.
                OnChanged(EventArgs.Empty);
                //En cada iteración se reinician los conjuntos, ya que se calculan nuevamente sobre los vectores de referencia actuales
                //y se crean reconformaciones de conjuntos.
                redSOM.ReiniciaConjuntosVoronoi();
                for (int j = 0; j < noElementos; j++)
                {
                    proceso = "Iteración " + (iteracion+1) + " (" + (j + 1) + ")";
                    OnChanged(EventArgs.Empty);
                    bmu=redSOM.DeterminaBMU(_datos_[j]);                    
                    // The map changes after every item, so later items in the same pass see
                    // updated weights and item order affects the result.
                    redSOM.ActualizaVectoresReferencia(bmu, iteracion);
                    // Keeps the last pass's BMU per item; AsignaRedEtiquetas uses these after the
                    // loop.
                    etiquetasAux[j] = bmu;
                    redSOM.AgregaConjuntoVoronoi(bmu, j, _datos_[j]);
                }
                
                // Error is measured after the whole pass, against the map as it stands at the end
                // of it.
                cuantizacion.Calcula(redSOM.Red, _datos_, out matrizE, out suma);
                redSOM.AgregaErroresCuantizacion(matrizE);
                // One total per pass; the array was sized to the iteration count when parameters
                // were assigned.
                erroresCuantizacion[iteracion] = suma;
            }
            AsignaRedEtiquetas(_etiquetas_);
        }

        /// <summary>
        /// Same as the overload above but starts from the given reference vectors instead of
        /// building them.
        /// </summary>
        public override void Entrena(double[,][] _inicioRed_, double[][] _datos_, string[] _etiquetas_)
        {            
            double suma;            
            double[,] matrizE;            
            int bmu;
            int noElementos = _datos_.Length;
            
            etiquetasAux = new int[_etiquetas_.Length];
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
            redSOM.InicializaRed(_inicioRed_); //no hay error cuantización al inicio
            for (int iteracion = 0; iteracion < redSOM.Iteraciones; iteracion++)
            {
                proceso = "Iteración " + (iteracion+1) + " ...";
                OnChanged(EventArgs.Empty);
                //En cada iteración se reinician los conjuntos, ya que se calculan nuevamente sobre los vectores de referencia actuales
                //y se crean reconformaciones de conjuntos.
                redSOM.ReiniciaConjuntosVoronoi();
                for (int j = 0; j < noElementos; j++)
                {
                    proceso = "Iteración " + (iteracion+1) + " (" + (j + 1) + ")";
                    OnChanged(EventArgs.Empty);
                    bmu = redSOM.DeterminaBMU(_datos_[j]);
                    redSOM.ActualizaVectoresReferencia(bmu, iteracion);
                    etiquetasAux[j] = bmu;
                    redSOM.AgregaConjuntoVoronoi(bmu, j,_datos_[j]);
                }
                cuantizacion.Calcula(redSOM.Red, _datos_, out matrizE, out suma);
                redSOM.AgregaErroresCuantizacion(matrizE);
                erroresCuantizacion[iteracion] = suma;                
            }
            AsignaRedEtiquetas(_etiquetas_);
        }

        /// <summary>
        /// Does not initialize the map; it continues from whatever state redSOM already holds.
        /// </summary>
        public override void Entrena(double[][] _datos_, string[] _etiquetas_)
        {            
            double suma;            
            double[,] matrizE;            
            int bmu;
            int noElementos = _datos_.Length; 

            etiquetasAux = new int[_etiquetas_.Length];
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
            for (int iteracion = 0; iteracion < redSOM.Iteraciones; iteracion++)
            {
                proceso = "Iteración " + (iteracion+1) + " ...";
                OnChanged(EventArgs.Empty);
                //En cada iteración se reinician los conjuntos, ya que se calculan nuevamente sobre los vectores de referencia actuales
                //y se crean reconformaciones de conjuntos.
                redSOM.ReiniciaConjuntosVoronoi();
                for (int j = 0; j < noElementos; j++)
                {
                    proceso = "Iteración " + (iteracion+1) + " (" + (j + 1) + ")";
                    OnChanged(EventArgs.Empty);
                    bmu = redSOM.DeterminaBMU(_datos_[j]);
                    redSOM.ActualizaVectoresReferencia(bmu, iteracion);
                    etiquetasAux[j] = bmu;
                    redSOM.AgregaConjuntoVoronoi(bmu, j,_datos_[j]);
                }
                cuantizacion.Calcula(redSOM.Red, _datos_, out matrizE, out suma);
                redSOM.AgregaErroresCuantizacion(matrizE);
                erroresCuantizacion[iteracion] = suma;                
            }
            AsignaRedEtiquetas(_etiquetas_);
        }
    }
}
