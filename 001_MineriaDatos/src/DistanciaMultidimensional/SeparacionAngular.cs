using System;
using System.Collections;

namespace MineriaDatos.DistanciaMultidimensional
{
	/// <summary>
	/// Summary description for SeparacionAngular.
	/// </summary>
	[Serializable]
	public class SeparacionAngular : DistanciaMD
	{
        /// <summary>
        /// Referencia a la única instancia de SeparacionAngular
        /// </summary>
		private static SeparacionAngular instancia;

        /// <summary>
        /// Método que asigna el nombre a la distancia.
        /// </summary>
		protected SeparacionAngular()
		{
			NombreDistancia = "SeparacionAngular";
		}

        /// <summary>
        /// Método para acceder a la única instancia de SeparacionAngular.
        /// </summary>
		public static SeparacionAngular Instancia
		{
			// Lazily created on first access with no locking. Every caller shares this one
			// instance.
			get
			{
				if(instancia == null)
					instancia = new SeparacionAngular();
				return instancia;
			}
		}

        /// <summary>
        /// Método que calcula la distancia entre dos vectores de la misma dimensión.
        /// </summary>
        /// <param name="_X_">Vector con dimensión igual a _Y_</param>
        /// <param name="_Y_">Vector con dimensión igual a _X_</param>
        /// <returns>double</returns>
		public override double Calcula(double[] _X_, double[] _Y_)
		{
			double aux1, aux2, aux3;

			int dim = _X_.Length;
			aux1 = aux2 = aux3 = 0.0;
			if(dim == _Y_.Length)
			{
				for(int i=0; i<dim; i++)
				{
					aux1 = aux1 + _X_[i]*_Y_[i];
				}
				for(int i =0; i<dim; i++)
				{
					aux2 = aux2 + Math.Pow(_X_[i], 2);
				}
				for(int i=0; i<dim; i++)
				{
					aux3 = aux3 + Math.Pow(_Y_[i], 2);
				}
			}
			else
				return -1.0;

			// The cast is on aux1 alone; the division comes before the subtraction.
			return (1 - (double) aux1/Math.Sqrt((double) aux2*aux3))/2.0;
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
			int i;
			double aux1, aux2, aux3;

			aux1 = aux2 = aux3 = 0.0;
			if(_X_.Length == _Y_.Length)
			{
				for(i=0; i<componentesDefinidas.Count; i++)
				{
					aux1 = aux1 + _X_[(int) componentesDefinidas[i]]*_Y_[(int) componentesDefinidas[i]];
					aux2 = aux2 + Math.Pow(_X_[(int) componentesDefinidas[i]], 2);
					aux3 = aux3 + Math.Pow(_Y_[(int) componentesDefinidas[i]], 2);
				}
			}
			else
				return -1.0;
			
			return (1 - (double) aux1/Math.Sqrt((double) aux2*aux3))/2.0;
		}
	}
}
