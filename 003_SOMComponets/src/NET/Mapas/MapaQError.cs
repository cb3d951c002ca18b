namespace SOMComponets.NET.Mapas
{
	/// <summary>
	/// Crea el mapa segun el calculo del quantization eror de cada una 
	/// de las neuronas de la red som. 
	/// 
	/// Coger el maximo de quantization error de cada una de las neuronas, 
	/// despues convertir el valor de cada una de las neuronas en un valor
	/// entre 0 y 1 segun el valor maximo.
	/// </summary>
	public class MapaQError 
	{
		private Net net;

		public MapaQError()
		{
		}

		public MapaQError(Net net_)
		{
			net = net_;
		}	

		public static MapaQError Instancia(Net net_)
		{
			return new MapaQError(net_);
		}

		/// <summary>
		/// Each neuron's error is divided by the net's maximum, so the largest maps to 1, e.g.
		/// qError 3 with maxQE 6 gives 0.5.
		/// </summary>
		public double[][] getValoresQError()
		{
			double[][] valores = new double[net.neurons.Length][];

			for(int i=0;i<net.neurons.Length;i++)
			{
                valores[i] = new double[net.neurons[i].Length];
				for(int j=0;j<net.neurons[i].Length;j++)
				{
					// If maxQE is 0 the division produces NaN or infinity, because both operands
					// are doubles and nothing checks for zero.
					valores[i][j]=((double)net.neurons[i][j].qError/net.maxQE); 
				}
			}

			return valores;
		}
	}
}
