using System;
using MineriaDatos.Matrices;
using System.Collections;
using MineriaDatos.AlgoritmosEntrenamiento.EvaluadoresSOM;

namespace MineriaDatos.AlgoritmosEntrenamiento
{
    /// <summary>
    /// Growing SOM: trains in 4 levels, doubling the map between levels, and updates weights in
    /// batch from Voronoi centroids.
    /// </summary>
    public class ASOMGrowing : ASOM
    {
        private int niveles;
        private int iteracionesXnivel;
        private int iteracionesTotales;
        private int p, q;
        private int tipoMalla;
        private int funcionVecindad;

        public ASOMGrowing()
        {
            proceso = null;
        }

        /// <summary>
        /// Constructor que implementa un un área hexagonal con valores en renglones y columnas de 6 y 7. 
        /// Este método irá creciendo a medida que se presentan niveles en donde el número de iteraciones definidas por el
        /// usuario no es suficiente para llenar el número de renglones y columnas de la red.
        /// </summary>
        /// <param name="_tipoMalla_">Tipo de malla π (Pi hexagonal) o θ (Theta cuadrada).</param>
        /// <param name="_metricaDistancia_">Métrica de distancia multidimensional.</param>
        /// <param name="_funcionVecindad_">Especifica la función vecindad (Constante o Gaussiana).</param>
        /// <param name="_iteraciones_">Número de iteraciones en que se entreanrá la red neuronal.</param>
        public ASOMGrowing(int _tipoMalla_, int _metricaDistancia_, int _funcionVecindad_, int _iteraciones_)
        {
            niveles = 4;
            iteracionesTotales = _iteraciones_;
            // Ceiling division: 10 iterations over 4 levels gives 3 per level.
            iteracionesXnivel = (_iteraciones_ % niveles) > 0 ? _iteraciones_ / niveles + 1 : _iteraciones_ / niveles;
            p = 6;
            q = 7;

            tipoMalla = _tipoMalla_;
            funcionVecindad = _funcionVecindad_;

            redSOM = new RedSOM(p, q, tipoMalla, _metricaDistancia_, funcionVecindad, iteracionesXnivel);
            // Sized for the largest map reached: 6x7 grows to 12x13, 24x25 and 48x49.
            redEtiquetas = new ArrayList[48, 49]; //Inicio cuando en los rengolones y columnas se tenía el valor máximo que podía alcanzarse.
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
            niveles = 4;
            iteracionesTotales = _iteraciones_;
            iteracionesXnivel = (_iteraciones_ % niveles) > 0 ? _iteraciones_ / niveles + 1 : _iteraciones_ / niveles;
            p = 6;
            q = 7;

            tipoMalla = _tipoMalla_;
            funcionVecindad = _funcionVecindad_;

            redSOM = new RedSOM(p, q, tipoMalla, _metricaDistancia_, funcionVecindad, iteracionesXnivel);
            redEtiquetas = new ArrayList[48, 49];//Inicio cuando los renglones y columnas tenían un valor máximo 48, 49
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
            niveles = 4;
            iteracionesTotales = _iteraciones_;
            iteracionesXnivel = (_iteraciones_ % niveles) > 0 ? _iteraciones_ / niveles + 1 : _iteraciones_ / niveles;
            p = 6;
            q = 7;

            tipoMalla = _tipoMalla_;
            funcionVecindad = _funcionVecindad_;

            redSOM = new RedSOM(p, q, tipoMalla, _metricaDistancia_, _m_, funcionVecindad, iteracionesXnivel);
            redEtiquetas = new ArrayList[48, 49];//Inicio cuando los renglones y columnas tenían un valor máximo 48, 49
            etiquetasAux = null;
            erroresCuantizacion = new double[_iteraciones_];
            cuantizacion = EvaluadoresSOM.ErrorCuantizacion.Instancia;
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
        }

