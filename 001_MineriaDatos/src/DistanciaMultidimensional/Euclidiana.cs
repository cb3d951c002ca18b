using System;

namespace MineriaDatos.DistanciaMultidimensional
{
	[Serializable()]
	public class Euclidiana : DistanciaMD
	{
		// Para definir como un singleton
		private static Euclidiana instancia;

		protected Euclidiana()
		{
			NombreDistancia = "Euclidiana";
		}

		public static Euclidiana Instancia
		{
			get{ 
				if(instancia == null)
				{
					instancia = new Euclidiana();
				}
				return instancia;
			}
		}

		// Calcula la distancia Euclidiana entre dos vectores dados
		public override double Calcula(double[] _X_, double[] _Y_)
		{		
			double resultado = 0.0;
			int numeroComponentes = _X_.Length;
			
			// A length mismatch returns -1 instead of a distance, so callers must check for it.
			if(numeroComponentes == _Y_.Length)
			{
				for(int i=0; i<numeroComponentes; i++)
				{
					// For (0,0) and (3,4) the sum is 9 + 16 = 25, giving 5.
					resultado += Math.Pow(_X_[i]-_Y_[i], 2);
				}
			}
			else return -1;

			return Math.Sqrt(resultado);
		}

		// Calcula la distancia Euclidiana entre dos vectores dados, tomando en cuenta unicamente algunas componentes definidas
		public override double Calcula(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{		
			double resultado = 0.0;
			
			// Only the lengths are compared; every listed index must still be within both arrays.
			// An empty list gives 0.
			if(_X_.Length == _Y_.Length)
			{
				for(int i=0; i<componentesDefinidas.Count; i++)
				{
					resultado += Math.Pow(_X_[(int)componentesDefinidas[i]]-_Y_[(int)componentesDefinidas[i]], 2);
				}
			}
			else return -1;

			return Math.Sqrt(resultado);
		}

	}
}
