/*
 * Builds display maps from a trained Net: a U-matrix of mean neighbour distances, normalised hit
 * counts, normalised quantization error, a log of the mean summed components per Voronoi set, and
 * optional indicator averages. Each constructor calls calculateMaps at once, so the maps reflect
 * the net's state at construction. calculateMaps first runs findMaxFrec, which stores the largest
 * Voronoi count in the net and fills the indicator map. It then fills the other maps cell by cell.
 * It also writes per-neuron promUM and the overall U-matrix range back into the net.
 */
using System;

namespace SOMComponets.NET.Mapas
{
    [Serializable]
    public class Mapas
    {
        private Net net;
        /// <summary>
        /// Set by both constructors to the Euclidean instance, whatever distance argument or net
        /// parameter was read just before.
        /// </summary>
        private MineriaDatos.DistanciaMultidimensional.DistanciaMD distancia;
        private double[][] valoresUMatrix;
        private double[][] valoresFrec;
        private double[][] valoresQerror;
        private double[][] valoresVoronoiIN;
        /// <summary>
        /// Per-neuron natural log of the average of its Voronoi vectors' component sums; 0 where
        /// the set is empty.
        /// </summary>
        public double[][] promedioSumaComponentes;
        private double[][] valoresIndicador;
        /// <summary>
        /// Range of promedioSumaComponentes, initialised once per object and not reset by
        /// calculateMaps, so a recalculation only widens it.
        /// </summary>
        public double minPromedioComp = Double.MaxValue;
        public double maxPromedioComp = Double.MinValue;
        /// <summary>
        /// Read by Instance but not assigned in this class.
        /// </summary>
        private static Mapas instancia;

        public Mapas(Net net_, MineriaDatos.DistanciaMultidimensional.DistanciaMD distancia_)
        {
            this.net = net_;
            this.distancia = distancia_;
            this.distancia = MineriaDatos.DistanciaMultidimensional.Euclidiana.Instancia;
            this.calculateMaps();
        }
        public Mapas(Net net_)
        {
            this.net = net_;
            this.distancia = net.somParameters.distanciaMD;
            this.distancia = MineriaDatos.DistanciaMultidimensional.Euclidiana.Instancia;
            this.calculateMaps();
        }


        /// <summary>
        /// Returns the cached instancia if one exists; otherwise returns a new Mapas without
        /// storing it, so each such call computes the maps again.
        /// </summary>
        public static Mapas Instance(Net net_, MineriaDatos.DistanciaMultidimensional.DistanciaMD distancia_)
        {
            if (instancia != null)
            {
                return instancia;
            }
            else
            {
                return new Mapas(net_, distancia_);
            }
        }
        /// <summary>
        /// Per-neuron average of mapedIndicator values; filled only when net.indicator is true and
        /// otherwise left as zeros.
        /// </summary>
        public double[][] ValoresIndicador
        {
            get
            {
                return this.valoresIndicador;
            }
        }
        //Getters

        public double[][] ValoresUMatrix
        {
            get
            {
                return this.valoresUMatrix;
            }
        }
        public double[][] ValoresFrec
        {
            get
            {
                return this.valoresFrec;
            }
        }
        public double[][] ValoresQerror
        {
            get
            {
                return this.valoresQerror;
            }
        }
        public double[][] ValoresVoronoiIN
        {
            get
            {
                return this.valoresVoronoiIN;
            }
            set
            {
                this.valoresVoronoiIN = value;
            }
        }

        /*******************************************************************************
         * Calculate Maps UMatrix, Frec, Q.E
         ******************************************************************************/

        public void calculateMaps()
        {

            this.valoresUMatrix = new double[net.neurons.Length][];

            // Seeds the U-matrix minimum and maximum with neuron [0][0], so the range is correct
            // without a sentinel value.
            double minST = this.net.neurons[0][0].promUM = this.getDistanciaPromedioConVecinas(0, 0);
            double maxST = minST;
            this.promedioSumaComponentes = new double[net.neurons.Length][];

            this.valoresFrec = new double[net.neurons.Length][];
            // Must run before the loop below, because it sets net.maxFrec, which the frequency map
            // divides by.
            this.findMaxFrec();

            this.valoresQerror = new double[net.neurons.Length][];

            for (int i = 0; i < net.neurons.Length; i++)
            {
                this.valoresUMatrix[i] = new double[net.neurons[i].Length];
                this.valoresFrec[i] = new double[net.neurons[i].Length];
                this.valoresQerror[i] = new double[net.neurons[i].Length];
                this.promedioSumaComponentes[i] = new double[net.neurons[i].Length];

                for (int j = 0; j < net.neurons[i].Length; j++)
                {

                    double UMValue = this.getDistanciaPromedioConVecinas(i, j);
                    this.net.neurons[i][j].promUM = UMValue;
                    this.valoresUMatrix[i][j] = UMValue;
                    if (UMValue < minST)
                    {
                        minST = UMValue;
                    }
                    if (UMValue > maxST)
                    {
                        maxST = UMValue;
                    }
                    // Hit count as a fraction of the busiest neuron, e.g. 3 vectors with maxFrec
                    // 12 gives 0.25. If no neuron has any vectors, maxFrec is 0 and this is NaN.
                    this.valoresFrec[i][j] =
                        ((double)net.neurons[i][j].voronoiVectors.Count / (double)net.maxFrec);
                    // Quantization error scaled by net.maxQE, which this class reads but does not
                    // compute.
                    this.valoresQerror[i][j] =
                        ((double)net.neurons[i][j].qError / (double)net.maxQE);
                    this.promedioSumaComponentes[i][j] = this.promedioSumaCompVoronoi(i, j);
                }
            }
            // Stores the U-matrix range in the net alongside the per-neuron promUM values written
            // in the loop.
            this.net.minUM = minST;
            this.net.maxUM = maxST;

        }

