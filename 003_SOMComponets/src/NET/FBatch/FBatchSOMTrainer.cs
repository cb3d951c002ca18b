/*
 * Trains a self-organizing map in batch mode over the data set X, working on the network held by
 * garderelUserControl. train runs the fuzzy step once per epoch: it measures every neuron-to-datum
 * distance, turns those distances into membership degrees, then has each neuron recompute its
 * centre. trainWithOutDraw instead runs the crisp batch epoch, where each datum joins its winner's
 * Voronoi set and every weight becomes a neighbourhood-weighted mean of Voronoi centroids. Both
 * can end with k-means passes that move each neuron holding data straight to its centroid. The
 * inherited t_step and i_step counters advance with each step and return to zero when a run ends.
 */
using System;

namespace SOMComponets.NET.FBatch
{
    [Serializable()]
    public class FBatchSOMTrainer:SOMTrainer  
    {
        
        /// <summary>
        /// Used in step's exponent 2/(m-1), which is 2 when m is 2, and passed to
        /// calculaCentroDifuso.
        /// </summary>
        private double m=2;
        


        public FBatchSOMTrainer()
		{
            algorithm = "Batch";
		}

        
        
        private void setToolTextBatch(String text)
        {
            toolLabelBatch.Text = text;
        }

        private void drawNet(int t, int i)
        {
            // The displayed iteration is one-based, so epoch 0 shows as 1.
            garderelUserControl.iteracion = t+1;
            garderelUserControl.datoPresentado = i;
            garderelUserControl.glDraw();
        }
        public void step(int t)
        {
            // All neuron-to-datum distances are computed before any membership, because each
            // membership reads the distances of every neuron to the same datum.
            double[][][] distanciasClusterDato = getdistanciasClusterDatos();
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    for (int d = 0; d < X.Length; d++)
                    {
                        double distanciaClusterId = distanciasClusterDato[i][j][d];
                        double den = 0;
                        // getSigma depends only on t here, so every datum in this epoch uses the
                        // same neighbourhood threshold.
                        double sigma = garderelUserControl.net.somParameters.getSigma(t, garderelUserControl.net.ns);
                        for (int k = 0; k < garderelUserControl.net.ns; k++)
                        {
                            for (int l = 0; l < garderelUserControl.net.ns; l++)
                            {
                                double dst = getDiference((FBatchNeuron)garderelUserControl.net.neurons[i][j], (FBatchNeuron)garderelUserControl.net.neurons[k][l]);

                                // Only neurons within grid distance sigma of (i,j) add to den, and
                                // (i,j) itself, at distance 0, adds a term of 1 when sigma is not
                                // negative. Example with m = 2: a datum at distance 2 from (i,j),
                                // plus one in-range neighbour at distance 4, gives den = 1 +
                                // (2/4)^2 = 1.25, so the membership is 0.8.
                                if (dst <= sigma)
                                    den += Math.Pow(distanciaClusterId / distanciasClusterDato[k][l][d], (2 / (m - 1)));
                                // ojo si la diferencia dst no es menor o igual a sigma omite la funcion de pertenencia , o sea queda 0
                            }
                        }

                        ((FBatchNeuron)garderelUserControl.net.neurons[i][j]).DataMemberShip[d] = 1.0/den;
                    }
                }
            }

            // Centres are recomputed only after every DataMemberShip entry for this epoch is
            // written, so calculaCentroDifuso reads a complete set.
            recalculaCentros();

