using System;
using System.Collections;
using MineriaDatos.DistanciaMultidimensional;

namespace SOMComponets.NET.Mapas
{
	/// <summary>
	/// Hit map that counts the input vectors won by each neuron and scales by the largest count.
	/// </summary>
	public class MapaFrecuencia
	{
		private Net net;
		private DistanciaMD distancia ;
		double[][] X;//vectores de datos.
		ArrayList features;


		public MapaFrecuencia(){
		}

		public MapaFrecuencia( Net net_ , DistanciaMD dis , double[][] x_){
			net = net_;
			distancia = dis;
			X = x_;
		}

		public static MapaFrecuencia Instancia( Net net_ , DistanciaMD dis , double[][] x_)
		{
			return new MapaFrecuencia(net_ , dis , x_);
		}

		public double[][] getValoresFrecuencua()
		{
			// The order matters: hits are assigned before the maximum is found, and scaling comes
			// last.
			double[][] valFrecu = new double[net.neurons.Length][];
			
			//Calcular Voronoi-Inducida
			calculaVoronois();

			//encontrar máximo del array de frecuencias
			findMaxFrec();
			
			//A partir de aqui ya obtenemos los valores de frecuencia
			//y escalamos los valores para luego poder mostrar dicho mapa,
			//para cada una de las neuronas de la red --> un valor que va de 0 a 1
			for(int i=0; i < net.neurons.Length; i++ )
			{
				valFrecu[i] = new double[net.neurons[i].Length];
				for(int j=0; j < net.neurons[i].Length; j++ )
				{
					// With a maximum of 40, a neuron with 10 hits gets 0.25 and the busiest gets
					// 1. If X is empty, maxFrec is 0 and every value is NaN.
					valFrecu[i][j] = (double)net.neurons[i][j].voronoiVectors.Count / (double)net.maxFrec;
				}
			}
			return valFrecu;
		}
		
		/// <summary>
		/// Calcula las distintas regiones Voronoi.
		/// </summary>
		private void calculaVoronois()
		{
			//limpiar el array de caracteristicas de las neuronas
			clearFeatures();
			//añadir las nuevas caracteristicas --> i de los Vectores en cada posición de la red.
			
			if(this.features == null){
				for(int i=0; i < X.Length ; i++)
				{
					Neuron win = net.getWinner( X[i] , this.distancia);
					//el vector con mayúsculas lo almacenamos en la neurona ganadora y en su posición añadimos la i de dicho vector.
					win.voronoiVectors.Add( i );
				}
			}else{
				for(int i=0; i < X.Length ; i++)
				{
					Neuron win = net.getWinner( X[i] , this.distancia);
					//el vector con mayúsculas lo almacenamos en la neurona ganadora y en su posición añadimos la i de dicho vector.
					win.voronoiVectors.Add( features[i] );
				}
			}
		}

		/// <summary>
		/// Encuentra la neurona con el máximo número de vectores.
		/// </summary>
		private void findMaxFrec()
		{
			int max = 0;
			for(int i=0; i < net.neurons.Length; i++)
			{
				for(int j=0; j < net.neurons[i].Length; j++)
				{
					if(max < net.neurons[i][j].voronoiVectors.Count )
						max = net.neurons[i][j].voronoiVectors.Count;
				}
			}
			net.maxFrec = max;
		}

		/// <summary>
		/// Limpiar el array de datos de la red para volver a calcular las caracteristicas a mostrar o colorear.
		/// </summary>
		private void clearFeatures()
		{
            // The lists are cleared first so repeated calls don't add to earlier hits.
            for (int k = 0; k < net.neurons.Length; k++)
            {
                for (int m = 0; m < net.neurons[k].Length; m++)
                {
                    net.neurons[k][m].voronoiVectors.Clear(); ;
                }
            }
		}

		
	}
}
