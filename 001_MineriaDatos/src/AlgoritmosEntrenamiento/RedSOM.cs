/*
 * Runs a rectangular grid of NeuronaSOM units as a self-organizing map. Construction fixes the
 * grid size and a mesh whose Distancias table gives the grid distance between two units by
 * row-major flat index. It also builds a neighbourhood table indexed [distance, iteration] and the
 * metric used to pick the best-matching unit. InicializaRed must fill the grid before members that
 * read units. Online training calls DeterminaBMU, then ActualizaVectoresReferencia(ganadora,
 * iteracion), for each datum. Batch training clears the Voronoi sets, adds each datum to its unit,
 * computes the centroids and calls ActualizaVectoresReferencia(iteracion). The remaining members
 * report cardinalities, errors and component statistics.
 */
using System;
using System.Collections;
using MineriaDatos.AlgoritmosEntrenamiento.Mallas;
using MineriaDatos.AlgoritmosEntrenamiento.Vecindades;
using MineriaDatos.DistanciaMultidimensional;
using MineriaDatos.Matrices;

namespace MineriaDatos.AlgoritmosEntrenamiento
{
    public class RedSOM
    {
        private int columnas;
        private MineriaDatos.DistanciaMultidimensional.DistanciaMD distanciaMD;
        private int iteraciones;
        private Malla malla;
        /// <summary>
        /// Units are indexed [row, column] here, but most public members address them by flat index
        /// row * columnas + column.
        /// </summary>
        private NeuronaSOM[,] red;
        /// <summary>
        /// Scratch grid built by RedimensionaRed; afterwards red holds the same unit objects.
        /// </summary>
        private NeuronaSOM[,] redAuxiliar;
        private int renglones;
        /// <summary>
        /// Gives coefficients as vecindad[gridDistance, iteration], sized from malla.DistanciaMax()
        /// and the iteration count.
        /// </summary>
        private Vecindad vecindad;

        /// <summary>
        /// The order of steps matters. The grid size must be set before the mesh reads it, and the
        /// neighbourhood setup reads malla.DistanciaMax(), so the mesh option must be one that
        /// creates a mesh. Cells stay null until InicializaRed runs, and metric option 3 receives a
        /// null matrix here.
        /// </summary>
        public RedSOM(int _renglones_, int _columnas_, int _tipoMalla_, int _metricaDistancia_, int _funcionVecindad_, int _iteraciones_)
        {
            columnas = _columnas_;
            renglones = _renglones_;
            red = new NeuronaSOM[_renglones_, _columnas_];
            redAuxiliar = null;
            InicializaDistanciasMalla(_tipoMalla_);
            iteraciones = _iteraciones_;
            InicializaFuncionVecindad(_funcionVecindad_, _iteraciones_);
            InicializaMetricaDistancia(_metricaDistancia_, null);
        }

        /// <summary>
        /// Same as the other constructor but hands _m_ to the metric setup, which uses it only for
        /// option 3.
        /// </summary>
        public RedSOM(int _renglones_, int _columnas_, int _tipoMalla_, int _metricaDistancia_, Matriz _m_, int _funcionVecindad_, int _iteraciones_)
        {
            columnas = _columnas_;
            renglones = _renglones_;
            red = new NeuronaSOM[_renglones_, _columnas_];
            redAuxiliar = null;
            InicializaDistanciasMalla(_tipoMalla_);
            iteraciones = _iteraciones_;
            InicializaFuncionVecindad(_funcionVecindad_, _iteraciones_);
            InicializaMetricaDistancia(_metricaDistancia_, _m_);
        }

        public int Columnas
        {
            get
            {
                return columnas;
            }
        }

        public DistanciaMD DistanciaMD
        {
            get
            {
                return distanciaMD;
            }
        }

        public int Iteraciones
        {
            get
            {
                return iteraciones;
            }
        }

        public NeuronaSOM[,] Red
        {
            get
            {
                return red;
            }
            set
            {
                red = value;
            }
        }

