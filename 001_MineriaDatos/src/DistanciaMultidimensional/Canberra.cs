using System;
using System.Collections;

namespace MineriaDatos.DistanciaMultidimensional
{
	/// <summary>
	/// Summary description for Canberra.
	/// </summary>
	[Serializable]
	public class Canberra : DistanciaMD
	{
        /// <summary>
        /// Referencia a la única instancia de Canberra.
        /// </summary>
		private static Canberra instancia;

        /// <summary>
        /// Método que le da el nombre a la distancia.
        /// </summary>
		protected Canberra()
		{
			NombreDistancia = "Canberra";
		}

        /// <summary>
        /// Método para acceder a la única instancia de Canberra.
        /// </summary>
		public static Canberra Instancia
		{	
			// Lazily created singleton shared by all callers.
			get
			{
				if(instancia == null)
					instancia = new Canberra();
			
				return instancia;
			}
		}

        /// <summary>
        /// MEtodo que calcula la distancia entre dos vectores de la misma dimensión.
        /// </summary>
        /// <param name="_X_">Vector con dimensión igual a _Y_</param>
        /// <param name="_Y_">Vector con dimensión igual a _X_</param>
        /// <returns>double</returns>
		public override double Calcula(double[] _X_, double[] _Y_)
		{
			double distancia;
			int i;
			int tam = _X_.Length;
			
			distancia = 0.0;

			if(tam == _Y_.Length)
			{
				for(i=0; i<tam; i++)
				{
					if(_X_[i] != 0 || _Y_[i] != 0)
						distancia += Math.Abs(_X_[i]-_Y_[i])/(Math.Abs(_X_[i])+Math.Abs(_Y_[i]));
				}
			}
			else
				return -1.0;

			return distancia;
		}

        /// <summary>
        /// Método que calcula la distancia entre dos vectores de la misma dimensión usando
        /// sólo las componentes seleccionadas en el parámetro.
        /// </summary>
        /// <param name="_X_">Vector con dimensión igual a _Y_</param>
        /// <param name="_Y_">Vector con dimensión igual a _X_</param>
        /// <param name="componentesDefinidas">Arreglo de enteros con las componentes que interesan</param>
        /// <returns>double</returns>
		public override double Calcula(double[] _X_, double[] _Y_, ArrayList componentesDefinidas)
		{	
			double distancia=0;
			int i;
            
			if(_X_.Length == _Y_.Length)
			{
				for(i=0; i<componentesDefinidas.Count; i++)
				{
					if(_X_[(int)componentesDefinidas[i]] != 0 || _Y_[(int)componentesDefinidas[i]] != 0)
						distancia = distancia + Math.Abs(_X_[(int)componentesDefinidas[i]]-_Y_[(int)componentesDefinidas[i]])
							/(Math.Abs(_X_[(int)componentesDefinidas[i]])+Math.Abs(_Y_[(int)componentesDefinidas[i]]));
				}
			}
			else
				return -1.0;
			
			return distancia;
		}
	}
}
