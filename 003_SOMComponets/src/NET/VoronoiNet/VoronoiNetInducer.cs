/*
 * Builds a transition graph over the neurons of a trained 2-D map and computes a stationary-like
 * weight for each neuron. buildM links, for each sample, its best-matching neuron to the
 * second-best; calculateG normalizes that link matrix by column into a column-stochastic G,
 * optionally mixed with a uniform jump term weighted by alfaD, then raises G to the power powerG;
 * buildL takes column 0 of that power into L. The steps depend on each other's fields, so they
 * must run in the order induceVoronioNet uses.
 */
using SOMComponets.NET;

namespace SOMComponets.NET.VoronoiNet
{
    public class VoronoiNetInducer
    {
        Net trainedNet;
        double[][] X;
        private int powerG = 10;
        double alfaD = .85;
        private bool buildGWinthD = true;
        private bool iterateG = true;
        /// <summary>
        /// M[to][from] is 1 when some sample had neuron "from" as winner and neuron "to" as second
        /// winner; nodes are numbered ia * ns + ja, so neuron (1,2) on a 3-wide map is node 5.
        /// </summary>
        public double[][] M;
        public double[] O;
        public double[][] G;
        public double[][] powerMatrixG;
        public double[] L;
        /// <summary>
        /// One graph node per neuron of the square ns by ns map.
        /// </summary>
        public int k;
        Neuron secondWinner;

        public VoronoiNetInducer(Net trainedNet_, double[][] X_, int powerG_,bool buildGWinthD_, bool iterateGParam)
        {
            trainedNet = trainedNet_;
            X = X_;
            powerG = powerG_;
            buildGWinthD = buildGWinthD_;
            k = trainedNet.ns * trainedNet.ns;
            iterateG = iterateGParam;
        }


        public VoronoiNetInducer(Net trainedNet_, double[][] X_, int powerG_, bool buildGWinthD_,double alfa,bool iterateGParam)
        {
            trainedNet = trainedNet_;
            X = X_;
            powerG = powerG_;
            alfaD = alfa;
            buildGWinthD = buildGWinthD_;
            k = trainedNet.ns * trainedNet.ns;
            iterateG = iterateGParam;
        }

        /// <summary>
        /// Returns false in every case; the results are left in M, O, G, powerMatrixG and L.
        /// </summary>
        public bool induceVoronioNet()
        {
            
            buildM();
            calculateG();
            buildL();

            return false;
        }

        private void calculateG()
        {
            buildO();

            if (buildGWinthD)
                buildG_WithD();
            else
                buildG_WithOutD();
            buildPowerG();
        }

        private void buildO()
        {
            // O[i] is the column sum of M; the diagonal is set to 1 first, giving every node a
            // self-link, so O[i] is always at least 1.
            O = new double[k];
            for (int i = 0;i < k;i++ )
            {
                double sum = 0;
                M[i][i] = 1;
                for (int j = 0; j < k; j++)
                {
                    sum = sum + M[j][i];
                }
                O[i] = sum;
            }
        }

        /// <summary>
        /// Divides each column by its sum, so every column of G sums to 1.
        /// </summary>
        private void buildG_WithOutD()
        {
            G = new double[k][];
            for (int i = 0; i < k; i++)
            {
                G[i] = new double[k];
            }
            for (int i = 0; i < k; i++)
            {
                for (int j = 0; j < k; j++)
                {
                    if (O[i] != 0)
                        G[j][i] = M[j][i] / O[i];
                    else
                        G[j][i] = 0;
                }
            }
        }

        /// <summary>
        /// Each entry is alfaD times the normalized link plus (1 - alfaD)/k, so columns still sum
        /// to 1; with k = 4 and alfaD 0.85 every entry gets at least 0.0375.
        /// </summary>
        private void buildG_WithD()
        {
            G = new double[k][];
            for (int i = 0; i < k; i++)
            {
                G[i] = new double[k];
            }
            for (int i = 0; i < k; i++)
            {
                for (int j = 0; j < k; j++)
                {
                    if(O[i] != 0)
                        G[j][i] = ( M[j][i]/O[i] ) * alfaD + ((1d-alfaD) / k);
                    else
                        G[j][i]=((1d-alfaD) / k);
                }
            }
        }

        private void buildPowerG()
        {
            powerMatrixG = pow(G, powerG);
        }

