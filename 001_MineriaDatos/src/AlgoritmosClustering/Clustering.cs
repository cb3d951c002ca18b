using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using MineriaDatos.Matrices;
using MineriaDatos.DistanciaMultidimensional;

namespace MineriaDatos.AlgoritmosClustering
{
	/// <summary>
	/// Base for agglomerative clustering of map nodes; each entry of clusterings is one level of
	/// grouping, stored as strings of comma-separated "C" identifiers.
	/// </summary>
	[Serializable]
	public abstract class Clustering
	{
		public delegate void ChangedEventHandler(object sender, EventArgs e);
		public event ChangedEventHandler Changed;

		protected ArrayList clusterings;
		protected DataTable centroides, centroidesTodos, distancias;
		protected DistanciaMD distanciaMD;

		protected double[,][] datosEntrada;
		protected int columnas, renglones;

		protected int iteracion;
		protected int k;

		protected abstract void ActualizaCentroides (string _cluster1_, string _cluster2_);
		protected abstract void ActualizaDistancias (string _clusterA_, string _clusterB_);
		protected abstract void InicializaCentroides ();
		protected abstract void InicializaDistancias ();
		public abstract void Calcula ();

		/// <summary>
		/// Raised by subclasses to report progress to subscribers.
		/// </summary>
		protected virtual void OnChanged(EventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}

		//PROPIEDADES

		public ArrayList Clusterings
		{
			get
			{
				return clusterings;
			}

			set
			{
				clusterings=value;
			}
		}
        /// <summary>
        /// Retorna el número de columnas del método clustering.
        /// </summary>
		public int Columnas
		{
			get
			{
				return columnas;
			}
		}
        /// <summary>
        /// Obtiene la iteración actual del metodo clustering.
        /// </summary>
		public int Iteracion
		{
			get
			{
				return iteracion;
			}
		}
        /// <summary>
        /// Retorna el número de k-clusters.
        /// </summary>
		public int K
		{
			get
			{
				return k;
			}
		}
        /// <summary>
        /// Retorna el número de renglones del método clustering.
        /// </summary>
		public int Renglones
		{
			get
			{
				return renglones;
			}
		}

		//MÉTODOS

		protected void ActualizaClusterings ()
		{
			ArrayList agrupamiento;
			int noFilas;
			noFilas=centroides.Rows.Count;
			agrupamiento=new ArrayList();

			for (int i=0; i<noFilas; i++){
				agrupamiento.Add(centroides.Rows[i][0]);
			}
			clusterings.Add(agrupamiento);
		}

		/// <summary>
		/// Level zero: k singleton clusters named C1..Ck, so identifiers are 1-based and every
		/// later level is built from these names.
		/// </summary>
		protected void InicializaClusterings ()
		{
			ArrayList inicio=new ArrayList();
			for (int i=1; i<=k; i++)
				inicio.Add("C"+i);
			clusterings.Add(inicio);
		}

		/// <summary>
		/// Options 1 to 11 select the metric; only option 3 uses the matrix. Any other value leaves
		/// distanciaMD unchanged.
		/// </summary>
		protected void InicializaMetricaDistancia (int _opcionMetrica_, Matriz _m_, int _opcionMahalanobisIG_)
		{
			switch (_opcionMetrica_){
				case 1:
					distanciaMD=Canberra.Instancia;
					break;
				case 2:
					distanciaMD=Euclidiana.Instancia;
					break;
				case 3:
					distanciaMD=new Mahalanobis(_m_);
					break;
				case 4:
					distanciaMD=Manhattan.Instancia;
					break;
				case 5:
					distanciaMD=Minkowski.Instancia;
					break;
				case 6:
					distanciaMD=Pearson.Instancia;
					break;
				case 7:
					distanciaMD=SeparacionAngular.Instancia;
					break;
				case 8:
					distanciaMD=Discreta.Instancia;
					break;
				case 9:
					distanciaMD=Infinito.Instancia;
					break;
				case 10:
					distanciaMD=DistanciaCombinada.Instancia;
					break;
				case 11:
					distanciaMD=LInfinito.Instancia;
					break;
			}
		}