        public NeuronaSOM this[int i, int j]
        {
            get
            {
                return red[i, j];
            }
            set
            {
                red[i, j] = value;
            }
        }

        public int Renglones
        {
            get
            {
                return renglones;
            }
        }

        /// <summary>
        /// Option 2 creates a hexagonal mesh and fills its distance table for the current size.
        /// Option 1 and any unlisted value leave malla as it was.
        /// </summary>
        private void InicializaDistanciasMalla(int _opcion_)
        {
            switch (_opcion_)
            {
                case 1:
                    break;
                case 2:
                    malla = new MallaHexagonal();
                    malla.InicializaDistancias(renglones, columnas);
                    break;
            }
        }

        /// <summary>
        /// Option 1 is linear and option 2 sigmoidal. Any other value keeps the previous vecindad,
        /// and if there is none the call below throws NullReferenceException.
        /// </summary>
        private void InicializaFuncionVecindad(int _opcion_, int _iteraciones_)
        {
            switch (_opcion_)
            {
                case 1:
                    vecindad = new VecindadLineal();
                    break;
                case 2:
                    vecindad = new VecindadSigmoidal();
                    break;
            }
            vecindad.InicializaVecindades(malla.DistanciaMax(), _iteraciones_);
        }

        /// <summary>
        /// Range variant used by RedimensionaRed: the table covers iterations _iteracionInicial_ to
        /// _iteracionFinal_ - 1.
        /// </summary>
        private void InicializaFuncionVecindad(int _opcion_, int _iteracionInicial_, int _iteracionFinal_)
        {
            switch (_opcion_)
            {
                case 1:
                    vecindad = new VecindadLineal();
                    break;
                case 2:
                    vecindad = new VecindadSigmoidal();
                    break;
            }
            vecindad.InicializaVecindades(malla.DistanciaMax(), _iteracionInicial_, _iteracionFinal_);
        }

        /// <summary>
        /// Each option except 3 takes the class's static Instancia, and option 3 builds a
        /// Mahalanobis metric from _m_. An unlisted option leaves distanciaMD unchanged.
        /// </summary>
        private void InicializaMetricaDistancia(int _opcion_, Matriz _m_)
        {
            switch (_opcion_)
            {
                case 1:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.Canberra.Instancia;
                    break;
                case 2:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.Euclidiana.Instancia;
                    break;
                case 3:
                    distanciaMD = new MineriaDatos.DistanciaMultidimensional.Mahalanobis(_m_);
                    break;
                case 4:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.Manhattan.Instancia;
                    break;
                case 5:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.Minkowski.Instancia;
                    break;
                case 6:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.Pearson.Instancia;
                    break;
                case 7:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.SeparacionAngular.Instancia;
                    break;
                case 8:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.Discreta.Instancia;
                    break;
                case 9:
                    distanciaMD = MineriaDatos.DistanciaMultidimensional.DistanciaCombinada.Instancia;
                    break;
            }
        }

        /// <summary>
        /// Each component is NextDouble() * 10, so it lies in [0, 10). vectAux is reused for every
        /// unit, and the Clone gives each unit its own array; without it all units would share one
        /// vector.
        /// </summary>
        private void InicializaRedAleatorio(int _dimension_)
        {
            double[] vectAux = new double[_dimension_];
            Random aleatorio = new Random();
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                {
                    for (int k = 0; k < _dimension_; k++)
                        vectAux[k] = aleatorio.NextDouble() *10;
                    red[i, j] = new NeuronaSOM(new int[] { i, j }, (double[])vectAux.Clone());
                }
        }

        /// <summary>
        /// The Clone gives every unit a separate zero array, so no two units share a reference
        /// vector.
        /// </summary>
        private void InicializaRedCeros(int _dimension_)
        {
            double[] vectAux = new double[_dimension_];
            for (int i = 0; i < _dimension_; i++)
                vectAux[i] = 0.0;
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++) 
                    red[i, j] = new NeuronaSOM(new int[] { i, j }, (double[])vectAux.Clone());
        }

