/*
 * Trains an online self-organizing map on a rows-by-columns grid whose weight vectors live in
 * neuronas. calcula must run before entrena. It loads the inputs, draws random weights, marks
 * every label unassigned, builds the table of lattice distances between neuron indices, and builds
 * the neighbourhood table for each distance and epoch. entrena then handles each input in each
 * epoch with the chosen metric. It finds the best-matching neuron, keeping every neuron's
 * difference to the input, and moves each neuron by its difference times the table value for its
 * lattice distance to the winner at that epoch. Neurons are numbered row-major, index =
 * row·columnas + column, in every method.
 */
using System;
using System.Collections;


namespace SOMComponets.NET.somMary {
	public class SOM {
		private int renglones, columnas, K;
		private int tao, taoMax;
		/// <summary>
		/// Weight vector of each grid cell, indexed [row, column].
		/// </summary>
		public double[,][] neuronas;
		/// <summary>
		/// Input minus weight for every neuron, refilled by each best-matching search and consumed
		/// by the update that follows it.
		/// </summary>
		private double[,][] diferencias;
		/// <summary>
		/// Learning factor indexed [lattice distance, epoch]; the distance row runs from 0 to the
		/// largest lattice distance.
		/// </summary>
		private double[,] vecindades;
		/// <summary>
		/// K×K symmetric table of lattice distances between row-major neuron indices.
		/// </summary>
		private int[,] distanciasReticula;
		private int iteraciones;
		public long iter;
		public int ne, ns;
		public int maxFrec;
		public double minUM, maxUM;
		private ArrayList entrada;
		private ArrayList etiquetasEntrada, etiquetasId;
		/// <summary>
		/// One list of input labels per grid cell, built by finalizaEtiquetado.
		/// </summary>
		private ArrayList [,] etiquetasSalida;
		private string metrica;
		private string vecindad;

		public SOM (ArrayList datosNumericos, ArrayList datosAlfabeticos, int ancho, int alto,
			string distancia, string funcion, int tandas) {
			this.columnas = ancho;
			this.renglones = alto;
			this.diferencias = new double [renglones, columnas][];
			this.etiquetasEntrada = datosAlfabeticos;
			this.etiquetasId = new ArrayList (datosAlfabeticos.Count);
			this.etiquetasSalida = new ArrayList [renglones, columnas];
			this.neuronas = new double [renglones, columnas][];
			this.iteraciones = tandas;
			// K is the total neuron count, which sizes the K×K distance table.
			this.K = renglones*columnas;
			this.tao = -1;
			this.taoMax = -1;
			this.distanciasReticula = new int [K, K];
			this.entrada = datosNumericos;
			this.metrica = distancia;
			this.vecindad = funcion;
		}

		#region Propiedades Publicas
		public double[,][] _neuronas_ {
			get { return neuronas; }
		}

		public ArrayList[,] _etiquetasSalida_ {
			get { return etiquetasSalida; }
		}
		#endregion

		public void calcula (double[][] X) {
			inicializaDatosEntrada (X);
			inicializaNeuronas ();
			inicializaEtiquetado ();
			inicializaDistanciasEnReticulaA ();
			inicializaVecindades ();
		}

		/// <summary>
		/// ganadora is the winner's row-major index. The running counter gives each neuron's own
		/// index in the same order, so distanciasReticula[ganadora, index] is that neuron's lattice
		/// distance to the winner. Each neuron gets weight + factor·(input − weight), with the
		/// differences taken before any neuron moved.
		/// </summary>
		private void actualizaVectoresReferencia (int ganadora, int iteracion) {
			double vecindad;
			int indiceVecindades = 0;
			int tmp = ganadora;
			for (int x=0; x < renglones; x++) {
				for (int y=0; y < columnas; y++) {
					int gravitacionEnReticula = distanciasReticula [tmp, indiceVecindades++];
					vecindad = vecindades[gravitacionEnReticula, iteracion];
					neuronas [x, y] = sumaVectores (neuronas [x, y], porEscalar (vecindad, diferencias [x, y]));
				}
			}
		}

