/*
 * Trains a self-organizing map in batch mode: each epoch assigns every row of X to its
 * lowest-activation neuron, notes which neuron came second, and then recomputes all weight vectors
 * at once from the neurons' Voronoi centroids. Winner and second-winner pairs accumulate in M for
 * the whole run, and each epoch derives O, G, powerMatrixG and L from M, with entries of G
 * weighting the neighborhood sums. train() and trainWithOutDraw() build M, run the epochs and may
 * finish with k-means passes, and train() then opens a form showing the matrices.
 */
using System;
using System.Collections;
using System.Linq;

using System.Windows.Forms;
using SOMComponets.Forms;

namespace SOMComponets.NET.IBatch
{
     /// <summary>
     /// Unlike the base class, t here counts epochs rather than single samples, and t_step rises by
     /// one per epoch.
     /// </summary>
     [Serializable]
    public class IBatchSOMTrainer:SOMTrainer

    {
        /// <summary>
        /// M is k×k; M[a][b] becomes 1 once neuron a is second winner for a sample won by neuron b,
        /// and only buildM clears it.
        /// </summary>
        public double[][] M;
        /// <summary>
        /// O holds the column sums of M and is at least 1 after buildO, because the diagonal is
        /// counted.
        /// </summary>
        public double[] O;
        /// <summary>
        /// G is rebuilt each epoch, and the update rules read G[ns*u+v][0] as the factor for neuron
        /// (u,v).
        /// </summary>
        public double[][] G;
        public double[][] powerMatrixG;

        public double[] L;
        /// <summary>
        /// k is ns*ns and is set by buildM; every matrix loop runs to k, so buildM must come before
        /// calculateG.
        /// </summary>
        int k;


        /// <summary>
        /// This is the exponent for powerMatrixG; pow returns G itself for any value of 1 or less.
        /// </summary>
        int powerG = 5;

        /// <summary>
        /// This is the share of each G entry taken from M in buildG_WithD; the other 1 - alfaD is
        /// spread evenly over all k rows.
        /// </summary>
        double alfaD = 0.85;

        bool buildGWinthD=true;

        bool updateWinthVoronois=false;

        /// <summary>
        /// actualizaRed checks this before updateWinthVoronois, so it wins when both are true.
        /// </summary>
        bool updateWithPowInD = true;

 
    

        /// <summary>
        /// getWinner sets this as a side effect and updateM reads it, so updateM must follow the
        /// getWinner call for the same sample.
        /// </summary>
        IBatchNeuron secondWinner;



        /// <summary>
        /// alfaD keeps its default of 0.85; the flags choose how G is built and which update rule
        /// actualizaRed applies.
        /// </summary>
        public IBatchSOMTrainer(int powerG_,bool buildGWinthD_,bool updateWinthVoronois_,bool updateWithPowInD_):base()
        {
            algorithm = "Batch";
            powerG = powerG_;
            buildGWinthD = buildGWinthD_;
            updateWinthVoronois = updateWinthVoronois_;
            updateWithPowInD = updateWithPowInD_;
        }


        private void setToolTextBatch(string text)
        {

            toolLabelBatch.Text = text;
            
        }

        private void drawNet(int t, int i)
        {
            garderelUserControl.iteracion = t + 1;
            garderelUserControl.datoPresentado = i;
            garderelUserControl.glDraw();

        }




        public override void trainWithOutDraw()
        {

            // M must exist before the first epoch because updateM writes into it; rebuilding it
            // also drops pairs from an earlier run.
            buildM();

            quantizatioError = new ArrayList();

            // Each t is a full pass over X, and the same t selects the neighborhood width through
            // getSigma.
            for (int t = t_step; t < garderelUserControl.net.iter; t++)
            {


                setToolTextBatch("" + garderelUserControl.net.iterAllSamples);

                stepAllSamplesWithOutDraw(t);
                calculateError();
            }

             // These passes move each neuron to its own centroid with no neighborhood term and
             // never touch M.
             if(doKmeans)
                    for (int l = 0; l < doKameasIter; l++)
                        stepAllSamplesAsKMeansWithOutDraw();
                
            somEval.calculateIndividualsErrors(garderelUserControl.net);

            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        public override void stepAllSamplesWithOutDraw(int t)
        {
             
            IBatchNeuron win;
            // The lists are cleared so that this epoch's centroids come only from this pass's
            // assignments.
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                win = getWinner(X[i]);
                win.addFeature(X[i]);
                updateM(win);
            }

            // All centroids must exist before actualizaRed, since each neuron's update reads every
            // other neuron's centroid.
            calculateXVoronoi();
            actualizaRed(t);
        }



