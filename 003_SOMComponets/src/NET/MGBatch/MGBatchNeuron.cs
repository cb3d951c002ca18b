using System;
using MineriaDatos.DistanciaMultidimensional;

namespace SOMComponets.NET.MGBatch
{
	/// <summary>
	/// Neurona para entrenar con el algoritgmo MGBatch
	/// </summary>
    [Serializable]
	public class MGBatchNeuron:Neuron
	{
		/*Indica si han añadido un vector de caracteristicas quure quiere 
		 * decir que posiblemente tengamos q cambiar sus pesos */
		public bool voronoiChanged;
		/// <summary>
		/// Mean of the samples assigned in the current iteration, one entry per input component.
		/// </summary>
		public double[] Xvoronoi;

		public MGBatchNeuron(int numEn, int i_, int j_, double[] maxComponentData,int ns):base(numEn,i_,j_,maxComponentData,ns)
		{
			Xvoronoi = new double[numEn];
		}
		public MGBatchNeuron(int numEn, int i_, int j_,bool random):base(numEn,i_,j_, random)
		{		
			Xvoronoi = new double[numEn];
		}
		public MGBatchNeuron(int numEn, int i_, int j_,int k_, bool random):base(numEn,i_,j_,k_, random)
		{		
			Xvoronoi = new double[numEn];
		}

		public void  addFeature(Object feature)
		{
			voronoiVectors.Add(feature);
			// Records the activation left by the last getActiva call, so the winner search must
			// run just before this call.
			voronoiActivations.Add(activacion);
			this.voronoiChanged = true;
		}

		public void  calculaCnetroideVoronoi()
		{
			// Only recomputed when a sample was added, so a neuron with no samples keeps its old
			// Xvoronoi.
			if (this.voronoiChanged)
			{
				for (int i = 0; i < w.Length; i++)
				{
					int count = this.voronoiVectors.Count;
					double sumaOverX = 0;
					for (int j = 0; j < count; j++)
					{
						sumaOverX = sumaOverX + ((double[]) voronoiVectors[j])[i];
					}
					Xvoronoi[i] = sumaOverX / count;
				}
			}
		}
		/// <summary>
		/// Calcula la activación de la neurona
		/// </summary>
		/// <param name="x">recibe un objeto</param>
		/// <returns>activación </returns>
		public override double getActiva(double[] x)
		{
			double activacion_ = 0;
            
            activacion_= Euclidiana.Instancia.Calcula(w, x);     

			activacion = activacion_;
			return activacion_;
		}

        public override double getActiva(double[] x, DistanciaMD distancia)
        {
            activacion = distancia.Calcula(w, x);
            return activacion;
        }
		public double getDistancia(MGBatchNeuron n)
		{
			double dist = 0;
			for (int i = 0; i < w.Length; i++)
				dist = dist + System.Math.Pow(w[i] - n.w[i], 2);
			dist = System.Math.Sqrt(dist);
			return dist;
		}
		public override void initializeW(bool random)
		{
			if (random)
			{
				double rango = 12, range2 = rango / 2.0;
				//inicializamos los pesos de forma aleatoria entre -6 y 5
				System.Threading.Thread.Sleep(7);
				System.Random r1 = new System.Random();
				for (int i = 0; i < w.Length; i++)
				{
					// Next(12) gives 0 to 11, so weights are whole numbers from -6 to 5.
					w[i] = r1.Next((int)rango) - range2;
				}
			}
			else
			{
				for (int i = 0; i < w.Length; i++)
				{
					w[i] = 0;
				}
			}
		}
	}
}
