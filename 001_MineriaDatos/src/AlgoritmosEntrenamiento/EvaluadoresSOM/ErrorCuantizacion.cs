/*
 * Computes the quantization error of a SOM grid. Each neuron's error is the mean distance from its
 * reference vector to the data rows in its Voronoi set, and the overall error is the mean over all
 * neurons. DistanciaMD must be set before Calcula.
 */
using MineriaDatos.DistanciaMultidimensional;

namespace MineriaDatos.AlgoritmosEntrenamiento.EvaluadoresSOM
{
	public class ErrorCuantizacion
	{
		private DistanciaMD distanciaMD;
		private static ErrorCuantizacion instancia=null;

		// Constructores

		protected ErrorCuantizacion() {}

		// Métodos

		public static ErrorCuantizacion Instancia
		{
			get
			{
				if(instancia==null)
					instancia=new ErrorCuantizacion();

				return instancia;
			}
		}

		public void Calcula(NeuronaSOM[,] _red_, double[][] _datos_, out double[,] _errores_, out double _error_)
		{
			int renglones = _red_.GetLength(0);
			int columnas = _red_.GetLength(1);
			double errorLocal;
			int cardinalidad;

			_error_=0;
			_errores_=new double[renglones,columnas];
			NeuronaSOM neuronaGanadora;

			for(int i=0; i<renglones; i++)
				for(int j=0; j<columnas; j++)
				{
					neuronaGanadora=_red_[i,j];
					cardinalidad=neuronaGanadora.CardinalidadConjuntoVoronoi();
					errorLocal=0;

					for(int k=0; k<cardinalidad; k++)
						errorLocal+=distanciaMD.Calcula(neuronaGanadora.VectorReferencia, _datos_[(int) neuronaGanadora.ConjuntoVoronoi[k]])/cardinalidad;

					// Each local error is divided by the neuron count, so an empty neuron adds 0.
					// Local errors 1, 3, 0 and 0 on a 2x2 grid give 1.
					_error_+=errorLocal/(columnas*renglones);
					_errores_[i,j]=errorLocal;
				}
		}
		
		// Accesadores

		public DistanciaMD DistanciaMD
		{
			get { return(distanciaMD); }
			set { distanciaMD = value; }
		}
	}
}
