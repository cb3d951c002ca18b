using System;
using System.Collections;

namespace SOMComponets.NET.Mapas
{
	/// <summary>
	/// Builds one layer per weight component, each min-max scaled to 0..1 over all neurons.
	/// </summary>
	public class MapaColores
	{
		Net net;
		/// <summary>
		/// valores máximos de cada componente del vector
		/// para normalizar los valores de los neurones.
		/// </summary>
		double[] valoresMaximosComp;
		/// <summary>
		/// Valores mínimos de cada componente del vector, para
		///  realizar la normalización de los valores del neurón.
		/// </summary>
		double[] valoresMinimosComp;

		public MapaColores(){
			
		}
		public MapaColores( Net net_ ){
			net = net_;
		}		

		public static MapaColores Instancia(Net net_){
			return new MapaColores(net_);
		}
		
		/// <summary>
		/// Función que busca en cada neurón los valores máximos y mínimos
		/// y devuelve un arrayList con arrays donde cada
		/// uno de ellos representa una capa por color para "mapas de colores".
		/// </summary>
		/// <returns>
		/// ArrayList: donde cada elemento representa una capa de la red con
		/// su componente de color asignado.
		/// </returns>
		public ArrayList getValoresColores( )
		{
			//vamos a estandarizar los valores del peso de la neurona
			//para visualizarlos en el mapa de color
			ArrayList temporalColores = new ArrayList();

			//vamos a determinar los valores maximos y mínimos del array
			buscaValoresMaximosYMinimosEnComp(  );
			// The per-component min and max are recomputed on every call, before any layer is
			// built.
			for(int j=0; j < net.ne; j++){
				double[][] capaxColores = new double[net.neurons.Length][];
				//distancia entre el máximo y mínimo
				double distanceMaxMin = valoresMaximosComp[j] - valoresMinimosComp[j];
				for(int i=0; i < net.neurons.Length; i++){
					capaxColores[i] = new double[net.neurons[i].Length];
					for(int k=0; k < net.neurons[i].Length; k++){
						// With min 2, max 6 and w = 5, the result is 0.75. If every neuron shares
						// the same value, distanceMaxMin is 0 and the result is NaN.
						capaxColores[i][k] = (net.neurons[i][k].w[j] - valoresMinimosComp[j])  / distanceMaxMin;
					}
				}
				temporalColores.Add(capaxColores);
			}

			return temporalColores;
		}		

		/// <summary>
		/// método que busca en cada componente de todos los vectorres
		/// el valor mayor y menor.
		/// </summary>
		private void buscaValoresMaximosYMinimosEnComp()
		{
			this.valoresMaximosComp = new double[net.ne];
			this.valoresMinimosComp = new double[net.ne];

			for(int k=0; k < net.ne ; k++)
			{
				// Seeding with the extreme values lets the first weight replace both bounds.
				valoresMaximosComp[k] = Double.MinValue;
				valoresMinimosComp[k] = Double.MaxValue;
				for(int j=0; j < net.neurons.Length; j++)
				{
					for(int c=0; c < net.neurons[j].Length; c++)
					{
						if(net.neurons[j][c].w[k] > valoresMaximosComp[k])
							valoresMaximosComp[k] = net.neurons[j][c].w[k];
						if(net.neurons[j][c].w[k] < valoresMinimosComp[k])
							valoresMinimosComp[k] = net.neurons[j][c].w[k];
					}
				}
			}
		}
	}
}