		private int determinaBMUCanberra (double [] dato) {
			double tmp;
			double bestDistance = Distancia.Canberra (dato, neuronas [0, 0]);
			int noNeurona = 0, indice = 0;

			for (int x=0; x<renglones; x++)
				for (int y=0; y<columnas; y++, indice++) {
					tmp = Distancia.Canberra (dato, neuronas [x, y]);
					// Differences are stored for every neuron during the search because the update
					// needs all of them, not just the winner's.
					diferencias [x, y] = restaVectores (dato, neuronas [x, y]);
					// Strict less-than keeps the first neuron in row-major order on ties.
					if (tmp < bestDistance) {
						bestDistance = tmp;
						noNeurona = indice;
					}
				}
			return noNeurona;
		}

		private int determinaBMUEuclideana (double [] dato) {
			double tmp;
			double bestDistance = Distancia.Euclideana (dato, neuronas [0, 0]);
			int noNeurona = 0, indice = 0;

			for (int x=0; x<renglones; x++)
				for (int y=0; y<columnas; y++, indice++) {
					tmp = Distancia.Euclideana (dato, neuronas [x, y]);
					diferencias [x, y] = restaVectores (dato, neuronas [x, y]);
					if (tmp < bestDistance) {
						bestDistance = tmp;
						noNeurona = indice;
					}
				}
			return noNeurona;
		}

		private int determinaBMUManhattan (double [] dato) {
			double tmp;
			double bestDistance = Distancia.Manhattan (dato, neuronas [0, 0]);
			int noNeurona = 0, indice = 0;

			for (int x=0; x<renglones; x++)
				for (int y=0; y<columnas; y++, indice++) {
					tmp = Distancia.Manhattan (dato, neuronas [x, y]);
					diferencias [x, y] = restaVectores (dato, neuronas [x, y]);
					if (tmp < bestDistance) {
						bestDistance = tmp;
						noNeurona = indice;
					}
				}
			return noNeurona;
		}

		private int determinaBMUMinkowski (double [] dato) {
			double tmp;
			double bestDistance = Distancia.Minkowski (dato, neuronas [0, 0], 1);
			int noNeurona = 0, indice = 0;

			for (int x=0; x<renglones; x++)
				for (int y=0; y<columnas; y++, indice++) {
					tmp = Distancia.Minkowski (dato, neuronas [x, y], 1);
					diferencias [x, y] = restaVectores (dato, neuronas [x, y]);
					if (tmp < bestDistance) {
						bestDistance = tmp;
						noNeurona = indice;
					}
				}
			return noNeurona;
		}

		private int determinaBMUPearson (double [] dato) {
			double tmp;
			double bestDistance = Distancia.Pearson (dato, neuronas [0, 0]);
			int noNeurona = 0, indice = 0;

			for (int x=0; x<renglones; x++)
				for (int y=0; y<columnas; y++, indice++) {
					tmp = Distancia.Pearson (dato, neuronas [x, y]);
					diferencias [x, y] = restaVectores (dato, neuronas [x, y]);
					if (tmp < bestDistance) {
						bestDistance = tmp;
						noNeurona = indice;
					}
				}
			return noNeurona;
		}

		private int determinaBMUSeparacionAngular (double [] dato) {
			double tmp;
			double bestDistance = Distancia.SeparacionAngular (dato, neuronas [0, 0]);
			int noNeurona = 0, indice = 0;

			for (int x=0; x<renglones; x++)
				for (int y=0; y<columnas; y++, indice++) {
					tmp = Distancia.SeparacionAngular (dato, neuronas [x, y]);
					diferencias [x, y] = restaVectores (dato, neuronas [x, y]);
					if (tmp < bestDistance) {
						bestDistance = tmp;
						noNeurona = indice;
					}
				}
			return noNeurona;
		}

