using System;

namespace SOMComponets.NET.Mapas
{
	/// <summary>
	/// Summary description for UMatrix.
	/// </summary>
	public class UMatrix
	{
		/// <summary>
		/// Computes, for each neuron, the mean weight distance to its grid neighbours, and stores
		/// the range on net.
		/// </summary>
		Net net;
		MineriaDatos.DistanciaMultidimensional.DistanciaMD distancia ;
		double[][] valoresUMatrix;
		

        public UMatrix(Net net_, MineriaDatos.DistanciaMultidimensional.DistanciaMD distancia_)
        {
            net = net_;
            distancia = distancia_;
        }

        public static UMatrix Instance(Net net_, MineriaDatos.DistanciaMultidimensional.DistanciaMD distancia_)
        {
            return new UMatrix(net_ , distancia_);
        }

		/// <summary>
		/// Función que calcula los valores en el Net para
		/// luego poder proyectar los valores en el mapa.
		/// </summary>
		/// <returns>
		/// Valores del U Matrix para cada nuerona
		/// </returns>
		public double[][] calculateUMatrix()
		{
			
			valoresUMatrix = new double[net.neurons.Length][];
			//Dado una red calcular:
			//ValoresMáximo y Minimo de UMatrix
			double minUM = net.neurons[0][0].promUM = getDistanciaPromedioConVecinas(0, 0);
			double maxUM = minUM;
			double valorActual ;


			for(int i=0; i < net.neurons.Length ; i++)
			{
				valoresUMatrix[i] = new double[net.neurons[i].Length];
				for(int j=0; j < net.neurons[i].Length; j++)
				{
					//Para cada Neurona el valor U Matrix Promedio
					valorActual = getDistanciaPromedioConVecinas(i , j);
					net.neurons[i][j].promUM = valorActual ;
					
					valoresUMatrix[i][j] = valorActual;

					if( valorActual < minUM )
						minUM = valorActual;
					if( valorActual > maxUM)
						maxUM = valorActual;
				}
			}

			net.minUM = minUM;
			net.maxUM = maxUM;

			return valoresUMatrix;
		}//fin del método

		/// <summary>
		/// Función que calcula la distancia entre un Neuron y sus
		/// vecinos topológicos. Depende del estilo de Grid elegido.
		/// </summary>
		/// <param name="i">
		/// Fila del Neuron en la cuadrícula.
		/// </param>
		/// <param name="j">
		/// Columna del Neuron en la cuadrícula.
		/// </param>
		/// <returns>
		/// Double: devuelve la distancia promedio con sus vecinos topológicos.
		/// </returns>
		private double getDistanciaPromedioConVecinas(int i , int j)
		{
			double distPro = 0;
			double nVecinos = 0;

			// Even columns take the three neighbours in the row above, and odd columns the three
			// in the row below. Both also take the same row left and right and the same column in
			// the other row, for up to 6 neighbours.
			if(j % 2 == 0)
			{
				//es par--> cuadrícula hexagonal estilo dos
				//tiene vecinos fila devajo arriba y fila arriba arriba.
				if( (i-1) >= 0 )
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i - 1][j].w);
					nVecinos++;
					
					// Bounds are checked against net.ns, so the grid is treated as ns × ns.
					if( (j + 1) < net.ns)
					{
						distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i - 1][j + 1].w);
						nVecinos++;
					}
					
					if( (j - 1) >= 0)
					{
						distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i - 1][j - 1].w);
						nVecinos++;
					}
				}//es el primero
				if((j - 1) >= 0)
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i][j-1].w);
					nVecinos++;
				}
				if( (j + 1) < net.ns)
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i][j+1].w);
					nVecinos++;
				}

				if((i + 1) < net.ns)
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i+1][j].w);
					nVecinos++;
				}
			}else
			{
				if( (j - 1) >= 0)
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i][j-1].w);
					nVecinos++;
				}

				if((j + 1) < net.ns)
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i][j+1].w);
					nVecinos++;
				}

				if((i - 1) >= 0)
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i-1][j].w);
					nVecinos++;
				}
				if((i + 1) < net.ns)
				{
					distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i+1][j].w);
					nVecinos++;
						
					if( (j + 1) < net.ns)
					{
						distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i + 1][j + 1].w);
						nVecinos++;
					}
					
					if( (j - 1) >= 0)
					{
						distPro += distancia.Calcula(net.neurons[i][j].w , net.neurons[i + 1][j - 1].w);
						nVecinos++;
					}
				}

			}

			// The sum is divided by the number of neighbours found. Corner (0,0) averages only
			// (0,1) and (1,0), and with ns = 1 there are none, so the result is NaN.
			distPro /= nVecinos;

			return distPro;
		}//fin del método
	}
}
