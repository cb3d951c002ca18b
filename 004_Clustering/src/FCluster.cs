/*
 * Holds one fuzzy cluster: a membership value per data row, a center computed as the
 * membership-weighted mean of all rows, and a list of rows assigned to it for drawing.
 */
using System;
using System.Collections;

namespace Clustering{
	/// <summary>
	/// Descripción breve de FCluster.
	/// </summary>
	[Serializable]
	public class FCluster : CollectionBase{

		public ArrayList clusterBelongings;
		public double[] clusterCenter;
		private double[] lastClusterCenter;
		public FCluster(double[][] X, int noCluters, double m, int seed){
			clusterBelongings = new ArrayList();
			clusterCenter = new double[X[0].Length];
			Random rand = new Random(seed);
			for(int i = 0; i < X.Length; i++){
				// Starting memberships are random in [0,1) and not normalized across clusters.
				// Every stored value must be a double, or the casts in calculaCentro throw.
				clusterBelongings.Add( rand.NextDouble() );
			}
			calculaCentro( X, m );
		}

		public double euclideanDistance(double[] dato){
			double distancia = 0;
			for(int index = 0; index < dato.Length; index++){
				distancia += Math.Pow( (clusterCenter[index]-dato[index]),2 );
			}
			return Math.Sqrt(distancia);
		}

		public void setB(int index, double valor){
			clusterBelongings[index] = valor;
		}

		public void calculaCentro(double[][] datos, double m){
			double[] rowB = new double[clusterCenter.Length];
			double denominador = 0;
			for(int i = 0; i < datos.Length; i++){
				// Center = Σ u^m·x / Σ u^m. For x=0 with u=0.5 and x=4 with u=1, m=2 gives weights
				// 0.25 and 1, so the center is 4/1.25 = 3.2.
				double NumPot = Math.Pow((double)clusterBelongings[i],m);
				denominador += NumPot;
				for(int j = 0; j < datos[i].Length; j++){
					rowB[j] += NumPot * datos[i][j];}
			}
			lastClusterCenter = new double[clusterCenter.Length];
			for(int i = 0; i < rowB.Length; i++){
				rowB[i] = rowB[i]/denominador;
				lastClusterCenter[i] = clusterCenter[i];
			}
			clusterCenter = rowB;
		}
		public virtual void Add(double[] data){
			List.Add(data);
		}
		
		public virtual double[] this[int Index] {
			get{
				return (double[])List[Index];
			}
		}
	}
}
