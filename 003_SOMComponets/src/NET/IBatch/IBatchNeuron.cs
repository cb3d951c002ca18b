using System;

namespace SOMComponets.NET.IBatch
{
	[Serializable]
	/// <summary>
	///Neuron Class in a Batch Version of Yo-SOM. 
	/// </summary>
	/// 
	public class IBatchNeuron : Neuron
	{
		/// <summary>
		/// Set by addFeature; the centroid is recomputed only while it is true, and nothing here
		/// clears it.
		/// </summary>
		public bool voronoiChanged ;
		public double[] Xvoronoi ;
        
		public IBatchNeuron(int numEn, int i_, int j_, bool random) : base(numEn,i_,j_,random)
		{
			// The centroid buffer has the same length as w.
			Xvoronoi = new double[numEn];

		}
		public IBatchNeuron(int numEn,int i_,int j_,int k_, bool random) : base(numEn,i_,j_, k_, random)
		{
			Xvoronoi = new double[numEn];

		}
        
        

		public void addFeature(object feature)
		{
			// Adds the feature (n-dimensional vector) to the list of features that belong
			// to this neuron's voronoi region. 
			this.voronoiVectors.Add(feature);
			// Stores the current activacion, so getActiva must run for this feature before the
			// call.
			this.voronoiActivations.Add(this.activacion);
			this.voronoiChanged = true; 
		}
		
		public void calculaCnetroideVoronoi()
		{
			// An unchanged region keeps its previous Xvoronoi.
			if (this.voronoiChanged)
			{
				for(int j = 0; j < this.w.Length; j++)
				{
					int vsize = this.voronoiVectors.Count;
					double sum = 0;
					for(int i = 0; i < vsize; i++ )
					{
						sum += ((double[])this.voronoiVectors[i])[j];
					}
					// The divisor is vsize, so if voronoiChanged is still set after reSetVoronio
					// empties the lists, this gives 0/0, which is NaN in every component.
					this.Xvoronoi[j] = sum/vsize;
				}
			}
		}
		/// <summary>
		/// Calcula la distancia de X al vector de pesos utilizando una As distancia Eucldeana multi-dimensional 
		/// </summary>
		public override double getActiva(double[] x)
		{
			double sum = 0 ;
			for(int i = 0; i < x.Length; i++)
			{
				sum += System.Math.Pow(x[i] - this.w[i],2);
			}
			sum = System.Math.Sqrt(sum);
			this.activacion = sum;
            
			return sum;
		}
        
		/// <summary>
		/// Calcula la distancia entre el vector de pesos del nodo N y el Nodo this
		/// </summary>
		/// <param name="n"></param>
		/// <returns></returns>
		public double getDistancia(IBatchNeuron n)
		{
			double sum = 0;
			for(int i = 0; i < this.w.Length; i++)
			{	
				sum += System.Math.Pow(this.w[i] - n.w[i],2);
			}
			sum = System.Math.Sqrt(sum);
			return sum;
		}


		/// <summary>
		/// Same scheme as the base version but with range 12, which gives integers from -6 to 5.
		/// </summary>
		public override void initializeW(bool random)
		{
			if(random)
			{
				double range = 12;
				System.Threading.Thread.Sleep(7);
				Random rand = new Random();
				for ( int i = 0; i < w.Length; i++)
				{
					w[i] = rand.Next((int)(range))- (range/2);
				}

			}
			else
			{
				for (int i = 0; i< this.w.Length; i++)
				{
					this.w[i] = 0;
				}
			}
		}
	}
}