        public  override void train()

        {


            buildM();





            quantizatioError = new ArrayList();

            for (int t = t_step; t < garderelUserControl.net.iter; t++)
            {


                setToolTextBatch("" + garderelUserControl.net.iterAllSamples);

                stepAllSamples(t);
                calculateError();
            }

            if(doKmeans)
                    for (int l = 0; l < doKameasIter; l++)
                        stepAllSamplesAsKMeans();
                
            somEval.calculateIndividualsErrors(garderelUserControl.net);

            t_step = 0;
            i_step = 0;

            garderelUserControl.training = false;

            // If no epoch ran, G, powerMatrixG, O and L are still null when they are handed to the
            // form.
            frmVoronoiNetInducer frmvinducer = new frmVoronoiNetInducer(garderelUserControl.net, X,M,G,powerMatrixG, O, L,powerG,buildGWinthD, true);
            frmvinducer.Show();
           
        }




        /// <summary>
        /// An empty M, built before the epochs of train() and of trainWithOutDraw().
        /// </summary>
        void buildM()
        {
            // Example: ns = 3 gives k = 9, with one row and one column per neuron, indexed ia*ns +
            // ja.
            k = garderelUserControl.net.ns * garderelUserControl.net.ns;


            //matriz Mij

            M = new double[k][];
            for (int k1 = 0; k1 < k; k1++)
            {
                M[k1] = new double[k];
            }
        }

        private void updateM(IBatchNeuron win)
        {
             // The grid position is flattened row by row: with ns = 3, winner (1,2) is index 5 and
             // second winner (0,0) is index 0, so M[0][5] becomes 1; repeating the pair changes
             // nothing.
             int index_1 = win.ia * garderelUserControl.net.ns + win.ja;

                int secW = secondWinner.ia * garderelUserControl.net.ns + secondWinner.ja;

                    M[secW][index_1] = 1;
              
           
           
        }

        public override void stepAllSamples(int t)
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                IBatchNeuron win = getWinner(X[i]);
                win.addFeature(X[i]);
                updateM(win);
            }

