using System;

namespace SOMComponets.NET.MGBatch
{
    [Serializable()]
	public class MGBatchSOMParameters:SOMParameters
	{

        #region parametros igual que en el orginal


        /**
         * maximum learning rate (by default)
         */
        public bool alfaContinious = false;// true le da un valor continuo decreciente a alfa  , false se guarda el valor y no lo modifica hasta alcanzar la iteracion alfaTimeToChange
        public double alfaMaxValue = 0.9;
        /**
         * time unit to return the learning rate to;
         */
        public int alfaTimeToChange = 10;
        /**
         * minimum learning rate (by default)
         */
        public double alfaValueToChange = 0.02;

        /**
         * time unit to return the radius to and divide it bye two - SIGMA_DIV_RADIO;
         */
        public int sigmaTimeToChange = 10;
        /**
         * if sigma is not constant this value represents the
         * value that divides the neighborhood radius in the early stages of training - algorithm SIGMA_TIME_TO_CHANGE;
         */
        public double sigmaDivRadio = 2;
        /**
         * maximum iterations in which it is sent to
         */
        public long MaxIter = 30;
        public bool sigmaContinious=false;

        public int selectedFunction = 0;

        #endregion


        public MGBatchSOMParameters()
		{
		}//fin del constructor 
        /// <summary>
        /// In continuous mode, alfa falls linearly from alfaMaxValue to 0 at MaxIter and goes
        /// negative after that. Otherwise, with the defaults, t = 5 gives 0.9*(1 - 5/10) = 0.45,
        /// and from t = 10 on alfa stays at 0.02.
        /// </summary>
        public double getLearningF(int t)
        {
            if (alfaContinious)
                return (alfaMaxValue * (1 - ((double)t / (double)MaxIter)));
            else
                if (t < alfaTimeToChange)
                    return (alfaMaxValue * (1-((double)t / (double)alfaTimeToChange)));
                else
                    return alfaValueToChange;
             

        }


        /// <summary>
        /// Never below 1 once decaying. In step mode with ns = 10 and the defaults, sigma is 5
        /// until t = 10, then 5*(1 - 10/30), about 3.33, then 2.5 at t = 15.
        /// </summary>
        public double getSigma(int t, double ns)
        {

            double sig = 1;
            if (sigmaContinious)
            {
                // ns is a double, so this is not integer division; 10/(2+1) is about 3.33.
                sig = ns / (t + 1);
                if (sig < 1) sig = 1;
            }
            else
            {
                
                if (t < sigmaTimeToChange) 
                {
                    sig = ns / sigmaDivRadio;
                }
                else
                {
                    sig = (ns / sigmaDivRadio) * (1 - ((double)t / (double)MaxIter));
                    if (sig < 1) sig = 1;
                }
            }
            return sig;
        }

    }
}
