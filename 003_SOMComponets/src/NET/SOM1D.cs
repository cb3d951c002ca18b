/*
 * A one-dimensional self-organizing map: ns neurons in a row, each with ne inputs. getWinner finds
 * the neuron with the lowest activation for a sample, and actualizaW moves every neuron toward
 * that sample, scaled by a learning rate and a Gaussian neighborhood around the winner. The caller
 * must set iter, iterAllSamples and sigmaMo beforehand, because the rate and neighborhood width
 * are derived from them.
 */
using System;


namespace SOMComponets.NET
{
    public class SOM1D
    {        
        public double minUM;
        public double maxUM;
        public int maxFrec;
        public Neuron[] neurons;
        public int ne;
        public int ns;
        public int iterAllSamples;
        public int iter;
        public int iterOneSample;
        /// <summary>
        /// Chooses the neighborhood schedule in getSigma: 0 or 1; any other value keeps sigma at 1.
        /// </summary>
        public int sigmaMo;

        public SOM1D(int numNE, int numNS, bool random,double size)
        {
            ne = numNE;
            ns = numNS;
            neurons = new Neuron[numNS];
            for (int i = 0; i < numNS; i++)
                neurons[i] = new Neuron(ne, i, random, size);
        }

        public SOM1D(int numNE, int numNS, bool random)
        {
            ne = numNE;
            ns = numNS;
            neurons = new Neuron[numNS];
            for (int i = 0; i < numNS; i++)
                neurons[i] = new Neuron(ne, i, random, 5.0);
        }


        /// <summary>
        /// Each neuron's step is e = rate * exp(-d / (2 sigma^2)), with d taken from the graphical
        /// positions; the winner itself has d = 0 and so gets the full rate.
        /// </summary>
        public void actualizaW(Neuron win,double[] x,int t)
        {
            double learningF = getLearningF(t);
            double sigma = getSigma(t, sigmaMo);

            for (int i = 0; i < ns; i++)
            {
                if (win != null && neurons[i] != null)
                {
                    double dif = getDiference(win, neurons[i]);
                    double e = learningF * (Math.Exp(-dif / (2 * (Math.Pow(sigma, 2)))));
                    neurons[i].actualizaW(x, e, win, t);
                }
            }
        }

        private double getDiference(Neuron win,Neuron other)
        {
            double eud = (win.graphicalPos - other.graphicalPos).magnitude2();
        
            return eud;
        }
        /// <summary>
        /// Fixed at 0.9 for the first 1000 steps, then 0.2 * (1 - t/iter): with iter = 10000 and t
        /// = 5000 the rate is 0.1.
        /// </summary>
        private double getLearningF(int t)
        {
            if(t< 1000)
                return .9;
            else
                return .2 * (1-((double)t/(double)iter));
        }

        private double getSigma(int t, int mode)
        {
            double sigma = 1;
            switch (mode)
            {
                case 0:
                    // Shrinks with each full pass over the samples: ns = 10 after 4 passes gives
                    // 10 / 5 = 2.
                    sigma = (double)ns / (double)(iterAllSamples + 1);
                    break;
                case 1:
                    if (t < 1000)
                        sigma = ns / 2.0;
                    else
                    {
                        // After the first 1000 steps the width falls by one per pass and is
                        // clamped at 1: ns = 10 after 3 passes gives 2.
                        sigma = ns / 2.0 - iterAllSamples;
                        if (sigma < 1)
                            sigma = 1;
                    }
                    break;
            }
            return sigma;
        }

        /// <summary>
        /// Ties keep the earlier neuron because the comparison is strict; the loop reads activacion
        /// back after getActiva, so it depends on getActiva storing its result there.
        /// </summary>
        public Neuron getWinner(double[] x)
        {
            double act = neurons[0].getActiva(x);
            Neuron win = neurons[0];
            for (int i = 0; i < ns; i++)
            {
                if (neurons[i].getActiva(x) < act)
                {
                    win = neurons[i];
                    act = neurons[i].activacion;
                }
            }
            return win;     
        }
    }
}