		public void entrena () {
			int cantEjemplos = entrada.Count;

			// An unrecognised metric name matches no case, and no training happens.
			switch (metrica) {
				case "Canberra":
					for (int epoca=0; epoca < iteraciones; epoca++) {
						for (int tmpEntrada = 0; tmpEntrada < cantEjemplos; tmpEntrada++) {
							int noNeurona = this.determinaBMUCanberra ((double [])entrada [tmpEntrada]);
							// Online update: weights change after each input, so later inputs in
							// the same epoch see the moved map.
							this.actualizaVectoresReferencia (noNeurona, epoca);
						}
					}
					break;
				case "Euclideana":
					for (int epoca=0; epoca < iteraciones; epoca++) {
						for (int tmpEntrada = 0; tmpEntrada < cantEjemplos; tmpEntrada++) {
							int noNeurona = this.determinaBMUEuclideana ((double [])entrada [tmpEntrada]);
							this.actualizaVectoresReferencia (noNeurona, epoca);
						}
					}
					break;
				case "Manhattan":
					for (int epoca=0; epoca < iteraciones; epoca++) {
						for (int tmpEntrada = 0; tmpEntrada < cantEjemplos; tmpEntrada++) {
							int noNeurona = this.determinaBMUManhattan ((double [])entrada [tmpEntrada]);
							this.actualizaVectoresReferencia (noNeurona, epoca);
						}
					}
					break;
				case "Minkowski":
					for (int epoca=0; epoca < iteraciones; epoca++) {
						for (int tmpEntrada = 0; tmpEntrada < cantEjemplos; tmpEntrada++) {
							int noNeurona = this.determinaBMUMinkowski ((double [])entrada [tmpEntrada]);
							this.actualizaVectoresReferencia (noNeurona, epoca);
						}
					}
					break;
				case "Pearson":
					for (int epoca=0; epoca < iteraciones; epoca++) {
						for (int tmpEntrada = 0; tmpEntrada < cantEjemplos; tmpEntrada++) {
							int noNeurona = this.determinaBMUPearson ((double [])entrada [tmpEntrada]);
							this.actualizaVectoresReferencia (noNeurona, epoca);
						}
					}
					break;
				case "Separación Angular":
					for (int epoca=0; epoca < iteraciones; epoca++) {
						for (int tmpEntrada = 0; tmpEntrada < cantEjemplos; tmpEntrada++) {
							int noNeurona = this.determinaBMUSeparacionAngular ((double [])entrada [tmpEntrada]);
							this.actualizaVectoresReferencia (noNeurona, epoca);
						}
					}
					break;
			}
		}

		private void finalizaEtiquetado () {
			int etiFinFila,etiFinColumna;
			for (int x = 0; x < renglones; x++)
				for (int y=0; y < columnas; y++)
					etiquetasSalida[x,y] = new ArrayList ();

			for (int i=0; i<etiquetasId.Count; i++) {
				// The row is the index divided by columnas and the column is the remainder, e.g.
				// index 7 with 3 columns is row 2, column 1.
				etiFinFila = (int) etiquetasId[i] / columnas;
				etiFinColumna = (int) etiquetasId[i] % columnas;
				etiquetasSalida [etiFinFila,etiFinColumna].Add (this.etiquetasEntrada[i]);
			}
		}