        /// <summary>
        /// L[i] is row i of column 0 of G^powerG, the weight that reaches node i after powerG steps
        /// starting from node 0.
        /// </summary>
        private void buildL()
        {
            L = new double[k];
            for (int i = 0; i < k; i++)
            {
                L[i] = powerMatrixG[i][0];
            }
        }

        /// <summary>
        /// Public so callers can refresh L after changing powerMatrixG directly.
        /// </summary>
        public void reBuildL()
        {
            L = new double[k];
            for (int i = 0; i < k; i++)
            {
                L[i] = powerMatrixG[i][0];
            }
        }

        private void buildM()
        {
            M = new double[k][];
            for (int i = 0; i < k; i++)
            {
                M[i] = new double[k];
            }

            for (int i = 0; i < X.Length; i++)
            {
                Neuron win = getFirtsAndSeccondWinner(X[i]);
                int ini = win.ia * trainedNet.ns + win.ja;
                int fin = secondWinner.ia * trainedNet.ns + secondWinner.ja;
                // Several samples with the same winner pair still leave a single 1, so M records
                // whether a link exists, not how often.
                M[fin][ini] = 1;
            }
        }

        private Neuron getFirtsAndSeccondWinner(double[] x)
        {
            // Sets the secondWinner field as a side effect, and buildM reads it right after this
            // call.
            double act = trainedNet.neurons[0][0].getActiva(x, trainedNet.somParameters.distanciaMD);
            Neuron win = trainedNet.neurons[0][0];
            // The second winner is the neuron with the lowest activation other than the winner;
            // it stays equal to the winner only when the map has a single neuron.
            double secondAct = double.MaxValue;
            secondWinner = win;
            for (int i = 0; i < trainedNet.ns; i++)
            {
                for (int j = 0; j < trainedNet.ns; j++)
                {
                    double act2 = trainedNet.neurons[i][j].getActiva(x, trainedNet.somParameters.distanciaMD);
                    if (act2 < act)
                    {
                        secondWinner = win;
                        secondAct = act;
                        win = trainedNet.neurons[i][j];
                        // A neuron that becomes the new winner pushes the previous winner
                        // into second place.
                        act = trainedNet.neurons[i][j].activacion;
                    }
                    else if (trainedNet.neurons[i][j] != win)
                    {
                        if (act2 < secondAct)
                        {
                            secondWinner = trainedNet.neurons[i][j];
                            secondAct = act2;
                        }
                    }
                }
            }
            return win;
        }

        private double[][] createMatrix(int rows, int cols)
        {
            double[][] m = new double[rows][];
            for (int r = 0; r < rows; ++r)
                m[r] = new double[cols];
            return m;
        }

        /// <summary>
        /// With iterateG, starts from the identity, multiplies once to get G itself, then by G
        /// another power - 1 times, so power 10 yields G^10 and any power below 2 yields G;
        /// otherwise G itself is returned.
        /// </summary>
        private double[][] pow(double[][] matrix, int power)
        {
            if (iterateG)
            {
                double[][] aux = createMatrix(matrix.Length, matrix[0].Length);
                for (int i = 0; i < k; i++)
                    aux[i][i] = 1;
                aux = product(matrix, aux);
                for (int i = 1; i < power; i++)
                {
                    aux = product(aux, matrix);
                }
                return aux;
            }
            else
                return G;
        }

        /// <summary>
        /// Loops run to k, not to the array lengths, so both matrices must be k by k.
        /// </summary>
        private double[][] product(double[][] matrix1, double[][] matrix2)
        {
            double[][] retorno = createMatrix(matrix1.Length, matrix1[0].Length);
            for (int i = 0; i < k; i++)
            {
                for (int j = 0; j < k; j++)
                {
                    double sum = 0;
                    for (int l = 0; l < k; l++)
                    {
                        sum = sum + (matrix1[i][l] * matrix2[l][j]);
                    }
                    retorno[i][j] = sum;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Matrix by vector product over the first k entries, so the vector must have length k.
        /// </summary>
        private double[] product(double[][] matrix,double[] vector)
        {
            double[] retorno = new double[vector.Length];
                 for (int i = 0; i < k; i++)
                 {
                     double sum = 0;
                    for(int j = 0;j<k;j++)
                    {
                        sum = sum + (matrix[i][j] * vector[j]);
                    }
                    retorno[i] = sum;
            }
            return retorno;
        }
    }
}