        /// <summary>
        /// Sums every component of every vector in the neuron's Voronoi set, divides by the number
        /// of vectors and takes the natural log. For example, [1,2] and [3,4] give sums 3 and 7, an
        /// average of 5 and a result of ln 5 ≈ 1.609.
        /// </summary>
        private double promedioSumaCompVoronoi(int i, int j)
        {
            double valor = 0;
            try
            {
                // Empty sets return 0 and leave the min and max untouched.
                if (net.neurons[i][j].voronoiVectors.Count > 0)
                {
                    for (int k = 0; k < net.neurons[i][j].voronoiVectors.Count; k++)
                    {
                        double subvalor = 0;
                        for (int l = 0; l < ((double[])net.neurons[i][j].voronoiVectors[k]).Length; l++)
                        {
                            subvalor = subvalor + ((double[])net.neurons[i][j].voronoiVectors[k])[l];
                        }
                        valor = valor + subvalor;
                    }
                    valor = valor / net.neurons[i][j].voronoiVectors.Count;

                    // A zero average gives −∞ and a negative one gives NaN. NaN fails both
                    // comparisons below, while −∞ becomes the new minimum.
                    valor = Math.Log(valor);
                    if (valor < this.minPromedioComp)
                    {
                        this.minPromedioComp = valor;
                    }
                    if (valor > this.maxPromedioComp)
                    {
                        this.maxPromedioComp = valor;
                    }
                }
            }
            catch (Exception)
            {
            }

            return valor;
        }

        /// <summary>
        /// Averages the distance from neuron (i,j) to its hexagonal neighbours, whose offsets
        /// depend on column parity. Even columns use the row above and its diagonals; odd columns
        /// use the row below and its diagonals. For corner (0,0), only (0,1) and (1,0) exist, so
        /// the result is the mean of two distances.
        /// </summary>
        private double getDistanciaPromedioConVecinas(int i, int j)
        {
            double res = 0;
            double tmpUMValue = 0;
            if (j % 2 == 0)
            {
                if (i - 1 >= 0)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i - 1][j].w);
                    tmpUMValue++;
                    // Bounds for both axes are checked against net.ns, so the grid is taken to be
                    // ns by ns.
                    if (j + 1 < this.net.ns)
                    {
                        res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i - 1][j + 1].w);
                        tmpUMValue++;
                    }
                    if (j - 1 >= 0)
                    {
                        res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i - 1][j - 1].w);
                        tmpUMValue++;
                    }
                }
                if (j - 1 >= 0)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i][j - 1].w);
                    tmpUMValue++;
                }
                if (j + 1 < this.net.ns)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i][j + 1].w);
                    tmpUMValue++;
                }
                if (i + 1 < this.net.ns)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i + 1][j].w);
                    tmpUMValue++;
                }

            }
            else
            {
                if (j - 1 >= 0)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i][j - 1].w);
                    tmpUMValue++;
                }
                if (j + 1 < this.net.ns)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i][j + 1].w);
                    tmpUMValue++;
                }
                if (i - 1 >= 0)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i - 1][j].w);
                    tmpUMValue++;
                }
                if (i + 1 < this.net.ns)
                {
                    res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i + 1][j].w);
                    tmpUMValue++;
                    if (j + 1 < this.net.ns)
                    {
                        res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i + 1][j + 1].w);
                        tmpUMValue++;
                    }
                    if (j - 1 >= 0)
                    {
                        res += this.distancia.Calcula(this.net.neurons[i][j].w, this.net.neurons[i + 1][j - 1].w);
                        tmpUMValue++;
                    }
                }
            }
            // Divides by the number of neighbours found. On a 1×1 grid none exist and this is 0/0,
            // which is NaN.
            res /= tmpUMValue;
            return res;
        }

        /// <summary>
        /// Scans every neuron once for the largest Voronoi count, writes it to net.maxFrec, and in
        /// the same pass fills the indicator map when enabled.
        /// </summary>
        private void findMaxFrec()
        {
            int maxFrec = 0;
            // Allocated on every call, so with indicator off the map holds zeros.
            this.valoresIndicador = new double[this.net.neurons.Length][];


            for (int i = 0; i < this.net.neurons.Length; i++)
            {
                valoresIndicador[i] = new double[this.net.neurons[i].Length];
                for (int j = 0; j < this.net.neurons[i].Length; j++)
                {
                    if (maxFrec < this.net.neurons[i][j].voronoiVectors.Count)
                    {
                        maxFrec = this.net.neurons[i][j].voronoiVectors.Count;
                    }

                    //Recalcula Indicador
                    if (this.net.indicator)
                    {
                        this.averageIndicator(i, j);
                    }
                }
            }
            this.net.maxFrec = maxFrec;
        }

        /**
         * @param i Neuron X
         * @param j Neuron Y
         */
        private void averageIndicator(int i, int j)
        {
            double avg = 0;
            for (int a = 0; a < this.net.neurons[i][j].mapedIndicator.Count; a++)
            {
                avg += (double)this.net.neurons[i][j].mapedIndicator[a];
            }

            if (net.neurons[i][j].mapedIndicator.Count != 0)
            {
                // Mean of the mapped indicator values, e.g. values 2 and 4 give 3.
                this.valoresIndicador[i][j] = avg / this.net.neurons[i][j].mapedIndicator.Count;
            }
            else
            {
                // With no mapped values, avg is still 0, so the cell is 0.
                this.valoresIndicador[i][j] = avg;
            }


        }
    }
}
