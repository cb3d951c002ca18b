/*
 * Trains a self-organizing map in batch mode on a square grid of MGBatchNeuron objects. A step
 * clears all Voronoi sets, assigns each input to its lowest-activation neuron, and computes each
 * set's centroid. It then rebuilds every weight vector as an average of centroids, weighted by set
 * size and by a Gaussian of grid distance with the sigma for that step. There are three
 * constructors: one uses supplied parameters, one uses random weights and one uses per-component
 * maxima to initialise neurons. The parameterless-data constructors create a fresh
 * MGBatchSOMParameters.
 */
using System;

namespace SOMComponets.NET.MGBatch
{
    [Serializable]
    public class MGBatchSOM : Net
    {
        /// <summary>
        /// Starting iteration for train; train does not change it, so a caller can set it to
        /// continue the schedule from a later step.
        /// </summary>
        public int t_step;

        //Constructors

        public MGBatchSOM(int numNE, int numNS, Boolean random, SOMParameters somPara)
            : base(numNE, numNS, random, somPara)
        {
            this.ne = numNE;
            this.ns = numNS;
                somParameters = somPara;

            // Sets sigmaTimeToChange to 10, overriding the value in the passed parameters.
            this.somParameters.sigmaTimeToChange = 10;

            // ahora creamos las neuronas
            this.neurons = new MGBatchNeuron[numNS][];
            // numNS rows of numNS neurons, each given its row and column on the grid.
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new MGBatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    this.neurons[i][j] = new MGBatchNeuron(numNE, i, j, random);
                }
            }
        }

        public MGBatchSOM(int numNE, int numNS, Boolean random)
            : base(numNE, numNS, random)
        {
            this.neurons = new MGBatchNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new MGBatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    this.neurons[i][j] = new MGBatchNeuron(numNE, i, j, random);
                }
            }
            // Assigned after the grid is built, replacing any parameters already in somParameters.
            this.somParameters = new MGBatchSOMParameters();
            this.somParameters.sigmaTimeToChange = 10;
        }

        /// <summary>
        /// Builds neurons from per-component maxima of the data instead of a random flag.
        /// </summary>
        public MGBatchSOM(int numNE, int numNS, double[] maxComponentData)
            : base(numNE, numNS, maxComponentData)
        {
            this.neurons = new MGBatchNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new MGBatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    // ns here is the field, not the numNS argument, so this line reads whatever
                    // value the base constructor left in it.
                    this.neurons[i][j] = new MGBatchNeuron(numNE, i, j, maxComponentData, ns);
                }
            }
            this.somParameters = new MGBatchSOMParameters();
            this.somParameters.sigmaTimeToChange = 10;
        }

        /*************************************************************
        * Train l SOM Map with the specified data.
        * Return void
        **************************************************************/

        public void train(double[][] X)
        {
            // Runs one batch step per iteration index from t_step up to iter; the index selects
            // sigma.
            for (int i = t_step; i < iter; i++)
            {
                step(X, i);
            }
        }


        /*************************************************************
         * Step one iteration
         * Return void
         **************************************************************/

        public void step(double[][] X, int t)
        {
            // limpiamos los Voronois
            cleanVoronois();

           

            //  searchWinners
            for (int i = 0; i < X.Length; i++)
            {
                // Assigning every input before computing centroids is required: centroids and the
                // update weights both depend on the complete Voronoi sets.
                this.getWinner(X[i]).addFeature(X[i]);
            }


            //VoYT
            calculateXVoronoi();


            //actualizanos la red
            actualizaRed(t);
            
        }

        /**
         * Method for calculating the centroid of each voronoi
         */
        private void calculateXVoronoi()
        {
            // Centroids must be computed after assignment and before actualizaRed, which reads
            // Xvoronoi.
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    ((MGBatchNeuron)neurons[i][j]).calculaCnetroideVoronoi();
                }
            }
        }


        /**
         * Cleans the voronoi vectors of each neuron
         */
        private void cleanVoronois()
        {
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    // Empties sets from the previous step so inputs are not counted twice.
                    this.neurons[i][j].voronoiVectors.Clear();
                }
            }
        }


        public void actualizaRed(int t)
        {
            // One sigma per step, shared by all neurons updated in this call.
            double sigma = this.somParameters.getSigma(t, this.ns);
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    this.actualizaBatchNeurona((MGBatchNeuron)neurons[i][j], sigma);
                }
            }
        }


        private void actualizaBatchNeurona(MGBatchNeuron n1, double sigma)
        {

            // Computes w = Σ count·h·centroid / Σ count·h over populated neurons, with h =
            // exp(−d/(2σ²)). For example, with σ=1 and d=0 for a neuron with count 3 and centroid
            // [2], h=1, and with d=2 for another with count 1 and centroid [5], h≈0.368. This
            // gives w = (6+1.84)/3.368 ≈ 2.33.
            double[] sumatoria = new double[n1.w.Length];
            double divisorio = 0;
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    // Empty sets are skipped. If every set is empty, divisorio stays 0 and the
                    // division below yields NaN for each component.
                    if (neurons[i][j].voronoiVectors.Count > 0)
                    {
                        double dif = this.getDiference(n1, (MGBatchNeuron)neurons[i][j]);
                        // The Gaussian falls with grid distance; a smaller sigma narrows the
                        // neighbourhood that pulls on this neuron.
                        double exp = Math.Exp(-dif / (2 * Math.Pow(sigma, 2)));
                        divisorio += neurons[i][j].voronoiVectors.Count * exp;
                        for (int k = 0; k < ((MGBatchNeuron)neurons[i][j]).Xvoronoi.Length; k++)
                        {
                            sumatoria[k] += neurons[i][j].voronoiVectors.Count * exp * ((MGBatchNeuron)neurons[i][j]).Xvoronoi[k];
                        }
                    }
                }
            }
            for (int i = 0; i < sumatoria.Length; i++)
            {
                // In-place writes do not affect the other neurons, since no weight vector is read
                // in the sums.
                n1.w[i] = sumatoria[i] / divisorio;
            }
        }


        /// <summary>
        /// Returns magnitude2 of the difference between the two neurons' graphical positions, used
        /// as d in the Gaussian.
        /// </summary>
        private double getDiference(MGBatchNeuron win, MGBatchNeuron other)
        {
            double res = (win.graphicalPos - other.graphicalPos).magnitude2();
            return res;
        }


        public MGBatchNeuron getWinner(double[] x)
        {
            // Strict less-than keeps the earliest neuron in row-major order when activations tie.
            double minActiva = neurons[0][0].getActiva(x);
            MGBatchNeuron winner = (MGBatchNeuron)this.neurons[0][0];
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    if (neurons[i][j].getActiva(x) < minActiva)
                    {
                        winner = (MGBatchNeuron)neurons[i][j];
                        // Records the winner's activacion as the new minimum to beat.
                        minActiva = neurons[i][j].activacion;
                    }
                }
            }
            return winner;
        }
    }
}
