/*
 * Turns the Pearson correlation r of two vectors into a distance (1 - r)/2, so r = 1 gives 0, r =
 * -1 gives 1 and uncorrelated data gives 0.5; mismatched lengths return -1.
 */
using System;

namespace MineriaDatos.DistanciaMultidimensional
{
	[Serializable()]
	public class Pearson : DistanciaMD
	{
		// Para definir como un singleton
		private static Pearson instancia;

		protected Pearson()
		{
			NombreDistancia = "Pearson";
		}

		public static Pearson Instancia
		{
			get{ 
				if(instancia == null)
				{
					instancia = new Pearson();
				}
				return instancia;
			}
		}

		//Calcula el promedio de un arreglo de valores
		private static double Promedio(double[] _X_)
		{
			// An empty array divides 0 by 0 and returns NaN.
			double resultado;
			int num_comp = _X_.Length;
			resultado = 0.0;

			for(int i=0; i<num_comp; i++)
			{
				resultado += _X_[i];
			}

			return resultado/num_comp;
		}		

		// Calcula la distancia de Pearson entre dos vectores dados
		public override double Calcula(double[] _X_, double[] _Y_)
		{		
			double resultado = 0.0;
			int numeroComponentes = _X_.Length;
			double u, v, prod, Upow, Vpow;
			prod = Upow = Vpow = resultado;

			
			// Both means are taken before the length check, each over its own vector's full
			// length.
			u = Promedio(_X_);
			v = Promedio(_Y_);

			if(numeroComponentes == _Y_.Length)
			{
				for(int i=0; i<numeroComponentes; i++)
				{
					double difX = _X_[i] - u;
					double difY = _Y_[i] - v;

					prod += difX * difY;

					Upow += Math.Pow(difX, 2);
					Vpow += Math.Pow(difY, 2);
				}
			}
			else return -1;

			// Example: X = [1,2,3] and Y = [6,4,2] give prod -4, Upow 2 and Vpow 8, so r = -1 and
			// the result is 1. A constant vector makes prod and one of the sums zero, yielding
			// NaN.
			resultado = (1 - prod/Math.Sqrt(Upow * Vpow))/2;
			return resultado;
		}

		// Calcula la distancia de Pearson entre dos vectores dados, tomando en cuenta unicamente algunas componentes definidas
		public override double Calcula(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{		
			double resultado = 0.0;
			double prod=0.0, u=0.0, v=0.0, Upow=0.0, Vpow=0.0;

			if(_X_.Length == _Y_.Length)
			{
				for(int i=0; i<componentesDefinidas.Count; i++)
				{
					u += _X_[(int)componentesDefinidas[i]];
					v += _Y_[(int)componentesDefinidas[i]];
				}
				
				// Means cover only the listed components; an empty list divides by zero and the
				// result is NaN.
				u /= componentesDefinidas.Count;
				v /= componentesDefinidas.Count;

				for(int i=0; i<componentesDefinidas.Count; i++)
				{
					double difX = _X_[(int)componentesDefinidas[i]] - u;
					double difY = _Y_[(int)componentesDefinidas[i]] - v;

					prod += difX * difY;

					Upow += Math.Pow(difX, 2);
					Vpow += Math.Pow(difY, 2);
				}
			}
			else return -1;

			resultado = (1 - prod/Math.Sqrt(Upow * Vpow))/2;
			return resultado;
		}
	}
}
