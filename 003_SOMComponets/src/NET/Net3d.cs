using System;
namespace SOMComponets.NET
{
	/// <summary>
	/// A cubic grid of ns × ns × ns neurons, each holding ne weights and indexed as
	/// neurons[k][i][j].
	/// </summary>
	public class Net3d
	{
		public double minUM;
		public double maxUM;
		public Neuron[][][] neurons;
		/// <summary>
		/// Número de componentes
		/// </summary>
		public int ne;
		/// <summary>
		/// Número de neuronas que componen el eje
		/// </summary>
		public int ns;
		/// <summary>
		/// Número de iteraciones que se han hecho en todos los vectores
		/// </summary>
		public int iterAllSamples;

        /// <summary>
        /// Número de vectores en una iteración
        /// </summary>
        public int iter;
        public int iterOneSample;
		/// <summary>
		/// Sigma modo --> valor que se ve modificado --> valor aux.
		/// </summary>
		public int sigmaMo;
		/// <summary>
		/// constructor que crea la red de manera aleatoria pasando el
		/// tamaño inicial para comenzar a trabajar
		/// </summary>
		/// <param name="numNE">
		/// Número de componentes
		/// </param>
		/// <param name="numNS">
		/// Número de neuronas por eje
		/// </param>
		/// <param name="random">
		/// si esta debe ser creada de manera aleatoria.
		/// </param>
		public Net3d(int numNE , int numNS , bool random , double size)
		{
			ne = numNE;
			ns = numNS;
			// The grid is always cubic, so ns = 10 gives 1000 neurons.
			neurons = new Neuron[numNS][][];
			for (int k=0 ; k < numNS; k++)
			{
				neurons[k] = new Neuron[numNS][];
				for (int i=0; i < numNS; i++)
				{
					neurons[k][i] = new Neuron[numNS];
					for (int j=0; j < numNS; j++)
					{
						neurons[k][i][j] = new Neuron( numNE , k , i , j , random , size);
					}
				}	
			}
		}

		public Net3d(int numNE , int numNS , bool random)
		{
			ne = numNE;
			ns = numNS;
			neurons = new Neuron[numNS][][];
			for (int k=0 ; k < numNS; k++)
			{
				neurons[k] = new Neuron[numNS][];
				for (int i=0; i < numNS; i++)
				{
					neurons[k][i] = new Neuron[numNS];
					for (int j=0; j < numNS; j++)
					{
						neurons[k][i][j] = new Neuron( numNE , k , i , j , random);
					}
				}	
			}
		}

		/// <summary>
		/// método que dado un vector con valores continuos actualiza 
		/// los pesos de la red de neuronas.
		/// </summary>
		/// <param name="win">
		/// Vector ganador, será el primer parámetro para aplicar la 
		/// fórmula de la actualización de las neuronas de la red.
		/// </param>
		/// <param name="x">
		/// Vector de valores de entrada
		/// </param>
		/// <param name="t">
		/// Iteración actual en la que actualiza la red.
		/// </param>
		public void actualizaW(Neuron win , double[] x , int t)
		{			
			// The learning rate falls linearly from 0.2 at t = 0 to 0 at t = iter, and sigma =
			// ns/(t+2); with ns = 10, sigma is 5 at t = 0 and 1 at t = 8.
			double alfa = getLearningF(t),
				sigma = getSigma(t);
			//hay que actualizar toda la red
			for(int i=0 ; i < ns ; i++)
			{
                for (int j = 0; j < ns; j++)
                {
                    for (int k = 0; k < ns; k++)
                    {
                        // With a null winner no neuron is updated.
                        if (win != null)
                        {
                            if (neurons[j][k][i] != null)
                            {
                                double diferencia = getDiference(win, neurons[j][k][i]);
                                // Gaussian neighbourhood weight. With alfa = 0.2 the winner gets
                                // 0.2, and a neuron with diferencia = 2·sigma² gets 0.2·e^-1 ≈
                                // 0.074.
                                double gaussiana = alfa * Math.Exp(-diferencia / (2 * Math.Pow(sigma, 2)));
                                neurons[j][k][i].actualizaW(x, gaussiana, win, t, 0);
                            }
                        }
                    }
                }
			}
		}
		/// <summary>
		/// Método que devuelve la distancia entre el ganador y el otro parámetro
		/// </summary>
		/// <param name="win">
		/// Vector ganador
		/// </param>
		/// <param name="other">
		/// Vector a comparara con el ganador
		/// </param>
		/// <returns></returns>
        private static double getDiference(Neuron win, Neuron other)
        {
            // The distance is taken between grid positions, not weights, so the neighbourhood
            // follows the grid layout.
            double magnitude = (win.graphicalPos - other.graphicalPos).magnitude2();

            return magnitude;
        }
		/// <summary>
		/// Función que calcula el learning rate a partir de 
		/// la iteración actual del método.
		/// </summary>
		/// <param name="t">
		/// Iteración actual del método.
		/// </param>
		/// <returns></returns>
		private double getLearningF(int t)
		{
			// iter must be set before training starts. With iter = 0 the double division gives
			// Infinity or NaN.
			return 0.2 * (1 -  ((double) t / (double) iter));
		}

