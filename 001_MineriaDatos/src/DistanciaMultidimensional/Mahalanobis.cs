using System;
using System.Collections;

namespace MineriaDatos.DistanciaMultidimensional
{
	/// <summary>
	/// Distance is z·M·zᵀ with z = x − y as a row vector, and no square root is taken. For example,
	/// with M as the identity, (1,2) and (0,0) give 5. M must be square with side equal to the
	/// vector length.
	/// </summary>
	[Serializable]
	public class Mahalanobis : DistanciaMD
	{
		//Implementacion que provee una clase de distancia para usar en el SOM que reemplaza a la tradicional.
		// Ya no es necesario especificar el peso en el SOM si se usa esta clase de Distancia
		
		private MineriaDatos.Matrices.Matriz m;

		public MineriaDatos.Matrices.Matriz M { get { return m; } set { m=value; } }

		public Mahalanobis(MineriaDatos.Matrices.Matriz _m_) : base()
		{
			m = _m_;
			NombreDistancia = "Mahalanobis";
		}

		// Methods
		public override double Calcula(double[] _X_, double[] _Y_)
		{
			MineriaDatos.Matrices.Matriz x = new Matrices.Matriz(_X_);
			MineriaDatos.Matrices.Matriz y = new Matrices.Matriz(_Y_);
			MineriaDatos.Matrices.Matriz z = x-y;
			return (z*m*z.Transpuesta())[0,0];
		}

		public override double Calcula(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{
			double resultado = 0;
			return resultado;			
		}
	}
}
