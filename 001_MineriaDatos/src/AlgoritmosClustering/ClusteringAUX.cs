/*
 * Wraps one Clustering implementation chosen by an integer code and exposes its members through
 * plain methods. Each constructor builds a WardClustering (code 1) or a SOMWardClustering (code
 * 2). It then subscribes to that instance's Changed event, so the wrapper can re-raise it with
 * itself as sender. Every other member forwards straight to the wrapped instance, so callers reach
 * Calcula and the result queries only through this class.
 */
using System;
using MineriaDatos.AlgoritmosEntrenamiento;
using MineriaDatos.DistanciaMultidimensional;
using MineriaDatos.AlgoritmosEntrenamiento.Mallas;
using MineriaDatos.Matrices;
using System.Collections;

namespace MineriaDatos.AlgoritmosClustering
{
    [Serializable()]
    public class ClusteringAUX
    {
        public event ChangedEventHandler Changed;
        public delegate void ChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Assigned only in a constructor and never replaced afterwards.
        /// </summary>
        private Clustering clustering;

        public ClusteringAUX(int _tipoClustering_, double[,][] _datosEntrada_, int _metricaDistancia_)
        {
            // Only codes 1 and 2 assign clustering; any other code leaves it null, so the
            // subscription below throws NullReferenceException.
            switch (_tipoClustering_)
            {
                case 1:
                    clustering = new WardClustering(_datosEntrada_, _metricaDistancia_);
                    break;
                case 2:
                    clustering = new SOMWardClustering(_datosEntrada_, _metricaDistancia_);
                    break;
            }
            clustering.Changed += new Clustering.ChangedEventHandler(clustering_Changed);
        }

        public ClusteringAUX(int _tipoClustering_, double[,][] _datosEntrada_, int _metricaDistancia_, Matriz _m_, int _opcionMahalanobisIG_)
        {
            switch (_tipoClustering_)
            {
                case 1:
                    clustering = new WardClustering(_datosEntrada_, _metricaDistancia_, _m_, _opcionMahalanobisIG_);
                    break;
                case 2:
                    clustering = new SOMWardClustering(_datosEntrada_, _metricaDistancia_, _m_, _opcionMahalanobisIG_);
                    break;
            }
            clustering.Changed += new Clustering.ChangedEventHandler(clustering_Changed);
        }

        private void clustering_Changed(object sender, EventArgs e)
        {
            // The null check skips raising when nobody subscribed to the wrapper; the incoming
            // EventArgs are passed on unchanged.
            if (Changed != null)
                Changed(this, e);
        }

        public void Calcula()
        {
            clustering.Calcula();
        }

        public int[] Cluster(int _noClusters_, int _id_)
        {
            return clustering.Cluster(_noClusters_, _id_);
        }

        public int[] ClusteringA(int _noClusters_)
        {
            return clustering.ClusteringA(_noClusters_);
        }

        public int[,] ClusteringM(int _noClusters_)
        {
            return clustering.ClusteringM(_noClusters_);
        }

        public ArrayList Clusterings()
        {
            return clustering.Clusterings;
        }

        /// <summary>
        /// Overload of the getter above that acts as a setter: it replaces the wrapped instance's
        /// Clusterings list by reference.
        /// </summary>
        public void Clusterings(ArrayList _clusterings_)
        {
            clustering.Clusterings = _clusterings_;
        }

        public int Columnas()
        {
            return clustering.Columnas;
        }

        public int Iteracion()
        {
            return clustering.Iteracion;
        }

        public int Renglones()
        {
            return clustering.Renglones;
        }
    }
}
