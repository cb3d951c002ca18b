using System;

namespace MineriaDatos.DistanciaMultidimensional
{
	[Serializable()]
	public class Minkowski : DistanciaMD
	{
		/// <summary>
		/// Held on the shared instance, so a change here applies to every caller. r = 1 gives the
		/// sum of absolute differences, r = 2 gives the Euclidean distance.
		/// </summary>
		private int r = 1;
		// Para definir como un singleton
		private static Minkowski instancia;

		protected Minkowski()
		{
			NombreDistancia = "Minkowski";
		}

		public static Minkowski Instancia
		{
			get{ 
				if(instancia == null)
				{
					instancia = new Minkowski();
				}
				return instancia;
			}
		}

		public int R
		{
			get { return r;}
			set { r = value;}
		}

		// Calcula la distancia de Minkowski entre dos vectores dados
		public override double Calcula(double[] _X_, double[] _Y_)
		{		
			double resultado = 0.0;
			int numeroComponentes = _X_.Length;
			
			if(numeroComponentes == _Y_.Length)
			{
				for(int i=0; i<numeroComponentes; i++)
				{
					resultado += Math.Pow( Math.Abs(_X_[i]-_Y_[i]), r ) ;
				}
			}
			else return -1;

			// Example with r = 2 and differences 3 and 4: (9 + 16)^(1/2) = 5.
			return Math.Pow(resultado, (1.0/r));
		}

		// Calcula la distancia de Minkowski entre dos vectores dados, tomando en cuenta unicamente algunas componentes definidas
		public override double Calcula(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{		
			double resultado = 0.0;
			
			if(_X_.Length == _Y_.Length)
			{
				for(int i=0; i<componentesDefinidas.Count; i++)
				{
					resultado += Math.Pow( Math.Abs(_X_[(int)componentesDefinidas[i]]-_Y_[(int)componentesDefinidas[i]]) , r);
				}
			}
			else return -1;

			return Math.Pow(resultado, (1.0/r) );
		}

	}
}
