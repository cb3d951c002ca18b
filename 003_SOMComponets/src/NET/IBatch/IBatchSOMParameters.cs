/*
 * Holds the schedule settings for batch SOM training and turns an iteration number t into a
 * learning rate and a neighbourhood radius, which either shrink steadily over MaxIter passes or
 * change after a set number of passes.
 */
using System;

namespace SOMComponets.NET.IBatch
{
	/// <summary>
	/// Comprende los parámetros necesarios para el entrenamiento del batch de la clase 
	/// </summary>
    [Serializable]
	public class IBatchSOMParameters:SOMParameters
	{
		public double alfaMaxValue = 0.9;
		public int alfaTimeToChange = 1;
		public double alfaValueToChange = 0.02;
		public bool alfaContinious = false;
		public int sigmaTimeToChange = 1;
		public double sigmaDivRadio = 2;
		public bool sigmaContinious = false;
		public long MaxIter = 20;
        public int selectedFunction = 0;
		
		public IBatchSOMParameters()
		{
		}

		/// <summary>
		/// Example: in continuous mode with alfaMaxValue 0.9, MaxIter 20 and t 10 the rate is 0.45;
		/// in stepped mode with alfaTimeToChange 1 it is 0.9 at t 0, then 0.02.
		/// </summary>
		public double getLearningF(int t)
		{
			if (alfaContinious)
				return (alfaMaxValue) * (1.0 - ((double)t/ MaxIter));
			else
				if (t < alfaTimeToChange)
					return (alfaMaxValue) * (1.0 - ((double)t/ (double)alfaTimeToChange));
				else
					return (alfaValueToChange);
		}
		
		public double getSigma(int t, double ns)
		{
			double sig = 1;
			if (sigmaContinious)
			{
				sig = (ns) / (t+1);
				if (sig < 1)
					sig = 1;
			}
			else
			{
				if (t < sigmaTimeToChange)
					sig = (ns) / (sigmaDivRadio);
				else
				{
					sig = (ns) / (sigmaDivRadio) * (1.0 - ((double)t / (double)MaxIter));

					if (sig < 1)
						sig = 1;
				}
			}
			return sig;
		}
	}
}
