/*
 * Builds a stack of coarser and coarser maps from a trained one: each level is a new Net one row
 * and one column smaller, and its neuron (i,j) gets the mean weight vector of the 2×2 block
 * starting at (i,j) on the level before. maps holds the trained map first and then each coarser
 * level in order.
 */
using System.Collections;

namespace SOMComponets.NET.MultiSOM
{
   public class MultiSOM
    {
        private int levels = 5;
        private Net lastLevelMap;
        public ArrayList maps;

        public MultiSOM(int levels_,Net trainedMap)
        {

            lastLevelMap = trainedMap;
            maps = new ArrayList();
            maps.Add(lastLevelMap);
            levels = levels_;
            generalization();

        }


        private void generalization()
        {


            for (int m = 0; m < levels; m++)
            {


                // Example: a 10×10 map with levels = 5 yields levels of side 9, 8, 7, 6 and 5; the
                // loops over neurons.Length - 1 rely on the grid being square.
                Net net2 = new Net(lastLevelMap.ne, lastLevelMap.ns - 1, false);

                for (int i = 0; i < lastLevelMap.neurons.Length - 1; i++)
                {

                    for (int j = 0; j < lastLevelMap.neurons.Length - 1; j++)
                    {

                        generaliceNeurons(i, j, net2.neurons[i][j]);

                    }


                }

                net2.ComponentNames = lastLevelMap.ComponentNames;
                lastLevelMap = net2;
                maps.Add(lastLevelMap);
            }


        }







        private void generaliceNeurons(int i, int j, Neuron generalizedNeuron)
        {

            for (int k = 0; k < lastLevelMap.ne; k++)
            {
                generalizedNeuron.w[k] += lastLevelMap.neurons[i][j].w[k];
                generalizedNeuron.w[k] += lastLevelMap.neurons[i + 1][j].w[k];
                generalizedNeuron.w[k] += lastLevelMap.neurons[i][j + 1].w[k];
                generalizedNeuron.w[k] += lastLevelMap.neurons[i + 1][j + 1].w[k];

            }
            for (int k = 0; k < lastLevelMap.ne; k++)
            {

                generalizedNeuron.w[k] = generalizedNeuron.w[k] / 4;

            }


        }







    }
}
