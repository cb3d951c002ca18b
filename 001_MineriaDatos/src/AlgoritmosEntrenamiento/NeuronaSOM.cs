/*
 * Holds the state of one map unit: its grid location and reference vector. It also keeps the ids
 * of the data items assigned to it, their centroid, the last datum-minus-reference difference and
 * a history of quantization errors. RedSOM creates these units and fills the id set through
 * AgregaConjuntoVoronoi. It derives the centroid with CalculaCentroideVoronoi and empties the set
 * and centroid with ReiniciaConjuntoVoronoi.
 */
using System.Collections;

namespace MineriaDatos.AlgoritmosEntrenamiento
{
    public class NeuronaSOM
    {
        private  double[] centroideVoronoi;
        private  double[] diferencia;
        private  ArrayList conjuntoVoronoi = new ArrayList();
        private  ArrayList erroresCuantizacion = new ArrayList();
        private  string nombre;
        private  int[] vectorLocalizacion;
        private  double[] vectorReferencia;

        /// <summary>
        /// The reference vector is kept by reference, not copied. The difference and centroid
        /// arrays are sized to its length, so this argument fixes the unit's dimension.
        /// </summary>
        public NeuronaSOM(int[] _vectorLocalizacion_, double[] _vectorReferencia_)
        {
            vectorReferencia = _vectorReferencia_;
            diferencia = new double[vectorReferencia.Length];
            centroideVoronoi = new double[vectorReferencia.Length];
            vectorLocalizacion = _vectorLocalizacion_;
            conjuntoVoronoi = new ArrayList();
            erroresCuantizacion = new ArrayList();
            nombre = "";
        }

        public NeuronaSOM(int[] _vectorLocalizacion_, double[] _vectorReferencia_, string _nombre_)
        {
            vectorReferencia = _vectorReferencia_;
            diferencia = new double[vectorReferencia.Length];
            centroideVoronoi = new double[vectorReferencia.Length];
            vectorLocalizacion = _vectorLocalizacion_;
            conjuntoVoronoi = new ArrayList();
            erroresCuantizacion = new ArrayList();
            nombre = _nombre_;
        }

        public double[] CentroideVoronoi
        {
            get { return centroideVoronoi; }
            set { centroideVoronoi = value; }
        }

        public ArrayList ConjuntoVoronoi
        {
            get { return conjuntoVoronoi; }
            set { conjuntoVoronoi = value; }
        }

        public double[] Diferencia
        {
            get { return diferencia; }
            set { diferencia = value; }
        }

        public ArrayList ErroresCuantizacion
        {
            get { return erroresCuantizacion; }
            set { erroresCuantizacion = value; }
        }

        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        public int[] VectorLocalizacion
        {
            get { return vectorLocalizacion; }
            set { vectorLocalizacion = value; }
        }

        public double[] VectorReferencia
        {
            get { return vectorReferencia; }
            set { vectorReferencia = value; }
        }

        /// <summary>
        /// Element-wise mean of two equal-length vectors, returned as a new array; a length
        /// mismatch yields null.
        /// </summary>
        private double[] PromedioVectores(double[] _X_, double[] _Y_)
        {
            double[] A;
            int n = _X_.Length;
            A = new double[n];
            if (n == _Y_.Length)
                for (int i = 0; i < n; i++)
                    A[i] = (_X_[i] + _Y_[i]) / 2.0;
            else
                return null;
            return A;
        }

        /// <summary>
        /// Averages the rows of _datos_ whose indices are in the Voronoi set and writes into the
        /// existing centroid array. Example: set {0, 2} with rows [1, 3] and [3, 5] gives [2, 4].
        /// With an empty set each component is 0.0 / 0, which is NaN.
        /// </summary>
        public void CalculaCentroideVoronoi(double[][] _datos_)
        {
            for (int i = 0; i < centroideVoronoi.Length; i++)
            {
                centroideVoronoi[i] = 0.0;
                for (int a = 0; a < conjuntoVoronoi.Count; a++)
                    centroideVoronoi[i] += _datos_[((int)conjuntoVoronoi[a])][i];
                centroideVoronoi[i] = centroideVoronoi[i] / conjuntoVoronoi.Count;
            }
        }

        /// <summary>
        /// Moves halfway toward the new datum rather than keeping a true mean. Centroid [2, 4] with
        /// datum [4, 0] gives [3, 2], so each earlier item's weight halves with every call.
        /// </summary>
        public void ActualizaCentroideVoronoi(double[] _dato_)
        {
            centroideVoronoi = PromedioVectores(centroideVoronoi, _dato_);
        }

        public void AgregaConjuntoVoronoi(int _id_)
        {
            conjuntoVoronoi.Add(_id_);
        }

        public void AgregaErrorCuantizacion(double _error_)
        {
            erroresCuantizacion.Add(_error_);
        }

        public int CardinalidadConjuntoVoronoi()
        {
            return conjuntoVoronoi.Count;
        }

        /// <summary>
        /// The list holds boxed doubles, so the cast succeeds for values added through
        /// AgregaErrorCuantizacion. An index past the end throws ArgumentOutOfRangeException.
        /// </summary>
        public double ErrorCuantizacion(int _indice_)
        {
            return ((double)erroresCuantizacion[_indice_]);
        }

        /// <summary>
        /// Replaces the centroid with a fresh zero array rather than zeroing it in place, so arrays
        /// handed out earlier through CentroideVoronoi keep their old values. The error history is
        /// left intact.
        /// </summary>
        public void ReiniciaConjuntoVoronoi()
        {
            conjuntoVoronoi.Clear();
            centroideVoronoi = new double[vectorReferencia.Length];
        }
    }
}
