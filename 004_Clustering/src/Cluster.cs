/*
 * Keeps one k-means cluster's member points, a running per-coordinate sum of them, and a center.
 * Add and Clear keep the sum current, and reading ClusterMean recomputes the mean and moves the
 * center to it.
 */
using System;
using System.Collections;

namespace Clustering{
	[Serializable]
	public class Cluster : CollectionBase{
		public double[] _vector;
		private double[] _clusterSum;
		private double[] _clusterMean;

		public Cluster(int dimension, double max, int seed){
			_clusterSum = new double[dimension];
			_clusterMean = new double[dimension];
			_vector = new double[dimension];
			
			Random rnd = new Random(seed);
			
			for(int i = 0; i < dimension; i++){
				// Each coordinate starts uniform in [-max/2, max/2). With max 15 and a draw of
				// 0.2: 0.2*15 - 7.5 = -4.5.
				_clusterMean[i] = _vector[i] = (float)rnd.NextDouble()*max-(float)max/2;
			}
		}

		public double euclideanDistance(double[] dato){
			double distancia = 0;
			// A row whose length differs from the center's gets distance zero.
			if( dato.Length != _vector.Length )
				return -0;
			for(int index = 0; index < dato.Length; index++){
				distancia += Math.Pow( (_vector[index]-dato[index]),2 );
			}
			return Math.Sqrt(distancia);
		}

		public double[] ClusterSum {
			get {
				return _clusterSum;
			}
		}

		public double[] lastClusterMean {
			get{
				return _clusterMean;
			}
		}

		public double[] ClusterMean {
			get {
				if( List.Count > 0){
					for(int i = 0; i < this[0].Length; i++){
						_clusterMean[i] = _clusterSum[i]/(List.Count);
					}
					// The copy keeps _vector apart from _clusterMean, which lastClusterMean
					// returns by reference. With no members, the old mean and center stay
					// unchanged.
					_vector = (double[])_clusterMean.Clone();
				}
				return _clusterMean;
			}
		}

		protected override void OnClear(){
			_clusterSum = new double[_clusterSum.Length];
		}

		public virtual void Add(double[] data){
			List.Add(data);
			for(int i = 0; i < data.Length; i++)
				_clusterSum[i] += data[i];
		}
		
		public virtual double[] this[int Index] {
			get{
				return (double[])List[Index];
			}
		}
		public double[][] data(){
			double[][] result = new double[List.Count][];
			List.CopyTo(result, 0);
			return result;
		}
	}
}