        /// <summary>
        /// The three vector helpers return new arrays. RestaVectores and SumaVectores return null
        /// when the lengths differ.
        /// </summary>
        private double[] PorEscalar(double _escalar_, double[] _X_)
        {
            double[] A;
            int n = _X_.Length;
            A = new double[n];
            for (int i = 0; i < n; i++)
                A[i] = _X_[i] * _escalar_;
            return A;
        }

        private double[] RestaVectores(double[] _X_, double[] _Y_)
        {
            double[] A;
            int n = _X_.Length;
            A = new double[n];
            if (n == _Y_.Length)
                for (int i = 0; i < n; i++)
                    A[i] = _X_[i] - _Y_[i];
            else
                return null;
            return A;
        }

        private double[] SumaVectores(double[] _X_, double[] _Y_)
        {
            double[] A;
            int n = _X_.Length;
            A = new double[n];
            if (n == _Y_.Length)
                for (int i = 0; i < n; i++)
                    A[i] = _X_[i] + _Y_[i];
            else
                return null;
            return A;
        }

        public int[,] CardinalidadesConjuntosVoronoi()
        {
            int[,] A = new int[renglones, columnas];
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                    A[i, j] = red[i, j].CardinalidadConjuntoVoronoi();
            return A;
        }

        /// <summary>
        /// Flat index k maps to row k / columnas and column k % columnas; with 5 columns, 12 gives
        /// (2, 2). Keys are the units' location arrays, which Hashtable compares by reference, so
        /// lookups need those same instances. A repeated index makes Add throw ArgumentException.
        /// </summary>
        public Hashtable CoordenadasNeuronas(int[] _indices_)
        {
            Hashtable Valores = new Hashtable();
            int n = _indices_.Length;
            int i, j;
            for (int k = 0; k < n; k++)
            {
                i = _indices_[k] / columnas;
                j = _indices_[k] % columnas;
                Valores.Add(red[i, j].VectorLocalizacion, red[i, j].VectorReferencia);
            }
            return Valores;
        }

        /// <summary>
        /// Reads entry iteraciones - 1 of every unit's error history, so each unit needs at least
        /// iteraciones recorded errors.
        /// </summary>
        public double[,] ErrorCuantizacion()
        {
            double[,] A = new double[renglones, columnas];
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                    A[i, j] = red[i, j].ErrorCuantizacion(iteraciones - 1);
            return A;
        }

        /// <summary>
        /// Returns [min, mean, max, population standard deviation, sum of squared deviations] of
        /// the unit cardinalities. Example: a 1 x 2 grid with counts 1 and 3 gives [1, 2, 3, 1, 2].
        /// </summary>
        public double[] EstadisticaCardinalidadesConjuntosVoronoi()
        {
            double media, vmin, vmax, sumai, sumacad, cvect;
            double[] sumacampo = new double[5];
            vmax = vmin = red[0, 0].CardinalidadConjuntoVoronoi();
            sumacad = 0.0;
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                {
                    cvect = red[i, j].CardinalidadConjuntoVoronoi();
                    sumacad = sumacad + cvect;
                    vmin = (cvect < vmin ? cvect : vmin);
                    vmax = (cvect > vmax ? cvect : vmax);
                }
            sumacampo[0] = vmin;
            media = sumacad / (renglones * columnas);
            sumacampo[1] = media;
            sumacampo[2] = vmax;
            sumacad = 0.0;
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                {
                    sumai = red[i, j].CardinalidadConjuntoVoronoi() - media;
                    sumacad = sumacad + (sumai * sumai);
                }
            sumacampo[3] = Math.Sqrt(sumacad / (renglones * columnas));
            sumacampo[4] = sumacad;
            return sumacampo;
        }

