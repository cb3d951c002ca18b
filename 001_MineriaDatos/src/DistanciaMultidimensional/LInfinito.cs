/*
 * Measures the distance between two vectors by first locating every position of each vector's
 * maximum. If the vectors share a maximum position, the result is the largest absolute difference
 * between matching components; otherwise an index-based fallback chosen by ArgDistT is returned.
 * findMaxsAndIndexs fills maximosV1, maximosV2 and maxDiference, and Calcula and the fallback
 * helpers read them afterwards. Those fields therefore hold the last call's state on the instance.
 */
using System;

namespace MineriaDatos.DistanciaMultidimensional
{
	[Serializable()]
	public class LInfinito : DistanciaMD
	{
		private static LInfinito instancia;
		private Maximos maximosV1;
		private Maximos maximosV2;
		private double maxDiference;
		/// <summary>
		/// MEAN is the fallback until ArgDistT is changed.
		/// </summary>
		private ArgsDistType argDist = ArgsDistType.MEAN;

		protected LInfinito()
		{
			NombreDistancia = "LInfinito";
			maximosV1 = new Maximos();
			maximosV2 = new Maximos();
		}

		public static LInfinito Instancia
		{
			get{ 
				if(instancia == null)
				{
					instancia = new LInfinito();
				}
				return instancia;
			}
		}

		public ArgsDistType ArgDistT
		{
			get{ return argDist;}
			set{ argDist = value; }
		}

		public override double Calcula(double[] _X_, double[] _Y_)
		{
			// -1 marks that no shared maximum position has been found. maxDiference is never
			// negative, so any match, even a zero one for identical vectors, ends both loops.
			double resultado = -1;

			findMaxsAndIndexs(_X_, _Y_);
			
			foreach(int i in maximosV1.MaxsIndexs)
			{
				foreach(int j in maximosV2.MaxsIndexs)
				{
					if(i == j)
					{
						resultado = maxDiference;
						break;
					}
				}
				if(resultado != -1)
					break;
			}

			// Example: X = [1,5,2] and Y = [0,7,3] both peak at index 1, giving a largest
			// difference of 2. With Y = [0,5,9], the peaks are at 1 and 2, and MEAN gives |1-2| =
			// 1.
			if(resultado < 0)
				resultado = DistanceAlterna();
						
			return resultado;
		}

