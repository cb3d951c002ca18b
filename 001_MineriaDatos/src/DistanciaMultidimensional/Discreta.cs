using System;

namespace MineriaDatos.DistanciaMultidimensional
{
	[Serializable()]
	public class Discreta : DistanciaMD
	{
		// Para definir como un singleton
		private static Discreta instancia;

		protected Discreta()
		{
			NombreDistancia = "Discreta";
		}

		public static Discreta Instancia
		{
			get{ 
				if(instancia == null)
				{
					instancia = new Discreta();
				}
				return instancia;
			}
		}

		// Calcula la distancia Discreta entre dos vectores dados
		public override double Calcula(double[] _X_, double[] _Y_)
		{		
			double resultado = 0.0;
			int numeroComponentes = _X_.Length;
			
			if(numeroComponentes == _Y_.Length)
			{
				for(int i=0; i<numeroComponentes; i++)
				{
					// Uses exact double equality, so 1.0 and 1.0000001 count as a mismatch. For
					// (1,2,3) and (1,5,3) the result is 1.
					resultado += (_X_[i] == _Y_[i])? 0:1;
				}
			}
			else return -1;

			return resultado;
		}

		// Calcula la distancia Discreta entre dos vectores dados, tomando en cuenta unicamente algunas componentes definidas
		public override double Calcula(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{		
			double resultado = 0.0;
			
			// A length mismatch returns -1. Listed indexes must be valid in both arrays.
			if(_X_.Length == _Y_.Length)
			{
				for(int i=0; i<componentesDefinidas.Count; i++)
				{
					resultado += (_X_[(int)componentesDefinidas[i]] == _Y_[(int)componentesDefinidas[i]])? 0:1;
				}
			}
			else return -1;

			return resultado;
		}

	}
}
