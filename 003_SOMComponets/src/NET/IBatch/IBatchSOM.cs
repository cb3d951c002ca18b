/*
 * Trains a self-organizing map in batch mode on a square grid of IBatchNeuron objects. Each step
 * clears every neuron's Voronoi set and assigns each input to its winning neuron. It then computes
 * each set's centroid and replaces every weight vector with a Gaussian-weighted average of those
 * centroids. The weights in that average use distances between grid positions and the sigma that
 * somParameters gives for the step. train repeats step from t_step up to iter, with the grid and
 * the Voronoi sets shared by all steps.
 */
using System;

namespace SOMComponets.NET.IBatch
{
    [Serializable]
    public class IBatchSOM : Net
    {
        /// <summary>
        /// First iteration index used by train; train reads it but does not advance it, so setting
        /// it makes a later call start the sigma schedule partway through.
        /// </summary>
        public int t_step;

        //Constructors

        public IBatchSOM(int numNE, int numNS, Boolean random, SOMParameters somPara)
            : base(numNE, numNS, random, somPara)
        {
            this.ne = numNE;
            this.ns = numNS;
                somParameters = somPara;

            // Sets the sigma schedule parameter to 10, whatever value the passed parameters held.
            this.somParameters.sigmaTimeToChange = 10;

            // ahora creamos las neuronas
            this.neurons = new IBatchNeuron[numNS][];
            // The grid is square: numNS rows of numNS neurons, each built with its own row and
            // column.
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new IBatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    this.neurons[i][j] = new IBatchNeuron(numNE, i, j, random);
                }
            }
        }

        public IBatchSOM(int numNE, int numNS, Boolean random)
            : base(numNE, numNS, random)
        {
            this.neurons = new IBatchNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                this.neurons[i] = new IBatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    this.neurons[i][j] = new IBatchNeuron(numNE, i, j, random);
                }
            }
            // Runs after the grid is built and replaces any parameters already in somParameters
            // with a fresh IBatchSOMParameters.
            this.somParameters = new IBatchSOMParameters();
            this.somParameters.sigmaTimeToChange = 10;
        }


        /*************************************************************
        * Train l SOM Map with the specified data.
        * Return void
        **************************************************************/

        public void train(double[][] X)
        {
            // Each pass is one full batch step over all of X, and i is the step index that sets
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
                // Each input joins the Voronoi set of exactly one neuron, its winner. The sizes of
                // these sets weight the update in actualizaRed, so assignment must finish before
                // centroids are computed.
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
            // Must run after every input has been assigned, since each centroid is taken over a
            // neuron's complete Voronoi set.
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    ((IBatchNeuron)neurons[i][j]).calculaCnetroideVoronoi();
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
                    // Clearing first stops inputs from the previous step from being counted again.
                    this.neurons[i][j].voronoiVectors.Clear();
                }
            }
        }


        public void actualizaRed(int t)
        {
            // Sigma is fetched once per step, so every neuron in this step is updated with the
            // same neighbourhood width.
            double sigma = this.somParameters.getSigma(t, this.ns);
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    this.actualizaBatchNeurona((IBatchNeuron)neurons[i][j], sigma);
                }
            }
        }


        private void actualizaBatchNeurona(IBatchNeuron n1, double sigma)
        {

            // New weight = Σ count·h·centroid / Σ count·h, with h = exp(−d/(2σ²)) and d the value
            // from getDiference. For example, with σ=1 and two populated neurons: A has count 2,
            // centroid [1], d=0, so h=1; B has count 1, centroid [4], d=2, so h≈0.368. The weight
            // becomes (2+1.472)/2.368 ≈ 1.466.
            double[] sumatoria = new double[n1.w.Length];
            double divisorio = 0;
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    // Neurons with empty Voronoi sets add nothing. If X is empty, no set has
                    // members, divisorio stays 0 and every weight becomes 0/0, which is NaN.
                    if (neurons[i][j].voronoiVectors.Count > 0)
                    {
                        double dif = this.getDiference(n1, (IBatchNeuron)neurons[i][j]);
                        double exp = Math.Exp(-dif / (2 * Math.Pow(sigma, 2)));
                        divisorio += neurons[i][j].voronoiVectors.Count * exp;
                        for (int k = 0; k < ((IBatchNeuron)neurons[i][j]).Xvoronoi.Length; k++)
                        {
                            sumatoria[k] += neurons[i][j].voronoiVectors.Count * exp * ((IBatchNeuron)neurons[i][j]).Xvoronoi[k];
                        }
                    }
                }
            }
            for (int i = 0; i < sumatoria.Length; i++)
            {
                // Overwriting w in place does not change other neurons' updates, because the sums
                // use only centroids, set sizes and grid positions.
                n1.w[i] = sumatoria[i] / divisorio;
            }
        }


        /// <summary>
        /// Distance on the grid, not in input space: magnitude2 of the difference of the two
        /// neurons' graphical positions.
        /// </summary>
        private double getDiference(IBatchNeuron win, IBatchNeuron other)
        {
            double res = (win.graphicalPos - other.graphicalPos).magnitude2();
            return res;
        }


        public IBatchNeuron getWinner(double[] x)
        {
            // Starts from neuron [0][0] and replaces it only on a strictly smaller activation, so
            // on a tie the first neuron in row-major order wins.
            double minActiva = neurons[0][0].getActiva(x);
            IBatchNeuron winner = (IBatchNeuron)this.neurons[0][0];
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    if (neurons[i][j].getActiva(x) < minActiva)
                    {
                        winner = (IBatchNeuron)neurons[i][j];
                        // Keeps the new winner's activacion as the running minimum for later
                        // comparisons.
                        minActiva = neurons[i][j].activacion;
                    }
                }
            }
            return winner;
        }
    }
}
