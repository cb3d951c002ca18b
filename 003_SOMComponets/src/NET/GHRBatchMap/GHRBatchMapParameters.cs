/*
 * Holds the tuning values for batch training and turns an iteration number into a learning rate
 * and a neighbourhood radius. Each schedule has a continuous and a stepwise form, chosen by its
 * own flag.
 */
using System;

namespace SOMComponets.NET.GHRBatchMap
{
    [Serializable]
    public class GHRBatchMapParameters : SOMParameters
    {

        public double alfaMaxValue = 0.9;
        public int alfaTimeToChange = 1;
        public double alfaValueToChange = 0.02;
        public bool alfaContinious = false;
        public int sigmaTimeToChange = 1;
        public double sigmaDivRadio = 2;
        public bool sigmaContinious = false;
        public long MaxIter = 20;
        public bool normalizeBatch = false;
        public int selectedFunction = 0;
        public int maxNoLayers = 7;

        public GHRBatchMapParameters()
            : base()
        {
            this.somType = "Batch";
        }

        /// <summary>
        /// In the continuous form the rate falls linearly to zero at MaxIter, e.g. 0.45 at t=10 of
        /// 20. In the stepwise form it falls over alfaTimeToChange steps, then stays at
        /// alfaValueToChange.
        /// </summary>
        public double getLearningF(int t)
        {
            if (alfaContinious)
            {
                return ((alfaMaxValue) * (1 - ((double)t / (double)MaxIter)));
            }
            else
            {
                if (t < alfaTimeToChange)
                    return ((alfaMaxValue) * (1 - ((double)t / alfaTimeToChange)));
                else
                    return (alfaValueToChange);
            }
        }

        public double getSigma(int t, double ns)
        {
            double sigma = 1;
            if (sigmaContinious)
            {
                sigma = ((double)ns) / (t + 1);
                if (sigma < 1)
                    sigma = 1;
            }
            else
            {
                if (t < sigmaTimeToChange)
                {
                    sigma = ((double)ns) / sigmaDivRadio;
                }
                else
                {
                    // Shrinks linearly after the step and is floored at 1. With ns=10 and the
                    // defaults, t=1 gives 5*(1-1/10)=4.5 and t=5 gives 2.5.
                    sigma = ((double)ns) / sigmaDivRadio * (1 - (((t + 1d) - sigmaTimeToChange) / (MaxIter / 2d)));
                    if (sigma < 1)
                        sigma = 1;
                }
            }
            return sigma;
        }
    }
}