        /// <summary>
        /// Produces one five-value array per reference-vector component, in the same layout as
        /// EstadisticaCardinalidadesConjuntosVoronoi, computed over all units.
        /// </summary>
        public ArrayList EstadisticaComponentes()
        {
            ArrayList periodogr = new ArrayList();
            double vmin, vmax, valor, xi, media, sumai;
            int nc = red[0, 0].VectorReferencia.Length;
            double[] sumacampo = new double[5];
            for (int c = 0; c < nc; c++)
            {
                vmin = vmax = red[0, 0].VectorReferencia[c];
                sumai = 0.0;
                for (int i = 0; i < renglones; i++)
                    for (int j = 0; j < columnas; j++)
                    {
                        valor = red[i, j].VectorReferencia[c];
                        sumai = sumai + valor;
                        vmin = (valor < vmin ? valor : vmin);
                        vmax = (valor > vmax ? valor : vmax);
                    }
                sumacampo[0] = vmin;
                media = sumai / (renglones * columnas);
                sumacampo[1] = media;
                sumacampo[2] = vmax;
                sumai = 0.0;
                for (int i = 0; i < renglones; i++)
                    for (int j = 0; j < columnas; j++)
                    {
                        xi = red[i, j].VectorReferencia[c] - media;
                        sumai = sumai + (xi * xi);
                    }
                sumacampo[3] = Math.Sqrt(sumai / (renglones * columnas));
                sumacampo[4] = sumai;
                // sumacampo is reused for every component, so the Clone is needed. Without it
                // every list entry would be the same array holding the last component's figures.
                periodogr.Add(sumacampo.Clone());
            }
            return periodogr;
        }

        /// <summary>
        /// Same five statistics, taken over each unit's error at index iteraciones - 1.
        /// </summary>
        public double[] EstadisticaErrorCuantizacion() 
        {
            double media, vmin, vmax, sumai, sumacad, cvect;
                double[] sumacampo = new double[5];
                vmax = vmin = red[0, 0].ErrorCuantizacion(iteraciones - 1);
                sumacad = 0.0;
                for (int i = 0; i < renglones; i++)
                    for (int j = 0; j < columnas; j++)
                    {
                        cvect = red[i, j].ErrorCuantizacion(iteraciones - 1);
                        sumacad = sumacad + cvect;
                        vmin = (cvect < vmin ? cvect : vmin);
                        vmax = (cvect > vmax ? cvect : vmax);
                    }
                sumacampo[0] = vmin;
                media = sumacad / (renglones * columnas);
                sumacampo[1] = media;
                sumacampo[2] = vmax;
                sumacad = 0.0;
                for (int i = 0; i < renglones; i++)
                    for (int j = 0; j < columnas; j++)
                    {
                        sumai = red[i, j].ErrorCuantizacion(iteraciones - 1) - media;
                        sumacad = sumacad + (sumai * sumai);
                    }
                sumacampo[3] = Math.Sqrt(sumacad / (renglones * columnas));
                sumacampo[4] = sumacad;

                return sumacampo;
        }

        /// <summary>
        /// Concatenates the data ids of the listed units in the given order, and a repeated unit
        /// index repeats its ids. ToArray(typeof(int)) works because AgregaConjuntoVoronoi stores
        /// boxed ints.
        /// </summary>
        public int[] ConjuntosVoronoi(int[] _indices_)
        {
            ArrayList Valores;
            int n = _indices_.Length;
            Valores = new ArrayList();
            int i, j;
            for (int k = 0; k < n; k++)
            {
                i = _indices_[k] / columnas;
                j = _indices_[k] % columnas;
                Valores.AddRange(red[i, j].ConjuntoVoronoi);
            }
            return (int[])Valores.ToArray(typeof(int));
        }

