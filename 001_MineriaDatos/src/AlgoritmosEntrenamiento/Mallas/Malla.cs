/*
 * Abstract training grid whose subclass fills a square cell-to-cell distance matrix, read through
 * the indexer, Distancias and DistanciaMax.
 */
using System.Windows.Forms;

namespace MineriaDatos.AlgoritmosEntrenamiento.Mallas
{
	public abstract class Malla
	{
		protected int[,] distancias;

		// Accesores.
		public int[,] Distancias
		{
			get { return distancias; }
		}

		public int this[int _i_, int _j_]
		{
			get { return distancias[_i_, _j_]; }
		}

		public abstract void InicializaDistancias(int _renglones_, int _columnas_);

		public int DistanciaMax()
		{
			int maxi;

			// Scans only the upper triangle, relying on symmetry; InicializaDistancias must have
			// run.
			int i = distancias.GetLength(0);
			maxi = distancias[0, i-1];
			for(int j = 0; j<i; j++)
			{
				for(int k = j; k<i; k++)
				{
					if(maxi < distancias[j, k])
					{
						maxi = distancias[j, k];
					}
				}
			}
			return maxi;
		}
	}
}