        /// <param name="_tipoInicioRed_">Esta propiedad especifica de manera teórica o duro el inicio de la red neuronal,
        /// para la forma teórica se toma el elemento más alejado de la media del data.</param>
        /// <param name="_datos_"> Los datos que se usarán mediante el SOM.</param>
        /// <param name="_etiquetas_"> Etiquetas o clases para cada dato.</param>
        public override void Entrena(int _tipoInicioRed_, double[][] _datos_, string[] _etiquetas_)
        {
            double suma;
            double[,] matrizE;
            int bmu;
            int noElementos = _datos_.Length;
            // Counts iterations across all levels so errors are stored in one continuous array.
            iteracion = 0; //Ser necesita llevar un registro de la iteraciones totales en nSOM
            etiquetasAux = new int[_etiquetas_.Length];
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;

            redSOM.InicializaRed(_tipoInicioRed_, _datos_[0].Length); //no hay error cuantización al inicio
            for (int nivel = 0; nivel < niveles; nivel++) //Ciclo de niveles en nSOM
            {
                // Spreads the remainder over the first levels: with 10 iterations the levels get
                // 3, 3, 2, 2, totalling 10.
                iteracionesXnivel = (iteracionesTotales % niveles - nivel) > 0 ? iteracionesTotales / niveles + 1 : iteracionesTotales / niveles;
                for (int iteraciones =0; iteraciones<iteracionesXnivel; iteraciones++) //Se entrena a cada nivel nSOM
                {                    
                    iteracion++;
                    proceso = "Iteración " + (iteracion) + " ...";
                    OnChanged(EventArgs.Empty);
                    //En cada iteración se reinician los conjuntos, ya que se calculan nuevamente sobre los vectores de referencia actuales
                    //y se crean reconformaciones de conjuntos.
                    redSOM.ReiniciaConjuntosVoronoi();

                    for (int j = 0; j < noElementos; j++)//Entrena la red dentro de cada iteración
                    {
                        proceso = "Iteración " + (iteracion) + " (" + (j + 1) + ")";
                        OnChanged(EventArgs.Empty);
                        // Weights are not touched per item here; all items are assigned against
                        // the same map before the batch update.
                        bmu = redSOM.DeterminaBMU(_datos_[j]);
                        etiquetasAux[j] = bmu;
                        redSOM.AgregaConjuntoVoronoi(bmu, j, _datos_[j]);
                    }

                    //Se calculan los centroides de cada conjunto Voronoi, para actualizar los pesos sinápticos.
                    redSOM.CalculaCentroidesDeConjuntosVoronoi(_datos_);
                    //Se actualizan los pesos sinápticos, utilizando lo centroides
                    redSOM.ActualizaVectoresReferencia(iteraciones);
                                        
                    cuantizacion.Calcula(redSOM.Red, _datos_, out matrizE, out suma);
                    redSOM.AgregaErroresCuantizacion(matrizE);
                    // iteracion was incremented before use, so the index is 0-based.
                    erroresCuantizacion[iteracion - 1] = suma;
                }
                // Length of the next level, passed to the resize so its schedule covers that
                // range.
                iteracionesXnivel = (iteracionesTotales % niveles - (nivel + 1)) > 0 ? iteracionesTotales / niveles + 1 : iteracionesTotales / niveles;
                // Stops growing once p would reach 96, so the last resize gives 48x49 and the map
                // never exceeds redEtiquetas.
                if (p * 2 != 96)
                {
                    // p is doubled first and q is then taken from the new p: 6 becomes 12 and q
                    // 13.
                    redSOM.RedimensionaRed(p = p * 2, q = p + 1, tipoMalla, funcionVecindad, iteracion, iteracion + iteracionesXnivel);
                }
            }
            AsignaRedEtiquetas(_etiquetas_);
        }