        /// <summary>
        /// Batch update: each unit gets the weighted mean of the centroids of all non-empty units,
        /// weighting unit t by cardinality(t) * vecindad[distance, iteration]. Centroids must
        /// already be computed. Example: counts 2 and 1, coefficients 0.5 and 0.25 and centroids
        /// [0] and [6] give (0 + 1.5) / (1 + 0.25) = [1.2].
        /// </summary>
        public void ActualizaVectoresReferencia(int _iteracion_)
        {
            // When the distance-0 coefficient for this iteration is not positive, no vector
            // changes.
            if (vecindad[0, _iteracion_] > 0)
            {
                int distanciaNeurona, cardinalidad, l;
                double[] numerador;
                double multDistanc, divisor, val;

                l = 0;
                for (int i = 0; i < renglones; i++)
                    for (int j = 0; j < columnas; j++)
                    {
                        divisor = 0;
                        val = 0;
                        numerador = new double[red[0, 0].CentroideVoronoi.Length];
                        // l and t are the row-major flat indices of the updated and the
                        // contributing unit, matching how malla.Distancias is indexed.
                        int t = 0;
                        for (int u = 0; u < renglones; u++)
                            for (int x = 0; x < columnas; x++)
                            {
                                cardinalidad = red[u, x].CardinalidadConjuntoVoronoi();
                                if (cardinalidad > 0)
                                {
                                    distanciaNeurona = malla.Distancias[l, t];
                                    multDistanc = vecindad[distanciaNeurona, _iteracion_];
                                    val = cardinalidad * multDistanc;
                                    divisor = divisor + (cardinalidad * multDistanc);
                                    numerador = SumaVectores(numerador, PorEscalar(val, red[u, x].CentroideVoronoi));
                                }
                                t++;
                            }
                        // If no non-empty unit contributes a non-zero weight, divisor stays 0, 1 /
                        // divisor is infinite and the components become NaN or infinite.
                        red[i, j].VectorReferencia = PorEscalar((1 / divisor), numerador);
                        l++;
                    }
            }
        }

        /// <summary>
        /// Online update for one datum: every unit gains vecindad[distance to winner, iteration]
        /// times its Diferencia, i.e. w += h * (x - w). DeterminaBMU sets Diferencia, so it must
        /// run first with the same datum. _ganadora_ is a flat index, and k walks the units in the
        /// same row-major order.
        /// </summary>
        public void ActualizaVectoresReferencia(int _ganadora_, int _iteracion_)
        {
            double terminoVec;
            int k = 0;
            int ganadoraA = _ganadora_;

            int distanciaN;
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                {
                    distanciaN = malla.Distancias[ganadoraA, k++];
                    terminoVec = vecindad[distanciaN, _iteracion_];
                    red[i, j].VectorReferencia = SumaVectores(red[i, j].VectorReferencia, PorEscalar(terminoVec, red[i, j].Diferencia));
                }
        }

        /// <summary>
        /// Rebuilds the grid with zero units, which drops all Voronoi sets, centroids and error
        /// histories. It then installs the given vectors by reference. The array must be at least
        /// renglones x columnas, and its first entry sets the dimension.
        /// </summary>
        public void ActualizaVectoresReferencia(double[,][] _vectoresReferencia_)
        {
            InicializaRed(2, _vectoresReferencia_[0, 0].Length);
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                {
                    red[i, j].VectorReferencia = _vectoresReferencia_[i, j];
                }
        }

        /// <summary>
        /// _idNeurona_ is a row-major flat index, as returned by DeterminaBMU.
        /// </summary>
        public void AgregaConjuntoVoronoi(int _idNeurona_, int _idDato_, double[] _dato_)
        {
            red[_idNeurona_ / columnas, _idNeurona_ % columnas].AgregaConjuntoVoronoi(_idDato_);
        }

        public void CalculaCentroidesDeConjuntosVoronoi(double[][] _datos_)
        {
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                    red[i, j].CalculaCentroideVoronoi(_datos_);
        }