            calculateXVoronoi();
            actualizaRed(t);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();



        }

        /// <summary>
        /// This uses t_step as the epoch for sigma and then advances it, so repeated calls walk the
        /// schedule one epoch at a time; M must already be built.
        /// </summary>
        public override void stepAllSamples()
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                IBatchNeuron win = getWinner(X[i]);
                win.addFeature(X[i]);
                updateM(win);
            }

            calculateXVoronoi();
            actualizaRed(t_step);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();



        }
        /// <summary>
        /// There is no updateM call here, so k-means passes leave M unchanged.
        /// </summary>
        void stepAllSamplesAsKMeans()
        {
            
            cleanVoronois();

            for (int i = 0; i < X.Length; i++)
                getWinner(X[i]).addFeature(X[i]);

            calculateXVoronoi();
            upDateRedAsKameans();
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();


        }
        void stepAllSamplesAsKMeansWithOutDraw()
        {

            cleanVoronois();

            for (int i = 0; i < X.Length; i++)
                getWinner(X[i]).addFeature(X[i]);

            calculateXVoronoi();
            upDateRedAsKameans();
            i_step = 0;
            t_step++;
            



        }




       

        /// <summary>
        /// A single step here is a whole epoch, because the weight update reads the centroids of
        /// all neurons and so waits until every sample is assigned.
        /// </summary>
        public override void stepOneSample() 
        {
            IBatchNeuron win;
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                win = getWinner(X[i]);
                win.addFeature(X[i]);
                updateM(win);
            }

            calculateXVoronoi();
            actualizaRed(t_step);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();



        }

        /// <summary>
        /// Each neuron computes Xvoronoi from the vectors added this epoch; the update rules read
        /// it only from neurons whose list is non-empty.
        /// </summary>
        void calculateXVoronoi()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    
                    ((IBatchNeuron)garderelUserControl.net.neurons[i][j]).calculaCnetroideVoronoi();
                }

            }
        }

        void cleanVoronois()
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

            // calculateG runs once per epoch, before the neuron loop, so all neurons in an epoch
            // see the same G.
            double sigma = garderelUserControl.net.somParameters.getSigma(t, garderelUserControl.net.ns);
            calculateG();

            // Writing n1.w inside the loop does not change the results for later neurons, since
            // the sums read centroids, counts, grid positions and G, never weights.
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {

                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (updateWithPowInD)
                        actualizaBatchNeuronaPowbydiffDist((IBatchNeuron)garderelUserControl.net.neurons[i][j], sigma);
                    
                    else if (updateWinthVoronois)
                            actualizaBatchNeurona((IBatchNeuron)garderelUserControl.net.neurons[i][j], sigma);
                    else
                            actualizaBatchNeuronaWithoutVoronois((IBatchNeuron)garderelUserControl.net.neurons[i][j], sigma);
                }


            }

           


        }

        void upDateRedAsKameans()
        {



            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {

                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                   actualizaBatchNeuronaAsKMeans((IBatchNeuron)garderelUserControl.net.neurons[i][j]);
                }


            }
        }




        /// <summary>
        /// The new weight is a weighted mean of the centroids of non-empty neurons, each weighted
        /// by count × h × G[ns*u+v][0] with h = exp(-dif / (2σ²)). Example: counts 3 and 1, both
        /// with h·G = 0.5, and centroids 2 and 6 give (3 + 3) / (1.5 + 0.5) = 3.
        /// </summary>
        void actualizaBatchNeurona(IBatchNeuron n1, double sigma)
        {
            double[] w_1 = new double[n1.w.Length];
            double denominador = 0;
            for (int u = 0; u < garderelUserControl.net.ns; u++)
            {

                for (int v = 0; v < garderelUserControl.net.ns; v++)
                {
                    if (garderelUserControl.net.neurons[u][v].voronoiVectors.Count > 0)
                    {
                        double dif = getDiference(n1, (IBatchNeuron)garderelUserControl.net.neurons[u][v]);
                        double h_1 = Math.Exp(-dif / (2 * Math.Pow(sigma, 2)));
                        denominador += ((double)garderelUserControl.net.neurons[u][v].voronoiVectors.Count) * h_1*G[garderelUserControl.net.ns*u+v][0];



                        for (int l = 0; l < ((IBatchNeuron)garderelUserControl.net.neurons[u][v]).Xvoronoi.Length; l++)
                        {

                            w_1[l] += ((double)garderelUserControl.net.neurons[u][v].voronoiVectors.Count) * h_1 * ((IBatchNeuron)garderelUserControl.net.neurons[u][v]).Xvoronoi[l]*G[garderelUserControl.net.ns * u + v][0];
                        }
                    }
                }

            }
            // With X empty, every term is zero and the division yields NaN.
            for (int l = 0; l < w_1.Length; l++)
            {

                n1.w[l] = w_1[l] / denominador;
            }
        }

        /// <summary>
        /// This is the same mean as actualizaBatchNeurona without the count, so a centroid of one
        /// sample weighs as much as a centroid of many.
        /// </summary>
        void actualizaBatchNeuronaWithoutVoronois(IBatchNeuron n1, double sigma)
        {
            double[] w_1 = new double[n1.w.Length];
            double denominador = 0;
            for (int u = 0; u < garderelUserControl.net.ns; u++)
            {

                for (int v = 0; v < garderelUserControl.net.ns; v++)
                {
                    if (garderelUserControl.net.neurons[u][v].voronoiVectors.Count > 0)
                    {
                        double dif = getDiference(n1, (IBatchNeuron)garderelUserControl.net.neurons[u][v]);
                        double h_1 = Math.Exp(-dif / (2 * Math.Pow(sigma, 2)));

                        denominador +=  h_1 * G[garderelUserControl.net.ns * u + v][0];



                        for (int l = 0; l < ((IBatchNeuron)garderelUserControl.net.neurons[u][v]).Xvoronoi.Length; l++)
                        {

                            w_1[l] += h_1 * ((IBatchNeuron)garderelUserControl.net.neurons[u][v]).Xvoronoi[l] * G[garderelUserControl.net.ns * u + v][0];
                        }
                    }
                }

            }
            for (int l = 0; l < w_1.Length; l++)
            {

                n1.w[l] = w_1[l] / denominador;
            }
        }

        /// <summary>
        /// The Gaussian is replaced by G[ns*u+v][0] raised to sqrt(dif): with G = 0.5, a neighbor
        /// at dif 4 gets 0.25 and n1 itself gets 1; the count still multiplies each term.
        /// </summary>
        void actualizaBatchNeuronaPowbydiffDist(IBatchNeuron n1, double sigma)
        {
            double[] w_1 = new double[n1.w.Length];
            double denominador = 0;
            for (int u = 0; u < garderelUserControl.net.ns; u++)
            {

                for (int v = 0; v < garderelUserControl.net.ns; v++)
                {
                    if (garderelUserControl.net.neurons[u][v].voronoiVectors.Count > 0)
                    {
                        double dif = getDiference(n1, (IBatchNeuron)garderelUserControl.net.neurons[u][v]);
                        double pot = Math.Sqrt(dif);
                        double h_1 = Math.Exp(-dif / (2 * Math.Pow(sigma, 2)));

                        denominador +=((double) garderelUserControl.net.neurons[u][v].voronoiVectors.Count) *Math.Pow(G[garderelUserControl.net.ns * u + v][0], pot);



                        for (int l = 0; l < ((IBatchNeuron)garderelUserControl.net.neurons[u][v]).Xvoronoi.Length; l++)
                        {

                            w_1[l] += ((double)garderelUserControl.net.neurons[u][v].voronoiVectors.Count) * ((IBatchNeuron)garderelUserControl.net.neurons[u][v]).Xvoronoi[l] *Math.Pow(G[garderelUserControl.net.ns * u + v][0], pot);
                        }
                    }
                }

            }
            for (int l = 0; l < w_1.Length; l++)
            {

                n1.w[l] = w_1[l] / denominador;
            }
        }


        /// <summary>
        /// Neurons with no samples in this pass keep their weights.
        /// </summary>
        void actualizaBatchNeuronaAsKMeans( IBatchNeuron n1)
        {
            if (n1.voronoiVectors.Count > 0)
            {
                for (int l = 0; l < n1.w.Length; l++)
                {
                    n1.w[l] = n1.Xvoronoi[l];

                }
            }

        }


        /// <summary>
        /// The distance compares graphicalPos values on the map, not weight vectors, through
        /// magnitude2 of their difference.
        /// </summary>
        double getDiference(IBatchNeuron win, IBatchNeuron other)
        {
            double dif = (win.graphicalPos - other.graphicalPos).magnitude2();
            return dif;

        }






        /// <summary>
        /// Lowest activation wins. The second winner is the neuron with the lowest activation other
        /// than the winner; it equals the winner only when the map has a single neuron.
        /// </summary>
        public IBatchNeuron getWinner(double[] x)
        {

            //encuenra las activaciones
            double minAct;
            IBatchNeuron actalNeuron;
            double minAct2;

            // The loop visits neurons[0][0] again, and it then matches neither branch, since its
            // activation equals minAct and it is the current winner.
            minAct = garderelUserControl.net.neurons[0][0].getActiva(x);
            actalNeuron = (IBatchNeuron)garderelUserControl.net.neurons[0][0];

            minAct2 = double.MaxValue;
            secondWinner = actalNeuron;



            for (int u = 0; u < garderelUserControl.net.ns; u++)
            {

                for (int v = 0; v < garderelUserControl.net.ns; v++)
                {

                    double act;

                    act = garderelUserControl.net.neurons[u][v].getActiva(x);

                    // Strict comparisons keep the first neuron found on a tie; a later tied neuron
                    // can still become second winner.
                    if (act < minAct)
                    {

                        // The previous winner moves into second place.
                        secondWinner = actalNeuron;
                        minAct2 = minAct;
                        actalNeuron = (IBatchNeuron)(garderelUserControl.net.neurons[u][v]);
                        minAct = garderelUserControl.net.neurons[u][v].activacion;

                    }
                    else if (garderelUserControl.net.neurons[u][v] != actalNeuron && act < minAct2)
                    {

                        secondWinner = (IBatchNeuron)(garderelUserControl.net.neurons[u][v]);
                        minAct2 = act;

                    }



                }

            }

            return actalNeuron;

        }



         void buildL()
        {
            // Example: k = 4 gives p = (0.25, 0.25, 0.25, 0.25), so L[i] is the mean of row i of
            // powerMatrixG.
            L = new double[k];

            double[] p = new double[k];
            for (int i = 0; i < k; i++)
            {
                p[i] = (double)1 / ((double)k);

            }

            L = product(powerMatrixG, p);
        }


        
         void calculateG()
        {
            // The order is fixed: O reads M, G reads O, powerMatrixG reads G, and L reads
            // powerMatrixG.
            buildO();

            if (buildGWinthD)
                buildG_WithD();
            else
                buildG_WithOutD();

             buildPowerG();
            buildL();


         




        }




        void buildO()
        {
            O = new double[k];
            
                for (int j = 0; j < k; j++)
                {
                    double sum = 0;

                    // Setting the diagonal before summing counts each neuron as its own neighbor.
                    M[j][j] = 1;

                    for (int i = 0; i < k; i++)
                    {
                        sum += M[i][j];




                    }
                    O[j] = sum;


                }
            
        }

        void buildG_WithOutD()
        {
            G = new double[k][];

            for (int ix = 0; ix < k; ix++)
            {
                G[ix] = new double[k];
            }


            for (int j = 0; j < k; j++)
            {
                for (int i = 0; i < k; i++)
                {

                    // Each column with O[j] ≠ 0 then sums to 1.
                    if (O[j] != 0)
                        G[i][j] = M[i][j] / O[j];
                    else
                         G[i][j] = 0;

                
                }
            }
            


        }

         void buildG_WithD()
        {
            G = new double[k][];

            for (int ix = 0; ix < k; ix++)
            {
                G[ix] = new double[k];
            }


            for (int j = 0; j < k; j++)
            {
                for (int i = 0; i < k; i++)
                {

                   
                    // Example: with alfaD = 0.85, k = 4 and a column holding two ones (O = 2),
                    // those entries get 0.85·0.5 + 0.15/4 = 0.4625 and the others 0.0375, so the
                    // column still sums to 1.
                    if (O[j] != 0)
                        G[i][j] = (M[i][j] / O[j])*alfaD + (1-alfaD) / (double)this.k;
                    else
                        G[i][j] = (1 - alfaD) / (double)this.k;
                }
            }



        }

         void buildPowerG()
         {
                 powerMatrixG = pow(G, powerG);

         }


         double[][] pow(double[][] matrix, int power)
         {

           
             // The result starts as the identity, so the first product gives matrix itself and
             // each later pass multiplies by it once more; power 5 takes four more products.
             double[][] powerMatrix = createMatrix(matrix.Length, matrix[0].Length);
               for (int ix = 0; ix < k; ix++)
                   powerMatrix[ix][ix] = 1;


             powerMatrix = product(matrix, powerMatrix);
             for (int i = 1; i < power; i++)
             {
                 powerMatrix = product(powerMatrix, matrix);

             }



             return powerMatrix;

         }

        /// <summary>
        /// The result is sized from matrix1, but the loops run only to k, so both inputs must be
        /// k×k.
        /// </summary>
        private double[][] product(double[][] matrix1, double[][] matrix2)
        {

            
               
                    double[][] newMatrix = createMatrix(matrix1.Length, matrix1[0].Length);
                    for (int i = 0; i < k; i++)
                    {
                        for (int j = 0; j < k; j++)
                        {
                            double aux = 0.0;
                            for (int ix = 0; ix < k; ix++)
                            {
                                aux += matrix1[i][ix] * matrix2[ix][j];

                            }
                            newMatrix[i][j] = aux;
                        }
                    }
                    return newMatrix;
                
           
        }

        /// <summary>
        /// Only the first k entries are computed, so vector must hold at least k entries.
        /// </summary>
        private double[] product(double[][] matrix, double[] vector)
        {

          
                    double[] newVector =new double [vector.Length];
               
                    for (int i = 0; i < k; i++)
                    {

                        double aux = 0.0;
                        for (int ix = 0; ix < k; ix++)
                        {
                            aux += matrix[i][ix] * vector[ix];

                        }
                        newVector[i] = aux;
                        
                    }
                    return newVector;

        }

        private double[][] createMatrix(int rows,int cols)
        {
            double[][] m = new double[rows][];
            for (int i = 0; i < rows; i++)
            {
                m[i] = new double[cols];
            }

            return m;
        }
    }
}