            i_step = 0;
            t_step += 1;
            garderelUserControl.glDraw();
        }
        private void recalculaCentros()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    ((FBatchNeuron)garderelUserControl.net.neurons[i][j]).calculaCentroDifuso(X, m);
                }
            }

        }
        private double[][][] getdistanciasClusterDatos()
        {
            // Indexed [row][column][datum], this holds ns × ns × X.Length Euclidean distances
            // between each neuron's weights w and each datum.
            double[][][] estimadorUjk_k = new double[garderelUserControl.net.ns][][];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                estimadorUjk_k[i] = new double[garderelUserControl.net.ns][];
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    estimadorUjk_k[i][j] = new double[X.Length];
                    for (int d = 0; d < X.Length; d++)
                        estimadorUjk_k[i][j][d] = euclideanDistance(garderelUserControl.net.neurons[i][j].w, X[d]);
                }
            }

            return estimadorUjk_k;

        }
        /// <summary>
        /// The loop runs over dato1's length, so dato2 must have at least as many entries.
        /// </summary>
        public double euclideanDistance(double[] dato1, double[] dato2)//distancia entre nueva neurona con respecto ala neurona i,j
        {
            double im = 0;
            for (int i = 0; i < dato1.Length; i++)
            {
                im += Math.Pow((dato2[i] - dato1[i]), 2);
            }
            return (Math.Sqrt(im));
        }

        /// <summary>
        /// Unlike train, each epoch here uses the crisp Voronoi batch update and records its
        /// quantization error through calculateError.
        /// </summary>
        public override  void  trainWithOutDraw()
        {
            quantizatioError = new System.Collections.ArrayList();
            for (int t = t_step; t < garderelUserControl.net.iter; t ++)
            {
                setToolTextBatch("" +garderelUserControl.net.iterAllSamples);
                this.stepAllSamplesWithOutDraw(t);
                calculateError();
            }
           

            // Optional refinement: doKameasIter extra passes in which each neuron holding data
            // jumps to its Voronoi centroid, with no neighbourhood smoothing.
            if (doKmeans)
            {
                for (int i = 0; i < doKameasIter; i++)
                {
                    this.stepAllSamplesAsKMeansWithOutDraw();
                }
            }

            somEval.calculateIndividualsErrors(garderelUserControl.net);
            // The counters return to zero so the next run starts from epoch 0, which also discards
            // the increments made by the k-means passes.
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        public  override void stepAllSamplesWithOutDraw(int t)
        {
            // Voronoi sets are emptied first, or data assigned in earlier epochs would inflate the
            // counts that weight actualizaBatchNeurona's sums.
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                FBatchNeuron winner = this.getWinner(X[i]);
                winner.addFeature(X[i]);
            }

            // Centroids are computed once every datum is assigned and before actualizaRed reads
            // them.
            calculateXVoronoi();
            actualizaRed(t);
        }


        /// <summary>
        /// Each epoch here runs the fuzzy step rather than the Voronoi batch update, and step
        /// itself advances t_step and redraws.
        /// </summary>
        public override void train()
        {
            quantizatioError = new System.Collections.ArrayList();
            for (int t = t_step; t < garderelUserControl.net.iter; t ++)
            {
                this.setToolTextBatch("" +garderelUserControl.net.iterAllSamples);
                step(t);
            }
            

            if (doKmeans)
            {
                for (int i = 0; i < doKameasIter; i++)
                {
                    this.stepAllSamplesAsKMeans();
                }
            }
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        public  override void stepAllSamples(int t)
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                FBatchNeuron winner = this.getWinner(X[i]);
                winner.addFeature(X[i]);
            }

            calculateXVoronoi();
            actualizaRed(t);
            i_step = 0;
            t_step += 1;
            garderelUserControl.glDraw();
        }
        /// <summary>
        /// Runs the same epoch as stepAllSamples(int) but takes its time from t_step, so repeated
        /// calls move the neighbourhood schedule forward one epoch at a time.
        /// </summary>
        public override void stepAllSamples()
        {

            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                FBatchNeuron winner = this.getWinner(X[i]);
                winner.addFeature(X[i]);
            }

            calculateXVoronoi();
            actualizaRed(t_step);
            i_step = 0;
            t_step += 1;
            garderelUserControl.glDraw();
        
        }
        private void stepAllSamplesAsKMeans()
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                FBatchNeuron winner = this.getWinner(X[i]);
                winner.addFeature(X[i]);
            }
            calculateXVoronoi();
            // Neurons left without data keep their weights unchanged.
            upDateRedAsKameans();
            i_step = 0;
            t_step += 1;
            garderelUserControl.glDraw();

        }
        private void stepAllSamplesAsKMeansWithOutDraw()
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                FBatchNeuron winner = this.getWinner(X[i]);
                winner.addFeature(X[i]);
            }
            calculateXVoronoi();
            upDateRedAsKameans();
            i_step = 0;
            t_step += 1;
           

        }


        /// <summary>
        /// Each neuron refreshes Xvoronoi from its own Voronoi set through calculaCnetroideVoronoi,
        /// and both the neighbourhood update and the k-means update read these values.
        /// </summary>
        private void calculateXVoronoi()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    ((FBatchNeuron)garderelUserControl.net.neurons[i][j]).calculaCnetroideVoronoi();
                }
            }

        }

        private void cleanVoronois()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    garderelUserControl.net.neurons[i][j].voronoiVectors.Clear();
                    garderelUserControl.net.neurons[i][j].voronoiActivations.Clear();
                }
            }
        }

        public void actualizaRed(int t)
        {
            // sigma is read once per epoch and shared by every neuron's update.
            double sigma = garderelUserControl.net.somParameters.getSigma(t, garderelUserControl.net.ns);//tiene la vecindad en ese tiempo

            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    actualizaBatchNeurona((FBatchNeuron)garderelUserControl.net.neurons[i][j], sigma);
                }
            }
        }
        private void upDateRedAsKameans()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    actualizaBatchNeuronaAsKMeans((FBatchNeuron)garderelUserControl.net.neurons[i][j]);
                }
            }
        }

        /// <summary>
        /// Sets w to the mean of all Voronoi centroids, each weighted by its set size times a
        /// Gaussian of grid distance, h = exp(-dst / (2 sigma^2)), counting only neurons that
        /// received data. The sum reads only Xvoronoi, counts and graphicalPos, never w, so
        /// updating neurons one by one in actualizaRed does not disturb later updates. Example with
        /// sigma = 1: n1 holds 3 vectors with centroid 2, and a neighbour at dst 2 holds 1 vector
        /// with centroid 6. Then h = e^-1 ≈ 0.368, divisor = 3.368, sum = 6 + 2.207 = 8.207, and w
        /// ≈ 2.437.
        /// </summary>
        private void actualizaBatchNeurona(FBatchNeuron n1, double sigma)//centroides
        {
            double[] den = new double[n1.w.Length];

            double divisor = 0;
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].voronoiVectors.Count > 0)
                    {
                        double dst = getDiference(n1, ((FBatchNeuron)garderelUserControl.net.neurons[i][j]));
                        double hik = Math.Exp(-(dst / (2 * Math.Pow(sigma, 2))));
                        divisor += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * hik;
                        for (int l = 0; l < ((FBatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi.Length; l++)
                        {
                            den[l] += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * hik * ((FBatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi[l];
                        }
                    }
                }
            }
            for (int i = 0; i < den.Length; i++)
            {
                n1.w[i] = (den[i]) / (divisor);
            }

        }
        private void actualizaBatchNeuronaAsKMeans(FBatchNeuron n1)//centroides
        {
            // se actua solo en la neurona ganadora y no en la vecindad
                if (n1.voronoiVectors.Count > 0)
                {
                        for (int l = 0; l < n1.w.Length; l++)
                        {
                            n1.w[l] = n1.Xvoronoi[l];
                        }
                   
                }
            

        }
        private double getDiference(FBatchNeuron win, FBatchNeuron other)
        {
            // Compares the two neurons' graphicalPos, not their weights, and returns magnitude2 of
            // the difference.
            double d = (win.graphicalPos - other.graphicalPos).magnitude2();
            return (d);

        }
        /// <summary>
        /// Returns the neuron with the lowest getActiva value for x, scanning rows then columns
        /// from neurons[0][0]; the strict &lt; keeps the earliest neuron on ties.
        /// </summary>
        public FBatchNeuron getWinner(Double[] x)
        {
            double minVal = garderelUserControl.net.neurons[0][0].getActiva(x);
            FBatchNeuron n = (FBatchNeuron)garderelUserControl.net.neurons[0][0];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].getActiva(x) < minVal)
                    {
                        n = (FBatchNeuron)garderelUserControl.net.neurons[i][j];
                        minVal = garderelUserControl.net.neurons[i][j].activacion;
                    }
                }
            }
            return n;

        }




    }
}