        /// <summary>
        /// The int error is widened to double, so it is stored as a boxed double and
        /// ErrorCuantizacion can unbox it.
        /// </summary>
        public void AgregaErrorCuantizacion(int _renglon_, int _columna_, int _error_)
        {
            red[_renglon_, _columna_].AgregaErrorCuantizacion(_error_);
        }

        /// <summary>
        /// Appends one value to each unit's history; _errores_ must be at least renglones x
        /// columnas.
        /// </summary>
        public void AgregaErroresCuantizacion(double[,] _errores_)
        {
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                    red[i, j].AgregaErrorCuantizacion(_errores_[i, j]);
        }

        /// <summary>
        /// Scans units in row-major order and keeps a unit only on a strictly smaller distance, so
        /// ties go to the lowest flat index. On a 4-column grid, unit (1, 2) returns 6. Every
        /// unit's Diferencia is also set to x - w for the online update.
        /// </summary>
        public int DeterminaBMU(double[] _dato_)
        {
            double aux, distanciaMin;
            distanciaMin = distanciaMD.Calcula(_dato_, red[0, 0].VectorReferencia);
            int indiceGanadora = 0, indiceActual = 0;
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                {
                    aux = distanciaMD.Calcula(_dato_, red[i, j].VectorReferencia);
                    red[i, j].Diferencia = RestaVectores(_dato_, red[i, j].VectorReferencia);
                    if (aux < distanciaMin)
                    {
                        distanciaMin = aux;
                        indiceGanadora = indiceActual;
                    }
                    indiceActual++;
                }
            return indiceGanadora;
        }

        /// <summary>
        /// Any option other than 1 or 2 leaves the grid untouched.
        /// </summary>
        public void InicializaRed(int _tipoInicioRed_, int _dimension_)
        {
            switch (_tipoInicioRed_)
            {
                case 1://Para inicializar la red con valores aleatorios.
                    InicializaRedAleatorio(_dimension_);
                    break;
                case 2://Para inicializar la red con ceros.
                    InicializaRedCeros(_dimension_);
                    break;
            }
        }

        /// <summary>
        /// Units take the given vectors by reference, so later writes into _datos_ show through.
        /// </summary>
        public void InicializaRed(double[,][] _datos_)
        {
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                {
                    red[i, j] = new NeuronaSOM(new int[] { i, j }, _datos_[i, j]);
                }
        }

