/*
 * Stores the parameters for batch SOM training and gives, for iteration t, the learning rate and
 * the neighbourhood radius. A trainer reads these values through getLearningF and getSigma. Both
 * methods decay either continuously over MaxIter, or stay fixed up to a switch iteration and then
 * change.
 */
using System;
using SOMComponets.NET;

namespace SOMComponets.NET.Batch
{
	/// <summary>
	/// Summary description for BatchSOM.
	/// </summary>
	[Serializable]
	public class BatchSOMParameters:SOMParameters
	{
		

			//Parametros para la funcion de aprendizaje
		public double alfaMaxValue=0.9;
		public bool alfaContinious=false;
		public int alfaTimeToChange = 1;
		public double alfaValueToChange = .02;


		//Parametros para la funcion de vecindad(sigma)
		public bool sigmaContinious=false;
		public int sigmaTimeToChange=1;
		public double sigmaDivRadio = 2;



		public long MaxIter=20;


		public bool normalizeBatch=false;
		public int selectedFunction = 0;


		public BatchSOMParameters():base()
		{
			somType="Batch";
		}

		/// <summary>
		/// In continuous mode the rate falls linearly from alfaMaxValue to 0 at t=MaxIter.
		/// Otherwise it falls linearly to 0 over alfaTimeToChange and then holds alfaValueToChange.
		/// With the defaults, t=0 gives 0.9 and every t≥1 gives 0.02.
		/// </summary>
		public double getLearningF(int t)
		{
			if(alfaContinious)
				return alfaMaxValue*(1-(double)t/MaxIter);
			else
			{
				if(t<alfaTimeToChange)
				{
					return alfaMaxValue*(1 - (double)t/alfaTimeToChange);
				}
				else
				{
					return alfaValueToChange;
				}
			}
		}

		/// <summary>
		/// Continuous mode uses ns/(t+1), so ns=10 and t=4 give 2. Otherwise the radius is
		/// ns/sigmaDivRadio until sigmaTimeToChange, and after that it shrinks over MaxIter/2
		/// iterations. With ns=10 and the defaults, t=5 gives 5*(1-5/10)=2.5. Both modes clamp the
		/// result to at least 1.
		/// </summary>
		public double getSigma(int t, double ns)
		{
			double sigma=1;
			if(sigmaContinious)
			{
				sigma=ns/(t+1);
				if(sigma<1)
					sigma=1;
			}
			else
			{
				if(t<sigmaTimeToChange)
				{
					sigma=ns/sigmaDivRadio; 
				}
				else
				{
					sigma= (ns/sigmaDivRadio)*(1-((double)t+1-sigmaTimeToChange)/(((double)MaxIter)/2));     
					if(sigma<1)
						sigma=1;
				}
			}
			return sigma;
		}
	}
}