		public override double Calcula(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{
			double resultado = -1;

			findMaxsAndIndexs(_X_, _Y_, componentesDefinidas);
			
			foreach(int i in maximosV1.MaxsIndexs)
			{
				foreach(int j in maximosV2.MaxsIndexs)
				{
					if(i == j)
					{
						resultado = maxDiference;
						break;
					}
				}
				if(resultado != -1)
					break;
			}

			if(resultado < 0)
				resultado = DistanceAlterna();

			return resultado;
		}

		/// <summary>
		/// Returns an int, so the fallback is a count of index positions, not a value difference;
		/// UNO yields a constant 1.
		/// </summary>
		private int DistanceAlterna()
		{
			int resultado = 1;
			switch(this.argDist)
			{
				case ArgsDistType.UNO:
				
					resultado = 1;
					break;

				case ArgsDistType.MEAN:

					resultado = MeanDistance();
					break;

				case ArgsDistType.SINGLE:

					resultado = SingleDistance();
					break;

				case ArgsDistType.COMPLETE:

					resultado = CompleteDistance();
					break;
			}

			return resultado;
		}

		private int MeanDistance()
		{
			int meanDist1 = 0;
			int meanDist2 = 0;
					
			for(int j=0; j<maximosV1.MaxsIndexs.Count; j++)
			{
				meanDist1 += (int)maximosV1.MaxsIndexs[j];
			}
			for(int j=0; j<maximosV2.MaxsIndexs.Count; j++)
			{
				meanDist2 += (int)maximosV2.MaxsIndexs[j];
			}

			// Integer division truncates the mean index, so peaks at 1 and 4 give 2. Both lists
			// always hold at least one index, so the divisor is never zero.
			meanDist1 /= maximosV1.MaxsIndexs.Count;
			meanDist2 /= maximosV2.MaxsIndexs.Count;

			return Math.Abs(meanDist1 - meanDist2);
		}

		/// <summary>
		/// Smallest gap between any peak index of the first vector and any peak index of the
		/// second.
		/// </summary>
		private int SingleDistance()
		{
			int mindist = Int32.MaxValue;

			for(int i=0; i<maximosV1.MaxsIndexs.Count; i++)
			{
				for(int j=0; j<maximosV2.MaxsIndexs.Count; j++)
				{
					int singleDistTemp = Math.Abs((int)maximosV1.MaxsIndexs[i] - (int)maximosV2.MaxsIndexs[j]);
					if(  singleDistTemp < mindist)
						mindist = singleDistTemp;
				}
			}
			return mindist;
		}

		/// <summary>
		/// Largest such gap, the complete-linkage counterpart of SingleDistance.
		/// </summary>
		private int CompleteDistance()
		{
			int maxdist = Int32.MinValue;

			for(int i=0; i<maximosV1.MaxsIndexs.Count; i++)
			{
				for(int j=0; j<maximosV2.MaxsIndexs.Count; j++)
				{
					int completeDistTemp = Math.Abs((int)maximosV1.MaxsIndexs[i] - (int)maximosV2.MaxsIndexs[j]);
					if(  completeDistTemp > maxdist)
						maxdist = completeDistTemp;
				}
			}
			return maxdist;
		}

		/// <summary>
		/// Rebuilds both Maximos from scratch on each call. Seeds each maximum with element 0, then
		/// appends on a tie and clears first on a strictly larger value. _Y_ must be at least as
		/// long as _X_, and an empty _X_ throws on the seed read.
		/// </summary>
		public void findMaxsAndIndexs(double[] _X_, double[] _Y_)
		{	
			maximosV1 = new Maximos();
			maximosV2 = new Maximos();

			double max1 = _X_[0];
			int index1 = 0;
			maximosV1.addMax(max1, index1);
			double max2 = _Y_[0];
			int index2 = 0;
			maximosV2.addMax(max2, index2);

			maxDiference = 0;

			for(int i=0; i<_X_.Length; i++)
			{		
				if(_X_[i] > max1)
				{
					max1 = _X_[i];
					index1 = i;
					maximosV1.ClearArrays();
					maximosV1.addMax(max1, index1);
				}
				else if(_X_[i] == max1)
				{
					maximosV1.addMax(max1, i);
				}

				if(_Y_[i] > max2)
				{
					max2 = _Y_[i];
					index2 = i;
					maximosV2.ClearArrays();
					maximosV2.addMax(max2, index2);
				}
				else if(_Y_[i] == max2)
				{
					maximosV2.addMax(max2, i);
				}
				
				double maxDiff = Math.Abs(_X_[i] - _Y_[i]);
				if(maxDiff > maxDiference)
					maxDiference = maxDiff;
			}
		}

		public void findMaxsAndIndexs(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{	
			maximosV1 = new Maximos();
			maximosV2= new Maximos();

			// With an empty list, the seed falls back to component 0 and the loop never runs. Both
			// vectors then report peak 0, maxDiference stays 0, and Calcula returns 0.
			int index1 = componentesDefinidas.Count > 0 ? (int)componentesDefinidas[0] : 0;
			double max1 = _X_[index1];
			maximosV1.addMax(max1, index1);
			int index2 = index1;
			double max2 = _Y_[index2];
			maximosV2.addMax(max2, index2);

			maxDiference = 0;

			// Only the listed components are scanned, and the starting maximum is taken from
			// the first listed component.
			for(int i=0; i<componentesDefinidas.Count; i++)
			{
				if(_X_[(int)componentesDefinidas[i]] > max1)
				{
					max1 = _X_[(int)componentesDefinidas[i]];
					index1 = (int)componentesDefinidas[i];
					maximosV1.ClearArrays();
					maximosV1.addMax(max1, index1);
				}
				else if(_X_[(int)componentesDefinidas[i]] == max1)
				{
					maximosV1.addMax(max1, (int)componentesDefinidas[i]);
				}

				if(_Y_[(int)componentesDefinidas[i]] > max2)
				{
					max2 = _Y_[(int)componentesDefinidas[i]];
					index2 = (int)componentesDefinidas[i];
					maximosV2.ClearArrays();
					maximosV2.addMax(max2, index2);
				}
				else if(_Y_[(int)componentesDefinidas[i]] == max2)
				{
					maximosV2.addMax(max2, (int)componentesDefinidas[i]);
				}

				double maxDiff = Math.Abs(_X_[(int)componentesDefinidas[i]] - _Y_[(int)componentesDefinidas[i]]);
				if(maxDiff > maxDiference)
					maxDiference = maxDiff;
			}
		}
	}

	/// <summary>
	/// Parallel lists of equal maximum values and their positions; addMax appends to both and
	/// ClearArrays empties both, keeping them the same length.
	/// </summary>
	[Serializable()]
	public class Maximos
	{
		private System.Collections.ArrayList maxs;
		private System.Collections.ArrayList maxsIndexs;

		public Maximos()
		{
			maxs = new System.Collections.ArrayList();
			maxsIndexs = new System.Collections.ArrayList();
		}

		public System.Collections.ArrayList Maxs
		{
			get{ return maxs;}
			set{ maxs = value; }
		}

		public System.Collections.ArrayList MaxsIndexs
		{
			get{ return maxsIndexs;}
			set{ maxsIndexs = value; }
		}

		public void ClearArrays()
		{
			maxs.Clear();
			maxsIndexs.Clear();
		}

		public void addMax(double max, int maxIndex)
		{
			maxs.Add(max);
			maxsIndexs.Add(maxIndex);
		}
	}
}