		/// <summary>
		/// rEnx/rEny walk the columns and rows of neuron q, and tmpM/tmpN walk those of each later
		/// neuron p, wrapping at columnas. The distance is the column gap plus the row gap left
		/// after shifting q's row by half the column gap. The shift gets +1 when q's column is even
		/// and p's is odd, and is capped at p's row. For example, with 3 columns, (0,0) to (1,1) is
		/// 1 and (0,0) to (2,1) is 2.
		/// </summary>
		private void inicializaDistanciasEnReticulaA () {
			int esPar = 0;
			double M, N;
			int minReticula, distReticula, aux;
			int tmpM, tmpN, rEnx, rEny;

			tmpM = tmpN = rEnx = rEny = esPar;
			for (int tmpq = 0; tmpq < this.K; tmpq++) {

				M = rEnx%2;
				for (int tmpp = tmpq; tmpp < this.K; tmpp++) {
					N = tmpM%2;
					distReticula = (int) (Math.Sqrt (Math.Pow (tmpM-rEnx, 2)));
					minReticula = distReticula;
					aux = rEny +(distReticula/2);
					// The parity adjustment offsets alternate columns, which makes the lattice
					// hexagonal.
					if (M == 0 && N != 0)
						aux +=1;
					if (rEny == tmpN || aux > tmpN)
						aux= tmpN;
					minReticula += (int) (Math.Sqrt (Math.Pow (tmpN-aux, 2)));

					// Both cells are written, so filling only p ≥ q still yields the full
					// symmetric table.
					this.distanciasReticula [tmpq, tmpp] = minReticula;
					this.distanciasReticula [tmpp, tmpq] = minReticula;

					tmpN += (tmpM+1)/this.columnas;
					tmpM = (tmpM+1)%this.columnas;
				}

				rEny += (rEnx+1)/this.columnas;
				rEnx = (rEnx+1)%this.columnas;

				tmpN = rEny;
				tmpM = rEnx;
			}
		}

		/// <summary>
		/// Same walk as inicializaDistanciasEnReticulaA, but the +1 shift applies when q's column
		/// is odd and p's is even.
		/// </summary>
		private void inicializaDistanciasEnReticulaB () {
			int esPar = 0;
			double M, N;
			int minReticula, distReticula, aux;
			int tmpM, tmpN, rEnx, rEny;

			tmpM = tmpN = rEnx = rEny = esPar;
			for (int tmpq = 0; tmpq < this.K; tmpq++) {

				M = rEnx%2;
				for (int tmpp = tmpq; tmpp < this.K; tmpp++) {
					N = tmpM%2;
					distReticula = (int) (Math.Sqrt (Math.Pow (tmpM-rEnx, 2)));
					minReticula = distReticula;
					aux = rEny +(distReticula/2);
					if (M != 0 && N == 0)
						aux +=1;
					if (rEny == tmpN || aux > tmpN)
						aux= tmpN;
					minReticula += (int) (Math.Sqrt (Math.Pow (tmpN-aux, 2)));

					this.distanciasReticula [tmpq, tmpp] = minReticula;
					this.distanciasReticula [tmpp, tmpq] = minReticula;

					tmpN += (tmpM+1)/this.columnas;
					tmpM = (tmpM+1)%this.columnas;
				}

				rEny += (rEnx+1)/this.columnas;
				rEnx = (rEnx+1)%this.columnas;

				tmpN = rEny;
				tmpM = rEnx;
			}
		}

		private void inicializaEtiquetado () {
			for (int cantEjemplos = 0; cantEjemplos < this.etiquetasEntrada.Count; cantEjemplos++)
				this.etiquetasId.Add (-1);
		}

		private void inicializaNeuronas () {
			double[] ejemplo;
			// Reads the dimension from the first input, so entrada must hold at least one row.
			int cantDimensiones = ((double []) this.entrada [0]).Length;
			ejemplo = new double [cantDimensiones];

			Random rnd = new Random ();
			for (int x=0; x<this.renglones; x++) {
				for (int y=0; y<this.columnas; y++) {
					for (int i=0; i<cantDimensiones; i++)
						ejemplo [i] = rnd.NextDouble()*10-5;
					// The buffer is reused for every neuron, so cloning keeps the neurons from
					// sharing one array.
					neuronas [x, y] = (double[]) ejemplo.Clone ();
				}
			}
		}

		private void inicializaDatosEntrada (double [][] X) {
			for (int i = 0; i < X.Length; i++) {
				// Appends to the same ArrayList passed to the constructor, so the caller's list
				// grows and any rows it already held are trained on too.
				this.entrada.Add ((double [])X [i]);
			}
		}

