/*
 * Scores a trained net by the mean squared stored activation of each neuron.
 */
using System;

namespace SOMComponets.NET
{
    [Serializable]
    public class SOMEvaluator
    {

        public SOMEvaluator()
        {
        }

        /// <summary>
        /// The total is a plain sum of per-neuron means, not weighted by how many samples each
        /// neuron holds.
        /// </summary>
        public double getQuatizationError(Net net, double[][] X)
        {
            double error = 0;
            for (int i = 0; i < net.ns; i++)
            {
                for (int j = 0; j < net.ns; j++)
                {
                    error += getMeanSquaredError(net.neurons[i][j]);
                }
            }

            return error;
        }

        public void calculateIndividualsErrors(Net net )
        {
            double max = 0;
            for(int i = 0; i < net.ns; i++)
            {
                for(int j = 0; j < net.ns; j++)
                {
                    net.neurons[i][j].qError = getMeanSquaredError(net.neurons[i][j]);
                    if(net.neurons[i][j].qError > max)
                    {
                        max = net.neurons[i][j].qError;
                    }
                }
            }
            // maxQE is the largest per-neuron error, or 0 when no neuron holds activations.
            net.maxQE = max;
        }

        private double getMeanSquaredError(Neuron neuron)
        {
            int num = neuron.voronoiActivations.Count;
            if(num == 0)
            {
                return 0;
            }
            double sum = 0;
            for (int i = 0; i < num; i++)
            {
                double value = (double)neuron.voronoiActivations[i];
                sum += Math.Pow(value, 2);
            }
            // Activations 1 and 3 give (1 + 9) / 2 = 5; a neuron with no activations counts as 0.
            return sum /num;
        }
    }
}
