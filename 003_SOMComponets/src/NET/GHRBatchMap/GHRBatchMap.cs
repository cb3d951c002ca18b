/*
 * Trains a square self-organising map in batch mode: each pass assigns every input vector to the
 * neuron whose activation is lowest and collects it in that neuron's voronoiVectors. It then
 * computes each neuron's Voronoi centroid and sets every weight vector to a neighbourhood-weighted
 * average of those centroids. The kernel width comes from somParameters.getSigma for the pass
 * index. One constructor builds a larger grid from an existing map, and the others build a fresh
 * numNS by numNS grid.
 */
using System;

namespace SOMComponets.NET.GHRBatchMap
{
    [Serializable]
    public class GHRBatchMap : Net
    {
        /// <summary>
        /// train starts its loop at this value instead of zero; nothing in this class changes it.
        /// </summary>
        public int t_step;

        /// <summary>
        /// The new grid has side 2*ns-1 of the given map, so a 3 by 3 map yields 5 by 5, and its
        /// neurons are created from ne and their indices only.
        /// </summary>
        public GHRBatchMap(GHRBatchMap lastLayer)
        {
            this.ne = lastLayer.ne;
            this.ns = 2 * lastLayer.ns - 1;
            this.somParameters = lastLayer.somParameters;

            neurons = new GHRBatchMapNeuron[2 * lastLayer.ns - 1][];

            for (int i = 0; i < this.neurons.Length; i++)
            {
                this.neurons[i] = new GHRBatchMapNeuron[2 * lastLayer.ns - 1];
                for (int j = 0; j < this.neurons[i].Length; j++)
                {
                    this.neurons[i][j] = new GHRBatchMapNeuron(ne, i, j);
                }
            }

        }

        public GHRBatchMap(int numNE, int numNS, bool random, SOMParameters somPara) : base(numNE, numNS, random, somPara)
        {
            this.ne = numNE;
            this.ns = numNS;
            this.somParameters = somPara;
            // Writes 10 into the supplied parameters object rather than into a new one.
            this.somParameters.sigmaTimeToChange = 10;

            neurons = new GHRBatchMapNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new GHRBatchMapNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    this.neurons[i][j] = new GHRBatchMapNeuron(numNE, i, j, random);
                }
            }
        }

        public GHRBatchMap(int numNE, int numNS, bool random) : base(numNE, numNS, random)
        {

            neurons = new GHRBatchMapNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new GHRBatchMapNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    this.neurons[i][j] = new GHRBatchMapNeuron(numNE, i, j, random);
                }
            }

            this.somParameters = new GHRBatchMapParameters();
            this.somParameters.sigmaTimeToChange = 10;
        }

        public GHRBatchMap(int numNE, int numNS, double[] maxComponentData) : base(numNE, numNS, maxComponentData)
        {

            neurons = new GHRBatchMapNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new GHRBatchMapNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    this.neurons[i][j] = new GHRBatchMapNeuron(numNE, i, j, maxComponentData, this.ns);
                }
            }

            this.somParameters = new GHRBatchMapParameters();
            this.somParameters.sigmaTimeToChange = 10;
        }


        /// <summary>
        /// Calls step for each t from t_step up to iter-1; if t_step is already at or past iter,
        /// nothing runs.
        /// </summary>
        public void train(double[][] X)
        {

            for (int t = this.t_step; t < iter; t++)
            {
                this.step(X, t);
            }

        }

        public void step(double[][] X, int t)
        {
            // The sets must be emptied first, or vectors from earlier passes would still count
            // towards the centroids and counts.
            this.cleanVoronois();

            for (int i = 0; i < X.Length; i++)
            {
                this.getWinner(X[i]).addFeature(X[i]);
            }

            // Centroids need every sample assigned, and the weight update needs every centroid, so
            // these steps keep this order.
            calculateXVoronoi();
            actualizaRed(t);
        }

        private void calculateXVoronoi()
        {
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {
                    ((GHRBatchMapNeuron)this.neurons[i][j]).calculaCnetroideVoronoi();
                }
            }
        }

        private void cleanVoronois()
        {
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {
                    this.neurons[i][j].voronoiVectors.Clear();
                }
            }
        }

        public void actualizaRed(int t)
        {
            // Sigma is fixed for the whole pass, so all neurons are updated with the same kernel
            // width.
            double s = somParameters.getSigma(t, ns);

            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {

                    actualizaGHRBatchMapNeurona((GHRBatchMapNeuron)neurons[i][j], s);
                }
            }
        }

        /// <summary>
        /// Only the counts and Xvoronoi of other neurons are read, not their w, so updating neurons
        /// one by one in place gives the same result as updating them together.
        /// </summary>
        private void actualizaGHRBatchMapNeurona(GHRBatchMapNeuron n1, double sigma)
        {
            double[] numerador = new double[n1.w.Length];
            double denominador = 0;

            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    // Neurons with no assigned vectors add nothing to either sum.
                    if (neurons[i][j].voronoiVectors.Count > 0)
                    {
                        GHRBatchMapNeuron other = (GHRBatchMapNeuron)neurons[i][j];
                        double divergencia = this.getDiference(n1, other);
                        // With sigma 1 and divergence 2, h is exp(-1), about 0.37; a neuron
                        // compared with itself has divergence 0 and h 1.
                        double h = Math.Exp(-divergencia / (2 * Math.Pow(sigma, 2)));
                        // Each centroid is weighted by its sample count, so a neuron holding 3
                        // vectors at h 0.37 adds about 1.1.
                        denominador += neurons[i][j].voronoiVectors.Count * h;

                        for (int k = 0; k < other.Xvoronoi.Length; k++)
                        {
                            numerador[k] += neurons[i][j].voronoiVectors.Count * h * other.Xvoronoi[k];
                        }
                    }
                }
            }

            // If no neuron has any vectors, for example when X is empty, the denominator stays 0
            // and every weight becomes NaN.
            for (int k = 0; k < numerador.Length; k++)
            {
                n1.w[k] = numerador[k] / denominador;
            }

        }

        private double getDiference(GHRBatchMapNeuron win, GHRBatchMapNeuron other)
        {            
            double r = (win.graphicalPos - other.graphicalPos).magnitude2();

            return r;
        }

        public GHRBatchMapNeuron getWinner(double[] x)
        {
            // Because the test is strict, a tie keeps the earlier neuron in row-major order,
            // starting from [0][0].
            double min = neurons[0][0].getActiva(x);
            GHRBatchMapNeuron win = (GHRBatchMapNeuron)neurons[0][0];

            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    if (neurons[i][j].getActiva(x) < min)
                    {
                        win = (GHRBatchMapNeuron)neurons[i][j];
                        min = neurons[i][j].activacion;
                    }
                }
            }

            return win;
        }
    }
}