		private void inicializaVecindades () {
			double exp; 
			double decimento;
			int centroNeurona;
			// Finds the largest lattice distance, which fixes the number of distance rows in the
			// table.
			int radioVecindad = this.distanciasReticula [0,K-1];
			for (int i = 0; i < K; i++)
				for (int j = i; j < K; j++)
					if (radioVecindad < this.distanciasReticula [i, j])
						radioVecindad = this.distanciasReticula [i, j];
			// Half the largest lattice distance is the starting Gaussian width, which shrinks
			// linearly to 0 at the last epoch.
			centroNeurona = radioVecindad/2;
			vecindades = new double [radioVecindad+1, iteraciones];
			switch (vecindad) {
				case "Gaussiana":
					for (int i= 0; i <= radioVecindad; i++) {
						for (int j= 1; j <= iteraciones; j++) {
							// The width is centro·(1 − (j−1)/(iteraciones−1)). For example, with 5
							// epochs and centro 2, epoch 1 has width 2, so distance 1 gives
							// exp(−1/8) ≈ 0.882.
							exp = Math.Exp (-Math.Pow (i, 2) / (2 * Math.Pow ((-centroNeurona * ((j-1.0) / (iteraciones-1.0)) + centroNeurona), 2)));
							// Double.Equals treats NaN as equal to NaN, so this catches 0/0 from a
							// zero width at distance 0, or from a single epoch. Those cases get 0,
							// and at zero width every larger distance already gives exp(−∞) = 0.
							if (exp.Equals (Double.NaN))
								exp = 0;
							// The rate is 0.95 times a falling sigmoid centred at epoch
							// 0.875·iteraciones. With 5 epochs, epoch 1 gives ≈0.919, so distance
							// 1 gets ≈0.81.
							decimento = 0.95 * (1- (1 / (1 + Math.Exp (-1 * j + (iteraciones * 0.875)))));
							vecindades [i, j-1] = exp * decimento;
						}
					}
					break;
				case "Lineal":
					for (int i= 0; i <= radioVecindad; i++) {
						for (int j= 1; j <= iteraciones; j++) {
							exp = Math.Exp (-Math.Pow (i, 2) / (2 * Math.Pow ((-centroNeurona * ((j-1.0) / (iteraciones-1.0)) + centroNeurona), 2)));
							if (exp.Equals (Double.NaN))
								exp = 0;
							// Falls linearly from 0.95 at epoch 1 to 0 at the last epoch. With a
							// single epoch this is 0/0 and becomes 0 below.
							decimento = 0.95 * ((iteraciones-j) / (iteraciones-1.0));
							if (decimento.Equals (Double.NaN))
								decimento = 0;
							vecindades [i, j-1] = exp * decimento;
						}
					}
					break;
				case "Sigmoidal en [0,1]":
					// These cases leave the table at zeros, so training with them never moves any
					// weight; an unknown name has the same result.
					break;
				case "Sigmoidal en [-1,1]":
					break;
				case "Unmbral":
					break;
			}
		}
		#region Operaciones de Vectores
		/// <summary>
		/// Returns a new array, so the input vector is not modified.
		/// </summary>
		private double[] porEscalar (double escalar, double[] X) {
			double[] resultado;
			int dimension = X.Length;
			resultado = new double [dimension];
			for (int i = 0; i < dimension; i++)
				resultado [i] = X [i] * escalar;
			return resultado;
		}

		private double[] restaVectores (double[] X, double[] Y) {
			double[] resultado;
			int dimension = X.Length;
			resultado = new double [dimension];
			// A length mismatch returns null, and porEscalar then throws when it reads the length
			// of its argument.
			if (dimension == Y.Length)
				for (int i = 0; i < dimension; i++)
					resultado [i] = X [i] - Y [i];
			else
				return null;
			return resultado;
		}

		private double[] sumaVectores (double[] X, double[] Y) {
			double[] resultado;
			int dimension = X.Length;
			resultado = new double [dimension];
			// Returns null on a length mismatch; otherwise the element-wise sum becomes the
			// neuron's new weight vector.
			if (dimension == Y.Length)
				for (int i = 0; i < dimension; i++)
					resultado [i] = X [i] + Y [i];
			else
				return null;
			return resultado;
		}
		#endregion
	}
}
