/*
 * Typed list of FCluster objects, indexed by cluster number for the fuzzy control.
 */
using System;
using System.Collections;

namespace Clustering{
	[Serializable]
	public class FClusterCollection: CollectionBase{
		public virtual void Add(FCluster cluster){
			List.Add(cluster);
		}
		public virtual FCluster this[int Index] {
			get {
				return (FCluster) List[Index];
			}
		}
	}
}
