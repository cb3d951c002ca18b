/*
 * Builds a square ns by ns grid of FBatchNeuron cells on top of the base Net. It offers grid-wide
 * passes that apply one per-neuron operation to every cell: recomputing centres from the data with
 * exponent m, computing Voronoi centroids, clearing memberships, and emptying each neuron's
 * voronoiVectors. Each pass walks rows i and columns j below ns, so ns must match the grid built
 * by the constructors. Both constructors set sigmaTimeToChange to 10.
 */
using System;
using SOMComponets.Util;

namespace SOMComponets.NET.FBatch
{
    [Serializable()]
    public class FBatchSOM : SOMComponets.NET.Net
    {

        public int t_step;



        public FBatchSOM(int numNE, int numNS,bool random,SOMParameters somPara,int totalDatos)
            : base(numNE, numNS, random, somPara)
        {
            ne = numNE;
            ns = numNS;
            somParameters = somPara;

            //Parameters:
            somParameters.sigmaTimeToChange = 10;


            // neurons is rebuilt with FBatchNeuron cells because every pass below casts
            // neurons[i][j] to FBatchNeuron, and a cell of another type would fail that cast.
            neurons = new FBatchNeuron[numNS][];
            for (int w1 = 0; w1 < numNS; w1++)
            {
                neurons[w1] = new FBatchNeuron[numNS];
                for (int w2 = 0; w2 < numNS; w2++)
                {
                    neurons[w1][w2] = new FBatchNeuron(numNE, w1, w2, random,totalDatos);
                }
            }
        }

        public FBatchSOM(int numNE, int numNS, bool random,int totalDatos)
            : base(numNE, numNS, random)
        {
            neurons = new FBatchNeuron[numNS][];
            for (int w1 = 0; w1 < numNS; w1++)
            {
                neurons[w1] = new FBatchNeuron[numNS];
                for (int w2 = 0; w2 < numNS; w2++)
                {
                    neurons[w1][w2] = new FBatchNeuron(numNE, w1, w2, random,totalDatos);
                }
            }
            // Set after the base constructor has run, so this instance ends up with an
            // FBatchSOMParameters object whose sigmaTimeToChange is 10.
            somParameters = new FBatchSOMParameters();
            somParameters.sigmaTimeToChange = 10;


        }
        public void reculculaCentros(double[][] datos,double m)
        {
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {
                    ((FBatchNeuron)neurons[i][j]).calculaCentroDifuso(datos,m);
                }
            }
        }

        private void calculateXVoronoi()
        {
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {
                    ((FBatchNeuron)neurons[i][j]).calculaCnetroideVoronoi();
                }
            }
        }

        public void cleanDataMemerShip()
        {
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {
                    ((FBatchNeuron)neurons[i][j]).clearMemberShip();
                }
            }
        }

        private void cleanVoronois()
        {
            for (int i = 0; i < ns; i++)
            {
                for (int j = 0; j < ns; j++)
                {

                    neurons[i][j].voronoiVectors.Clear();
                }
            }
        }

        private double getDiference(FBatchNeuron win, FBatchNeuron other)
        {
            // The result depends only on the two neurons' graphicalPos values, not on their
            // weights.
            double r = ((win.graphicalPos - other.graphicalPos).magnitude2());
            return r;
        }





    }



}
