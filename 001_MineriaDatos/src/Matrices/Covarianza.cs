using System;

namespace MineriaDatos.Matrices
{
	/// <summary>
	/// This is a single shared instance.
	/// </summary>
	public class Covarianza
	{
		private static Covarianza instancia=null;
		// Construtores
		protected Covarianza() {}

		// Métodos
		public static Covarianza Instancia 
		{
			get
			{
				if(instancia==null)
					instancia=new Covarianza();
				return instancia;
			}
		}

		// Calcula(datos[][] Describe a la muestra de datos, 
		//				esperado[] indica explícitamente el valor esperado de cada dimensión)
		public Matriz Calcula(double[][] _datos_, double[] _esperado_)
		{
			// Sums the outer products of each row's deviation from _esperado_. Any exception, such
			// as mismatched sizes, returns null.
			int columnas = _datos_[0].Length;
			int rows = _datos_.Length;
			Matriz X;
			Matriz Xesperado = new Matriz(_esperado_);
			X = new Matriz(1,columnas);
			Matriz vectorRenglon;
			Matriz S=new Matriz(columnas);
			
			try
			{
				// Restar a cada dato el valor esperado
				for (int j=0; j < rows;j++) 
				{		
					for (int i = 0; i < columnas;i++) 
						X[0,i]=_datos_[j][i];

					// Obtenemos la matriz de varianzas
					// Sigma=Promedio de:(_datos_-promedio_datos_)(_datos_-promedio_datos)'
					vectorRenglon=X-Xesperado;
					// A 1xn deviation gives an nxn term. For example, (1,2) gives [[1,2],[2,4]].
					S+=vectorRenglon.Transpuesta()*vectorRenglon;
				}
				S=S.PorEscalar(1.0/(rows-1));
			}
			catch (Exception)
			{
				return null;
			}
			return(S);	
		}
	}
}