        /// <summary>
        /// Entrena la red SOM empleando un área hexagonal, y una red inicial. 
        /// Este método irá creciendo a medida que se presentan niveles en donde el número de iteraciones definidas por el
        /// usuario no es suficiente para llenar el número de renglones y columnas de la red.
        /// </summary>
        /// <param name="_inicioRed_">Se obtiene del método InicializaRed</param>
        /// <param name="_datos_">Los datos que se usarán mediante el SOM.</param>        
        /// <param name="_etiquetas_">Se asignan etiquetas a cada nodo.</param>        
        public override void Entrena(double[,][] _inicioRed_, double[][] _datos_, string[] _etiquetas_)
        {
            double suma;
            double[,] matrizE;
            int bmu;
            int noElementos = _datos_.Length;
            etiquetasAux = new int[_etiquetas_.Length];
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;

            iteracion = 0; //Ser necesita llevar un registro de la iteraciones totales en nSOM
            redSOM.InicializaRed(_inicioRed_); //no hay error cuantización al inicio

            for (int nivel = 0; nivel < niveles; nivel++) //Ciclo de niveles en nSOM
            {
                iteracionesXnivel = (iteracionesTotales % niveles - nivel) > 0 ? iteracionesTotales / niveles + 1 : iteracionesTotales / niveles;
                for (int iteraciones = 0; iteraciones < iteracionesXnivel; iteraciones++)//Se entrena a cada nivel nSOM
                {
                    // Progress number is a running counter across all levels.
                    iteracion++;
                    proceso = "Iteración " + (iteracion) + " ...";
                    OnChanged(EventArgs.Empty);
                    //En cada iteración se reinician los conjuntos, ya que se calculan nuevamente sobre los vectores de referencia actuales
                    //y se crean reconformaciones de conjuntos.
                    redSOM.ReiniciaConjuntosVoronoi();
                    for (int j = 0; j < noElementos; j++)//Entrena la red dentro de cada iteración
                    {
                        proceso = "Iteración " + (iteracion) + " (" + (j + 1) + ")";
                        OnChanged(EventArgs.Empty);
                        bmu = redSOM.DeterminaBMU(_datos_[j]);
                        etiquetasAux[j] = bmu;
                        redSOM.AgregaConjuntoVoronoi(bmu, j, _datos_[j]);
                    }
                    //Se calculan los centroides de cada conjunto Voronoi, para actualizar los pesos sinápticos.
                    redSOM.CalculaCentroidesDeConjuntosVoronoi(_datos_);
                    //Se actualizan los pesos sinápticos, utilizando lo centroides
                    redSOM.ActualizaVectoresReferencia(iteraciones);
                    cuantizacion.Calcula(redSOM.Red, _datos_, out matrizE, out suma);
                    redSOM.AgregaErroresCuantizacion(matrizE);
                    erroresCuantizacion[iteracion - 1] = suma;
                }
                if (p * 2 != 96)
                {
                    redSOM.RedimensionaRed(p = p * 2, q = p + 1, tipoMalla, funcionVecindad, iteracion, iteracion + iteracionesXnivel);
                }
            }
            AsignaRedEtiquetas(_etiquetas_);
        }

        /// <summary>
        /// Se entrena la red SOM empleando un área hexagonal. 
        /// Este método irá creciendo a medida que se presentan niveles en donde el número de iteraciones definidas por el
        /// usuario no es suficiente para llenar el número de renglones y columnas de la red.
        /// </summary>
        /// <param name="_datos_">Los datos que se usarán mediante el SOM.</param>        
        /// <param name="_etiquetas_">Se asignan etiquetas a cada nodo.</param>        
        public override void Entrena(double[][] _datos_, string[] _etiquetas_)
        {
            // Does not initialize the map; training continues from the state redSOM already has.
            double suma;
            double[,] matrizE;
            int bmu;
            int noElementos = _datos_.Length;
            etiquetasAux = new int[_etiquetas_.Length];
            cuantizacion.DistanciaMD = redSOM.DistanciaMD;
            iteracion = 0;
            for (int nivel = 0; nivel < niveles; nivel++) //Ciclo de niveles en nSOM
            {
                iteracionesXnivel = (iteracionesTotales % niveles - nivel) > 0 ? iteracionesTotales / niveles + 1 : iteracionesTotales / niveles;
                for (int iteraciones = 0; iteraciones < iteracionesXnivel; iteraciones++) //Se entrena a cada nivel nSOM
                {
                    iteracion++;
                    proceso = "Iteración " + (iteracion) + " ...";
                    OnChanged(EventArgs.Empty);
                    //En cada iteración se reinician los conjuntos, ya que se calculan nuevamente sobre los vectores de referencia actuales
                    //y se crean reconformaciones de conjuntos.
                    redSOM.ReiniciaConjuntosVoronoi();
                    for (int j = 0; j < noElementos; j++)//Entrena la red dentro de cada iteración
                    {
                        proceso = "Iteración " + (iteracion) + " (" + (j + 1) + ")";
                        OnChanged(EventArgs.Empty);
                        bmu = redSOM.DeterminaBMU(_datos_[j]);
                        etiquetasAux[j] = bmu;
                        redSOM.AgregaConjuntoVoronoi(bmu, j, _datos_[j]);
                    }
                    //Se calculan los centroides de cada conjunto Voronoi, para actualizar los pesos sinápticos.
                    redSOM.CalculaCentroidesDeConjuntosVoronoi(_datos_);
                    //Se actualizan los pesos sinápticos, utilizando lo centroides
                    redSOM.ActualizaVectoresReferencia(iteraciones);
                    cuantizacion.Calcula(redSOM.Red, _datos_, out matrizE, out suma);
                    redSOM.AgregaErroresCuantizacion(matrizE);
                    erroresCuantizacion[iteracion - 1] = suma;
                }
                if (p * 2 != 96)
                {
                    redSOM.RedimensionaRed(p = p * 2, q = p + 1, tipoMalla, funcionVecindad, iteracion, iteracion + iteracionesXnivel);
                }
            }
            AsignaRedEtiquetas(_etiquetas_);
        }
    }
}