		/// <summary>
		/// Función que calcula el learning rate a partir de 
		/// la iteración actual del método
		/// </summary>
		/// <param name="t">
		/// Iteración actual
		/// </param>
		/// <param name="mode">
		/// Modo (sin efecto)
		/// </param>
		/// <returns></returns>
		private double getLearningF(int t , int mode)
		{
			// The first 1000 iterations use a fixed 0.9, and after that the linear decay applies;
			// mode has no effect.
			if(t<1000)
				return 0.9;
			else
				return 0.2 * (1 -  ((double) t / (double) iter));
		}
		/// <summary>
		/// Función que calcula el sigma a partir de la iteración actual
		/// </summary>
		/// <param name="t">
		/// Iteración actual
		/// </param>
		/// <returns></returns>
		private double getSigma(int t)
		{
			return ((double)ns / (t + 2));
		}
		/// <summary>
		/// Función que calcula el sigma a partir de la iteración actual 
		/// y de la opción que ha seleccionado el usuario
		/// </summary>
		/// <param name="t">
		/// Iteración actual
		/// </param>
		/// <param name="mode">
		/// Modo a elegir 
		/// 0 o default - función sin reinicialización
		/// 1 - función con reinicialización
		/// </param>
		/// <returns></returns>
		private double getSigma(int t, int mode)
		{
			// Any mode other than 0 or 1 returns 1.
			double ret = 1;
			switch(mode)
			{
				case 0 :
					// Mode 0 shrinks with the number of passes over all samples, not with t; with
					// ns = 10, after 4 passes sigma is 2.
					ret = ((double)ns / (iterAllSamples + 1));
					break;
				case 1 :
					// Mode 1 holds ns/2 for the first 1000 steps, then drops by one per pass; with
					// ns = 10 and 3 passes it gives 2.
					if(t<1000)
						ret = ns/2d;
					else
						ret = ns/2d - iterAllSamples;
					break;
			}

			return ret;
		}
		/// <summary>
		/// Función que recorre todos los vectores de la red 
		/// para determinar el ganador para una entrada
		/// </summary>
		/// <param name="x">
		/// Vector de valores de entrada
		/// </param>
		/// <returns></returns>
		public Neuron getWinner(double[] x)
		{
			// The winner is the neuron with the lowest activation, seeded with the first neuron.
			// The strict < keeps the earliest neuron on ties.
			double activacionMax = neurons[0][0][0].getActiva(x);
			Neuron win = neurons[0][0][0];
            for (int j = 0; j < ns; j++)
            {
                for (int k = 0; k < ns; k++)
                {
                    for (int i = 0; i < ns; i++)
                    {
                        if (neurons[k][i][j].getActiva(x) < activacionMax)
                        {
                            win = neurons[k][i][j];
                            // activacion is read right after getActiva, so both must hold the same
                            // value.
                            activacionMax = neurons[k][i][j].activacion;
                        }

                    }
                }
            }
			return win;
		}//fin funcion getWinner
	}
}
