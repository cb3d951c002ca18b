/*
 * Batch self-organising map on a square ns by ns grid of BatchNeuron. Each step empties every
 * neuron's Voronoi set, assigns every sample to its best-matching neuron, and averages each set
 * into a centroid. It then recomputes every weight as a Gaussian-weighted mean of those centroids,
 * weighted by distance on the grid. train runs step for t from t_step up to iter, and
 * somParameters.getSigma gives the neighbourhood width for each t.
 */
using System;

namespace SOMComponets.NET.Batch
{
    [Serializable]
    public class BatchSOM : Net
    {
        /// <summary>
        /// First step index that train uses, so a nonzero value skips the earlier steps.
        /// </summary>
        public int t_step = 0;

        public BatchSOM(int numNE, int numNS,  bool random, SOMParameters somPara):
            base(numNE, numNS, random, somPara)
        {
            ne = numNE;
            ns = numNS;
            this.somParameters = somPara;
            this.somParameters.sigmaTimeToChange = 10;
            // Replaces the base grid with BatchNeuron objects, since every later step casts the
            // neurons to that type.
            neurons = new BatchNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                neurons[i] = new BatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    neurons[i][j] = new BatchNeuron(numNE, i, j, random);
                }
            }
        }

        public BatchSOM(int numNE, int numNS, bool random) : 
            base(numNE, numNS, random)
        {
            neurons = new BatchNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                neurons[i] = new BatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    neurons[i][j] = new BatchNeuron(numNE, i, j, random);
                }
            }

            // This runs after the base constructor, so whatever somParameters held is replaced by
            // a new BatchSOMParameters.
            this.somParameters = new BatchSOMParameters();
            this.somParameters.sigmaTimeToChange = 10;

        }

        public BatchSOM(int numNE, int numNS, double[] maxComponentData) :
            base(numNE, numNS, maxComponentData)
        {
            neurons = new BatchNeuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                neurons[i] = new BatchNeuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    // These neurons are initialised from maxComponentData and the grid size ns
                    // instead of from a random flag.
                    neurons[i][j] = new BatchNeuron(numNE, i, j, maxComponentData, ns);
                }
            }

            this.somParameters = new BatchSOMParameters();
            this.somParameters.sigmaTimeToChange = 10;

        }
        /// <summary>
        /// Training
        /// </summary>
        /// <param name="X">Array of arrays in the form [[x11,x12..,x1,p],.....,[xn1,xn2..,xn,p]]</param>
        public void train(double[][] X)
        {
            for (int i = t_step; i < iter; i++)
            {
                step(X, i);
            }
        }

        public void step(double[][] X, int t)
        {
            // The order matters: the sets must be empty before assignment, centroids need the full
            // assignment, and the weight update reads both the counts and the centroids.
            cleanVoronois();
            for (int i = 0; i < X.Length; i++) {
                BatchNeuron n1;
                n1 = getWinner(X[i]);
                n1.addFeature(X[i]);
            }
            calculateXVoronoi();
            actualizaRed(t);
        }

        private void calculateXVoronoi() {
            for (int i = 0; i < ns; i++) {
                for (int j = 0; j < ns; j++) {
                    ((BatchNeuron)neurons[i][j]).calculaCnetroideVoronoi();   
                }
            }
        }

        private void cleanVoronois() { 
            for(int i =0; i<ns; i++){
                for (int j = 0; j < ns; j++) {
                    neurons[i][j].voronoiVectors.Clear();
                }
            }                    
        }

        public void actualizaRed(int t) {
            // Sigma is computed once per step and shared by every neuron, so all updates in a step
            // use the same neighbourhood width.
            double sigma = somParameters.getSigma(t, ns);
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {
                    actualizaBatchNeurona((BatchNeuron)neurons[i][j], sigma);
                }
            }
        }

        /// <summary>
        /// Sets the new w to the sum of count_k * h_k * centroid_k divided by the sum of count_k *
        /// h_k, over the non-empty regions, where h_k = exp(-d / (2 * sigma^2)) and d comes from
        /// getDiference. With sigma = 1, a region at d = 2 holding 5 vectors weighs 5 * e^-1, about
        /// 1.84, and the neuron's own region with 3 vectors weighs 3.
        /// </summary>
        private void actualizaBatchNeurona(BatchNeuron n1, double sigma)
        {
            double[] newW = new double[n1.w.Length];
            double normalizeVar = 0;
            for (int k = 0; k < ns; k++)
            {
                for (int l = 0; l < ns; l++)
                {                    
                    // Regions with no vectors add nothing. Because step assigns every sample
                    // first, at least one region has vectors whenever X has rows.
                    if (neurons[k][l].voronoiVectors.Count > 0)
                    {
                        double distance = getDiference(n1, (BatchNeuron)neurons[k][l]);
                        double gausVar = Math.Exp(- distance / (2 * Math.Pow(sigma, 2)));
                        normalizeVar += neurons[k][l].voronoiVectors.Count * gausVar;
                        for (int m = 0; m < ((BatchNeuron)neurons[k][l]).Xvoronoi.Length; m++)
                        {
                            newW[m] += neurons[k][l].voronoiVectors.Count * gausVar
                                * (((BatchNeuron)neurons[k][l]).Xvoronoi[m]);
                        }
                    }
                }
            }

            for (int i = 0; i < newW.Length; i++)
            {
                n1.w[i] = newW[i] / normalizeVar;
            }
        }

        private double getDiference(BatchNeuron win, BatchNeuron other) {
            // Measured between grid positions rather than weights, so the neighbourhood depends
            // only on the layout.
            double diference = (win.graphicalPos - other.graphicalPos).magnitude2();
            return diference;
        }


        public BatchNeuron getWinner(double[] x)
        {
            // Starts from neuron [0][0] and replaces it only on a strictly smaller activation, so
            // ties go to the first neuron in row-major order.
            double minActiva = neurons[0][0].getActiva(x);
            BatchNeuron winner = (BatchNeuron)neurons[0][0];
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {
                    if (neurons[i][j].getActiva(x) < minActiva)
                    {
                        winner = (BatchNeuron)neurons[i][j];
                        // Reads activacion rather than the returned value, so it relies on
                        // getActiva having just stored its result there.
                        minActiva = neurons[i][j].activacion;
                    }
                }
            }
            return winner;
        }
    }
}
