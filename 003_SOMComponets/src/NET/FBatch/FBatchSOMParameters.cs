/*
 * Fuzzy-batch counterpart of the batch parameters, adding only sigmaDivRadio. The learning-rate
 * and radius schedules read their other fields (alfa*, sigma*, MaxIter) from SOMParameters.
 */
using System;

using SOMComponets.NET;

namespace SOMComponets.NET.FBatch
{
	[Serializable]
	public class FBatchSOMParameters : SOMParameters
	{
		public double sigmaDivRadio = 2;
		public FBatchSOMParameters():base()
		{
		}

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
		/// Unlike the batch version, the radius after sigmaTimeToChange decays over the whole of
		/// MaxIter and is clamped to 1. For example, ns=10, sigmaDivRadio=2, MaxIter=20 and t=10
		/// give 5*(1-0.5)=2.5.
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
					sigma= (ns/sigmaDivRadio)*(1-(double)t/MaxIter);     
					if(sigma<1)
						sigma=1;
				}
			}
			return sigma;
		}
	}
}
