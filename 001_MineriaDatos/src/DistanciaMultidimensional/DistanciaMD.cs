using System;
using System.Collections;

namespace MineriaDatos.DistanciaMultidimensional
{
	/// <summary>
	/// Summary description for DistanciaMD.
	/// </summary>
	/// 
	[Serializable]
	public abstract class DistanciaMD
	{
		private string nombre;

		// Acceso a la variable nombre.
		public string NombreDistancia
		{
			set{ nombre = value; }
			get{ return nombre; }
		}

		/// <summary>
		/// Implementations return -1 when the vector lengths differ.
		/// </summary>
		public abstract double Calcula(double[] _X_, double[] _Y_);
		/// <summary>
		/// The ArrayList holds boxed ints that index both vectors.
		/// </summary>
		public abstract double Calcula(double[] _X_, double[] _Y_, ArrayList componentesDefinidas);
	}
}