        /// <summary>
        /// Rebuilds the grid at a new size, seeding it from selected old units. It then resets the
        /// mesh, the iteration count and the neighbourhood table for the iteration range and
        /// recomputes some reference vectors. k holds the old row count minus one before the size
        /// fields change.
        /// </summary>
        public void RedimensionaRed(int _renglones_, int _columnas_, int _tipoMalla_, int _funcionVecindad_, int _iteracionInicial_, int _iteracionFinal_)
        {
            double terminoVect, ter, multDistanc;
            double[] terminoVec, val;
            int valor, k, l, neuronasMemoria, columnaIndice, indGan, nc, dist;

            k = renglones - 1;
            columnas = _columnas_;
            renglones = _renglones_;
            neuronasMemoria = columnas * renglones;
            nc = red[0, 0].VectorReferencia.Length;
            terminoVec = new double[nc];
            redAuxiliar = new NeuronaSOM[renglones, columnas];
            val = new double[nc];
            for (int x = 0; x < nc; x++)
                terminoVec[x] = 0;
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                    redAuxiliar[i, j] = new NeuronaSOM(new int[] { i, j }, (double[])terminoVec.Clone());
            // For i = 0, 2, 4, … below k, old units (i, i) and (i + 1, i) go to (2i, 2i) and (2i +
            // 1, 2i), and every other new unit stays zero with an empty set. With 5 old rows:
            // (0,0) to (0,0), (1,0) to (1,0), (2,2) to (4,4) and (3,2) to (5,4). The new size must
            // hold these positions. Everything is cloned, so old and new grids share nothing.
            for (int i = 0; i < k; i += 2)
            {
                redAuxiliar[(i * 2), (i * 2)].VectorReferencia = (double[])red[i, i].VectorReferencia.Clone();
                redAuxiliar[(i * 2), (i * 2)].ConjuntoVoronoi = (ArrayList)red[i, i].ConjuntoVoronoi.Clone();
                redAuxiliar[(i * 2), (i * 2)].CentroideVoronoi = (double[])red[i, i].CentroideVoronoi.Clone();
                redAuxiliar[((i * 2) + 1), (i * 2)].VectorReferencia = (double[])red[i + 1, i].VectorReferencia.Clone();
                redAuxiliar[((i * 2) + 1), (i * 2)].ConjuntoVoronoi = (ArrayList)red[i + 1, i].ConjuntoVoronoi.Clone();
                redAuxiliar[((i * 2) + 1), (i * 2)].CentroideVoronoi = (double[])red[i + 1, i].CentroideVoronoi.Clone();
            }
            // Array.Clone is shallow, so red and redAuxiliar hold the same unit objects, and
            // writes through red below are seen through redAuxiliar.
            red = (NeuronaSOM[,])redAuxiliar.Clone();
            InicializaDistanciasMalla(_tipoMalla_);
            // iteraciones now counts the range, so column iteraciones - 1, used below, is the
            // range's last iteration.
            iteraciones = _iteracionFinal_ - _iteracionInicial_;
            InicializaFuncionVecindad(_funcionVecindad_, _iteracionInicial_, _iteracionFinal_);
            int t = 0;
            k = 1;
            l = 0;
            // Visits units (k - 1, k) for k = 1, 3, 5, … below the row count, so columnas must
            // exceed each such k. l counts the visits and serves as the mesh row. The weight t is
            // the unit's cardinality, or 1 when it is empty. The inner loop spans the first
            // neuronasMemoria entries of mesh row l.
            while (k < renglones)
            {
                terminoVect = ter = 0.0;
                val = new double[nc];
                valor = 0;
                columnaIndice = redAuxiliar[k - 1, k].CardinalidadConjuntoVoronoi();
                indGan = columnaIndice;
                t = (indGan > 0) ? indGan : 1;
                for (int i = 0; i < neuronasMemoria; i++)
                {
                    dist = malla.Distancias[l, valor++];
                    multDistanc = vecindad[dist, iteraciones - 1];
                    terminoVect = t * multDistanc;
                    ter += t * multDistanc;
                    val = SumaVectores(val, PorEscalar(terminoVect, redAuxiliar[k - 1, k].CentroideVoronoi));
                }
                // Every term scales the same centroid, so the result equals that centroid whenever
                // ter is not 0. Note that val is reset at the start of each pass of the loop.
                red[k - 1, k].VectorReferencia = PorEscalar(1 / ter, val);

                k += 2;
                l++;
            }
        }

        /// <summary>
        /// Clears every unit's id set and zeroes its centroid; error histories stay.
        /// </summary>
        public void ReiniciaConjuntosVoronoi()
        {
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                    red[i, j].ReiniciaConjuntoVoronoi();
        }

        /// <summary>
        /// Returns the units' own arrays, not copies, so writing into them changes the map.
        /// </summary>
        public double[,][] VectoresReferencia()
        {
            double[,][] A = new double[renglones,columnas][];
            for (int i = 0; i < renglones; i++)
                for (int j = 0; j < columnas; j++)
                    A[i, j] = red[i, j].VectorReferencia;
            return A;
        }

        /// <summary>
        /// Maps each flat index to (k / columnas, k % columnas) and returns those units' own
        /// arrays.
        /// </summary>
        public double[][] VectoresReferencia(int[] _indices_)
        {
            double[][] A;
            int n = _indices_.Length;
            A = new double[n][];
            int i, j;
            for (int k = 0; k < n; k++)
            {
                i = _indices_[k] / columnas;
                j = _indices_[k] % columnas;
                A[k] = red[i, j].VectorReferencia;
            }
            return A;
        }
    }
}