    /// <summary>
    /// Obtiene un cluster específico. Se pasa como parámetro el número de cluster,
    /// así para un valor de k=5, se tiene acceso a los índices del cluster 1, que
    /// van de 1 a 5, ó a los id´s de cada elemento.
    /// </summary>
    /// <param name="_id_">Índice cuyos valores están entre 1 y K.</param>
    public int[] Cluster(int _noClusters_, int _id_)
    {
        int i,tamCluster, posicion;
        // Levels are looked up from the end. If clusterings holds k levels with k, k-1, ..., 1
        // clusters, index Count - n is the level with n clusters: k=5, n=2 gives index 3.
        posicion = clusterings.Count - _noClusters_;
        tamCluster=((ArrayList)clusterings[posicion]).Count;
        for (i=0; i<tamCluster; i++){
            int j,tamTmp,tmp;
            string[] agrupamientoStrings;
            string conjuntoStrings = (string)((ArrayList)clusterings[posicion])[i];
            agrupamientoStrings=conjuntoStrings.Split(',');
            tamTmp=agrupamientoStrings.Length;
            for (j=0; j<tamTmp; j++){
                    // Remove(0,1) drops the leading "C", so "C12" parses as 12. A name without
                    // that prefix or with spaces throws on parse.
                    if (_id_==int.Parse(agrupamientoStrings[j].Remove(0,1))){
                        int[] resultado=new int[tamTmp];
                        for (tmp=0; tmp<tamTmp; tmp++)
                        {
                            resultado[tmp]=int.Parse(agrupamientoStrings[tmp].Remove(0, 1));
                        }
                        return resultado;
                    }
            }
        }
        // Null when no cluster at that level contains _id_.
        return null;
    }
    //METODOS para regresar clusters en diferentes formas

    #region ClusteringA

    /// <summary>
    /// Se convierte la estructura de clusters en un arreglo.
    /// </summary>
    /// <param name="_noClusters_">Número de clusters.</param>
    /// <returns>Regresa un arreglo que corresponde a los clusters encontrados por clustering.</returns>
    public int[] ClusteringA(int _noClusters_)
    {
        // One slot per original element, indexed by identifier minus one; clusters are numbered
        // 1.. in the order they appear at the chosen level.
        int[]A=new int[k];
        int tamCluster, posicion, cluster;     
        posicion = clusterings.Count - _noClusters_;
        tamCluster = ((ArrayList)clusterings[posicion]).Count;
        cluster = 1;
        for (int i=0; i<tamCluster; i++)
        { 
            int tamTmp;
            string[] elementosCluster;
            string conjuntoStrings = (string)((ArrayList)clusterings[posicion])[i];    
            elementosCluster = conjuntoStrings.Split(',');
            tamTmp = elementosCluster.Length;
            for (int j = 0; j < tamTmp; j++ )
            {
                // An identifier above k, or below 1, falls outside A and throws.
                A[int.Parse(elementosCluster[j].Remove(0,1))-1]=cluster;
            }
            cluster++;
        }
        return A;
    }

    #endregion

    #region ClusteringM

    /// <summary>
    /// Obtiene un Clustering sobre una región miramidal. En lugar de asignar
    /// un número de cluster a cada elemento, en este modo se asigna un número
    /// que representa la asignación del elemento a dicho cluster.
    /// </summary>
    /// <param name="_noClusters_">Número de clusters.</param>
    /// <returns>Regresa una matriz que representa una asignación a los clusters encontrados.</returns>
    public int[,] ClusteringM(int _noClusters_)
    {
        // Maps each element back onto the renglones x columnas grid in row-major order.
        int[,] A= new int[renglones,columnas];
        int id,posicion,tamCluster;
        int columna,renglon;
        posicion = clusterings.Count - _noClusters_;
        tamCluster = ((ArrayList)clusterings[posicion]).Count;
        int i=0;
        int cluster=1;
        while (i<tamCluster)
        {
            string conjuntoStrings = (string)((ArrayList)clusterings[posicion])[i];
            string[] agrupamientoStrings;
            agrupamientoStrings = conjuntoStrings.Split(',');
            foreach (string s in agrupamientoStrings)
            {
                id=int.Parse(s.Remove(0,1))-1;
                // Example with columnas=5: "C7" gives id 6, so row 1, column 1.
                renglon = (int)id/columnas;
                columna = id % columnas;
                A[renglon, columna] = cluster;
            }
            i++;
            cluster++;
        }
        return A;
    }
    #endregion
	}
}
