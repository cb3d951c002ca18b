/*
 * Fills distancias for a hexagonal grid of _renglones_ × _columnas_ cells numbered row-major; each
 * pair is computed once (j ≥ i) and mirrored.
 */
using System;

namespace MineriaDatos.AlgoritmosEntrenamiento.Mallas
{
	public class MallaHexagonal : Malla
	{
		public MallaHexagonal()
		{
		}

		public override void InicializaDistancias(int _renglones_, int _columnas_)
		{
			int n = 0;
			double par1, par2;
			int dist, tam, x1, y1, x2, y2, auxiV, auxiH, auxiH2;
			x1 = n; x2 = n; y1 = n; y2 = n;
			tam = _renglones_ * _columnas_;
			distancias = new int[tam, tam];

			for(int i = 0; i < tam; i++)
			{
				par1 = y1%2;
				for(int j = i; j<tam; j++)
				{
					par2 = x1%2;
					// x1/y1 hold the columns and x2/y2 the rows of cells j and i. Distance is the
					// column gap plus whatever row gap remains beyond half the column gap (one
					// more from an odd to an even column). (0,0) to (1,1) gives 1 + |1 - 0| = 2.
					auxiV = (int) Math.Sqrt(Math.Pow((x1 - y1), 2));
					dist = auxiV;
					auxiH = (y2 + (auxiV/2));
					if(par1 != 0 && par2 == 0)
					{
						auxiH++;
					}
					if(y2 == x2 || auxiH > x2)
					{
						auxiH = x2;
					}
					auxiH2 = (int) Math.Sqrt(Math.Pow((x2 - auxiH), 2));
					dist += auxiH2;
					distancias[i, j] = dist;
					distancias[j, i] = dist;

					//Avance horizontal.
					x2 += (x1 + 1)/_columnas_;
					x1 = (x1 + 1) % _columnas_;
				}
				//Avance vertical.
				y2 += (y1 + 1)/_columnas_;
				y1 = (y1 + 1) % _columnas_;
				x2 = y2;
				x1 = y1;
			}
		}			
	}
}
