/*
 * Trains a self-organising map in batch passes: each pass empties every neuron's sample list,
 * assigns each sample in X to the neuron with the smallest Euclidean activation, averages each
 * list into a centroid, then recomputes every weight as a Gaussian-weighted mean of the non-empty
 * centroids, weighted also by how many samples each holds. Grid, samples, parameters and drawing
 * surface are reached through the inherited garderelUserControl, and t_step counts passes taken so
 * train() can resume after manual steps. An optional k-means phase then moves each non-empty
 * neuron onto its own centroid. With a combined distance, later passes update continuous and
 * discrete components separately.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SOMComponets.NET.MGBatch;


namespace SOMComponets.NET.MGBatch
{
	/// <summary>
	/// Weight = Xk = {Sum[i=1...size] [(Activation(k) * vectorXi where vectorXi belongs to neuron k ) / Sum[i=1...size](Activation(k) * number vectorXi in uiform voroini
	/// </summary>
    [Serializable]
	public class MGBatchSOMTrainer : SOMTrainer
	{
		/// <summary>
		/// Sets the algorithm name only; the grid, samples X and display control are reached
		/// through the inherited garderelUserControl and must be in place before any training call.
		/// </summary>
		public MGBatchSOMTrainer()
		{
			this.algorithm = "MGBatch";
		}
		private void  setToolTextBatch(String text)
		{
			this.toolLabelBatch.Text = text;
		}
		private void  drawNet(int t, int i)
		{
			this.garderelUserControl.iteracion = t + 1;
			this.garderelUserControl.datoPresentado = i;
			this.garderelUserControl.glDraw();
		}
		//Entrenamos con escatter-batch
		public override void  trainWithOutDraw()
		{
			quantizatioError = new ArrayList();
			// Starting at t_step resumes from passes already taken by manual steps; unlike
			// stepAllSamples(t), the undrawn pass leaves t_step unchanged, so here only t advances
			// the schedule.
			for (int t = t_step; t < garderelUserControl.net.iter; t++)
			{
				setToolTextBatch("" + garderelUserControl.net.iterAllSamples);
				stepAllSamplesWithOutDraw(t);
				calculateError();
			}
			// The k-means passes come after the SOM passes and use no neighbourhood, so each
			// neuron follows only its own samples; they still advance t_step.
			if (doKmeans)
			{
				for (int i = 0; i < doKameasIter; i++)
					stepAllSamplesAsKMeansWithOutDraw();
			}
			somEval.calculateIndividualsErrors(garderelUserControl.net);
			// Counters and the training flag are reset so the next run starts again from pass 0.
			t_step = 0;
			i_step = 0;
			garderelUserControl.training = false;
		}

		public override void  stepAllSamplesWithOutDraw(int t)
		{
			cleanVoronois(); //Los limpiamos
			// Both branches choose the same neuron, because getWinner only calls
			// getWinnerEuclidiana; addFeature also records that neuron's activation, which the
			// winner search has just set to its distance from the sample.
			for (int i = 0; i < X.Length; i++)
			{
				//Esto de hacer euclideano los primeros pasos es mentira, pero que queda bien....
				if (t_step < garderelUserControl.net.somParameters.sigmaTimeToChange)
					getWinnerEuclidiana(X[i]).addFeature(X[i]); //ya rompe la topologia
				else
					getWinner(X[i]).addFeature(X[i]); //ya rompe la topologia
			}
			// Centroids are computed only after every sample has been assigned, and before
			// actualizaRed, which reads each neuron's centroid and sample count.
			calculateXVoronoi();
			actualizaRed(t);
		}
		//Entrenamos con escatter-batch
		public override void  train()
		{
			quantizatioError = new ArrayList();
			for (int t = t_step; t < garderelUserControl.net.iter; t++)
			{
				setToolTextBatch("" + garderelUserControl.net.iterAllSamples);
				stepAllSamples(t);
				calculateError();
			}
			if (doKmeans)
			{
				for (int i = 0; i < doKameasIter; i++)
					stepAllSamplesAsKMeans();
			}
			somEval.calculateIndividualsErrors(garderelUserControl.net);
			t_step = 0;
			i_step = 0;
			garderelUserControl.training = false;
		}
		

		public override void  stepAllSamples(int t)
		{
			cleanVoronois(); //Los limpiamos
			for (int i = 0; i < X.Length; i++)
			{
				//Esto de hacer euclideano los primeros pasos es mentira, pero que queda bien....
				if (t_step < garderelUserControl.net.somParameters.sigmaTimeToChange)
					getWinnerEuclidiana(X[i]).addFeature(X[i]); //ya rompe la topologia
				else
					getWinner(X[i]).addFeature(X[i]); //ya rompe la topologia
			}
			calculateXVoronoi();
			actualizaRed(t);

			// Advancing t_step here lets a later train() or manual step continue with the next
			// pass.
			i_step = 0;
			t_step = t_step + (1); //Se incrementa el número de iteraciones
			garderelUserControl.glDraw();
		}
		public  override void  stepAllSamples()
		{
			cleanVoronois(); //Los limpiamos
			for (int i = 0; i < X.Length; i++)
			{
				//Esto de hacer euclideano los primeros pasos es mentira, pero que queda bien....
				if (t_step < garderelUserControl.net.somParameters.sigmaTimeToChange)
					getWinnerEuclidiana(X[i]).addFeature(X[i]); //ya rompe la topologia
				else
					getWinner(X[i]).addFeature(X[i]); //ya rompe la topologia
			}
			calculateXVoronoi();
			actualizaRed(t_step);

			i_step = 0;
			t_step = t_step + (1); //Se incrementa el número de iteraciones
			garderelUserControl.glDraw();
		}
	
		/// <summary>
		/// One k-means pass: same assignment and centroids, but each neuron is replaced by its own
		/// centroid instead of a neighbourhood average.
		/// </summary>
		private void  stepAllSamplesAsKMeans()
		{
			cleanVoronois(); //Los limpiamos
			for (int i = 0; i < X.Length; i++)
			{
				//Esto de hacer euclideano los primeros pasos es mentira, pero que queda bien....
				if (t_step < garderelUserControl.net.somParameters.sigmaTimeToChange)
					getWinnerEuclidiana(X[i]).addFeature(X[i]); //ya rompe la topologia
				else
					getWinner(X[i]).addFeature(X[i]); //ya rompe la topologia
			}
			calculateXVoronoi();
			upDateRedAsKameans();

			i_step = 0;
			t_step = t_step + (1);
			garderelUserControl.glDraw();
		}

		private void  stepAllSamplesAsKMeansWithOutDraw()
		{
			cleanVoronois(); //Los limpiamos
			for (int i = 0; i < X.Length; i++)
			{
				//Esto de hacer euclideano los primeros pasos es mentira, pero que queda bien....
				if (t_step < garderelUserControl.net.somParameters.sigmaTimeToChange)
					getWinnerEuclidiana(X[i]).addFeature(X[i]); //ya rompe la topologia
				else
					getWinner(X[i]).addFeature(X[i]); //ya rompe la topologia
			}
			calculateXVoronoi();
			upDateRedAsKameans();

			i_step = 0;
			t_step = t_step + (1);
		}
		
		/// <summary>
		/// Despite handling one step, this runs a whole batch pass over all of X, since a batch
		/// update has no per-sample form; i_step is only reset.
		/// </summary>
		public override void  stepOneSample()
		{
			cleanVoronois(); //Los limpiamos
			for (int i = 0; i < X.Length; i++)
			{
				//Esto de hacer euclideano los primeros pasos es mentira, pero que queda bien....
				if (t_step < garderelUserControl.net.somParameters.sigmaTimeToChange)
					getWinnerEuclidiana(X[i]).addFeature(X[i]); //ya rompe la topologia
				else
					getWinner(X[i]).addFeature(X[i]); //ya rompe la topologia
			}
			calculateXVoronoi();
			actualizaRed(t_step);
			i_step = 0;
			t_step = t_step + (1);
			garderelUserControl.glDraw();
		}
	
		/// <summary>
		/// Every neuron is cast to MGBatchNeuron, so the grid must hold only that type or an
		/// InvalidCastException is thrown.
		/// </summary>
		private void  calculateXVoronoi()
		{
			for (int i = 0; i < garderelUserControl.net.ns; i++)
			{
				for (int j = 0; j < garderelUserControl.net.ns; j++)
				{
					((MGBatchNeuron) garderelUserControl.net.neurons[i][j]).calculaCnetroideVoronoi();
				}
			}
		}

		/// <summary>
		/// Pools the samples of cell (i, j) and of its existing six-neighbour cells and returns the
		/// pooled sample whose summed Euclidean distance to all the others is smallest, or null if
		/// the pool is empty.
		/// </summary>
		private double[] media(int i, int j)
		{
			//Buscamos los vectores mas pobres y
			//calculamos la media de los donde existe voronoi
			ArrayList vectores = new ArrayList();
			vectores.AddRange(garderelUserControl.net.neurons[i][j].voronoiVectors.ToArray());
			// Neighbours depend on column parity: for even j the diagonal pair lies in row i-1,
			// for odd j in row i+1; for cell (2,2) they are (1,1), (1,2), (1,3), (2,1), (2,3) and
			// (3,2).
			if (j % 2 == 0) //nos fijamos en todo el alrededor si existe la posición

			{
				if (i - 1 >= 0)
				{
					vectores.AddRange(garderelUserControl.net.neurons[i - 1][j].voronoiVectors.ToArray());
					if(j+1 < garderelUserControl.net.ns)
						vectores.AddRange(garderelUserControl.net.neurons[i-1][j+1].voronoiVectors.ToArray());
					if(j-1 >= 0)
						vectores.AddRange(garderelUserControl.net.neurons[i-1][j-1].voronoiVectors.ToArray());
				}
				if (j - 1 >= 0)
					vectores.AddRange(garderelUserControl.net.neurons[i][j-1].voronoiVectors.ToArray());
				if (j + 1 < garderelUserControl.net.ns)
					vectores.AddRange(garderelUserControl.net.neurons[i][j + 1].voronoiVectors.ToArray());
				if (i + 1 < garderelUserControl.net.ns)
					vectores.AddRange(garderelUserControl.net.neurons[i + 1][j].voronoiVectors.ToArray());
			}
			else
			{
				if (j - 1 >= 0)
					vectores.AddRange(garderelUserControl.net.neurons[i][j-1].voronoiVectors.ToArray());
				if (j + 1 < garderelUserControl.net.ns)
					vectores.AddRange(garderelUserControl.net.neurons[i][j + 1].voronoiVectors.ToArray());
				if (i - 1 >= 0)
					vectores.AddRange(garderelUserControl.net.neurons[i - 1][j].voronoiVectors.ToArray());
				if (i + 1 < garderelUserControl.net.ns)
				{
					vectores.AddRange(garderelUserControl.net.neurons[i + 1][j].voronoiVectors.ToArray());
					if (j + 1 < garderelUserControl.net.ns)
						vectores.AddRange(garderelUserControl.net.neurons[i + 1][j+1].voronoiVectors.ToArray());
					if (j - 1 >= 0)
						vectores.AddRange(garderelUserControl.net.neurons[i + 1][j-1].voronoiVectors.ToArray());
				}
			}
			//Inicializamos la matriz de distancias
			double[][] distancias = new double[vectores.Count][];
			//Estimamos la mas poco dispersa
			double minDispersion = Double.MaxValue;
			// indexMin starts at the last index, which is -1 for an empty pool, but in that case
			// null is returned before it is used.
			int indexMin = distancias.Length - 1;
			for (int p = 0; p < distancias.Length; p++)
			{
				distancias[p] = new double[distancias.Length];
				double temp = 0;
				for (int q = 0; q < distancias.Length; q++)
				{
					distancias[p][q] = MineriaDatos.DistanciaMultidimensional.Euclidiana.Instancia.Calcula((double[]) vectores[p], (double[]) vectores[q]);
					temp = temp + distancias[p][q];
				}
				if (temp < minDispersion)
				{
					minDispersion = temp;
					indexMin = p;
				}
			}
			if (vectores.Count > 0)
				return (double[]) vectores[indexMin];
			else
				return null;
		}

        private double distanciaCompDiscretas(double[] x, double[] y)
        {
            double count = 0;
            foreach (MineriaDatos.DistanciaMultidimensional.DistanciaYComponentes d in
                ((MineriaDatos.DistanciaMultidimensional.DistanciaCombinada)garderelUserControl.net.somParameters.distanciaMD).DistanciasDiscretasSelecc)
            {
                count += d.Calcula(x, y);
            }
            return count;
        }
        

        /// <summary>
        /// Both lists must be emptied before assignment, or samples from the previous pass would be
        /// counted again in centroids and counts.
        /// </summary>
        private void cleanVoronois()
        {
            //ponemos los voronois vacíos
            
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
					garderelUserControl.net.neurons[i][j].voronoiVectors.Clear();
                    garderelUserControl.net.neurons[i][j].voronoiActivations.Clear();
                    
                }
            }

        }
        public void actualizaRed(int t)
        {
            // Sigma is computed once per pass from t and the grid side ns; with the default
            // parameters, ns 10 and t 5 it is 10 / 2 * (1 - 5 / 20) = 3.75.
            double sigma = garderelUserControl.net.somParameters.getSigma(t, garderelUserControl.net.ns);
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    // Before sigmaTimeToChange, or whenever the distance is not named
                    // DistanciaCombinada, all components get the Gaussian average; otherwise
                    // continuous and discrete components are updated differently. Neuron order
                    // does not matter, as each new weight reads only grid positions, centroids and
                    // sample lists, which this loop does not change.
                    if (t < garderelUserControl.net.somParameters.sigmaTimeToChange  || !garderelUserControl.net.somParameters.distanciaMD.NombreDistancia.Equals("DistanciaCombinada"))
                        actualizaBatchNeurona((MGBatchNeuron)garderelUserControl.net.neurons[i][j],sigma);
                    else
                        actualizaBatchNeurona(i,j, sigma);
                }
            }
        }

        /// <summary>
        /// Moves every neuron with samples onto its centroid; neurons with no samples keep their
        /// weights.
        /// </summary>
        private void upDateRedAsKameans()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    actualizaBatchNeuronaAsKMeans((MGBatchNeuron)garderelUserControl.net.neurons[i][j]);
                }
            }
        }

		/// <summary>
		/// New weight = sum over non-empty cells of count * h * centroid, divided by sum of count *
		/// h, where h = exp(-d2 / (2 sigma^2)) and d2 is the squared grid distance. Example, sigma
		/// 1: own cell with 3 samples, centroid 1.0, h 1; another cell at d2 2 with 2 samples,
		/// centroid 4.0, h 0.368: (3 + 2.943) / (3 + 0.736) ≈ 1.59.
		/// </summary>
		private void  actualizaBatchNeurona(MGBatchNeuron n1, double sigma)
		{
            double[] ac = new double[n1.w.Length];
            double div = 0;
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].voronoiVectors.Count > 0)
                    {
                        double distance = getDiference(n1, (MGBatchNeuron)garderelUserControl.net.neurons[i][j]);
                        // The kernel uses positions on the grid, not distances between weights, so
                        // the neighbourhood follows the map layout.
                        double aux = System.Math.Exp(-distance / (2 * System.Math.Pow(sigma, 2)));
                        div += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * aux;
                        for (int k = 0; k < ((MGBatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi.Length; k++)
                        {
                            ac[k] += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * aux * ((MGBatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi[k];
                        }
                    }
                }
            }

            for (int k = 0; k < ac.Length; k++)
            {
                n1.w[k] = ac[k] / div;
            }
		}

        /// <summary>
        /// Same sums as the plain update, but only component indices listed by the continuous
        /// metrics take the Gaussian average; the discrete ones are copied from the representative
        /// sample of the cell's neighbourhood.
        /// </summary>
        private void actualizaBatchNeurona(int i_, int j_, double sigma)
        {
            MGBatchNeuron n1 = (MGBatchNeuron)garderelUserControl.net.neurons[i_][j_];
            double[] ac = new double[n1.w.Length];
            double div = 0;
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].voronoiVectors.Count > 0)
                    {
                        double distance = getDiference(n1, (MGBatchNeuron)garderelUserControl.net.neurons[i][j]);
                        double aux = System.Math.Exp(-distance / (2 * System.Math.Pow(sigma, 2)));
                        div += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * aux;
                        for (int k = 0; k < ((MGBatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi.Length; k++)
                        {
                            ac[k] += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * aux * ((MGBatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi[k];
                        }
                    }
                }
            }
            //Solo actualizamos las componentes continuas de la distancia
            ArrayList componentesDAC = sacaComponentesContinuas(((MineriaDatos.DistanciaMultidimensional.DistanciaCombinada)garderelUserControl.net.somParameters.distanciaMD).MetricasSeleccionadas);
            // Indices come from the ComponentesAsociadas of each selected metric; any component
            // not listed keeps its old value.
            for (int k = 0; k < componentesDAC.Count; k++)
            {
                n1.w[(int)componentesDAC[k]] = ac[(int)componentesDAC[k]] / div;
            }
            double[] mediaVecinos = media(i_, j_);
            // A null result means the cell and its neighbours hold no samples, so the discrete
            // components keep their old values.
            if(mediaVecinos!=null)
            {
                ArrayList componentesDiscretas = sacaComponentesDiscretas(((MineriaDatos.DistanciaMultidimensional.DistanciaCombinada)garderelUserControl.net.somParameters.distanciaMD).DistanciasDiscretasSelecc);
                for (int k = 0; k < componentesDiscretas.Count; k++)
                {
                    n1.w[(int)componentesDiscretas[k]] = mediaVecinos[(int)componentesDiscretas[k]];
                }
            }
        }

        /// <summary>
        /// Flattens ComponentesAsociadas of each metric into one list of component indices, keeping
        /// duplicates and order.
        /// </summary>
        private ArrayList sacaComponentesContinuas(ArrayList metricasSeleccionadas)
        {
            ArrayList salida = new ArrayList();
            for (int i = 0; i < metricasSeleccionadas.Count; i++)
            {
                MineriaDatos.DistanciaMultidimensional.DistanciaYComponentes d = (MineriaDatos.DistanciaMultidimensional.DistanciaYComponentes)metricasSeleccionadas[i];
                salida.AddRange(d.ComponentesAsociadas.ToArray());
            }
            return salida;
        }
        /// <summary>
        /// Same flattening as sacaComponentesContinuas; which indices come out depends only on the
        /// metric list passed in.
        /// </summary>
        private ArrayList sacaComponentesDiscretas(ArrayList metricasSeleccionadas)
        {
            ArrayList salida = new ArrayList();
            for (int i = 0; i < metricasSeleccionadas.Count; i++)
            {
                MineriaDatos.DistanciaMultidimensional.DistanciaYComponentes d = (MineriaDatos.DistanciaMultidimensional.DistanciaYComponentes)metricasSeleccionadas[i];
                salida.AddRange(d.ComponentesAsociadas.ToArray());
            }
            return salida;
        }


        private void actualizaBatchNeuronaAsKMeans(MGBatchNeuron n1)
        {
            if (n1.voronoiVectors.Count > 0)
            {
                for (int k = 0; k < n1.w.Length; k++)
                {
                    n1.w[k] = n1.Xvoronoi[k];
                }
            }
        }

	
		/// <param name="win">neurona ganadora    </param>
		private double getDiference(MGBatchNeuron win, MGBatchNeuron other)
		{
			// Squared distance between the two neurons' graphical positions; it is used directly
			// as d2 in the Gaussian kernel, so no square root is taken.
			double distancia2 = (win.graphicalPos - other.graphicalPos).magnitude2();
			return distancia2; //Retorna distancia euclidiana al cuadrado

		}


		public MGBatchNeuron getWinner(double[] x)
		{
			return getWinnerEuclidiana(x);
		}
		/// <summary>
		/// Linear scan of all ns * ns neurons for the smallest activation; it starts from
		/// neurons[0][0] and replaces the winner only on a strictly smaller value, so ties go to
		/// the first neuron in row-major order.
		/// </summary>
		public MGBatchNeuron getWinnerEuclidiana(double[] x)
		{
			double cota = garderelUserControl.net.neurons[0][0].getActiva(x);
			MGBatchNeuron winner = (MGBatchNeuron)garderelUserControl.net.neurons[0][0];
			for (int i = 0; i < garderelUserControl.net.ns; i++)
			{
				for (int j = 0; j < garderelUserControl.net.ns; j++)
				{
					if (garderelUserControl.net.neurons[i][j].getActiva(x) < cota)
					{
						winner = (MGBatchNeuron)garderelUserControl.net.neurons[i][j];
						// getActiva has just stored the distance in activacion, so it is read back
						// instead of computed again; after the scan every neuron's activacion
						// holds its distance to x.
						cota = garderelUserControl.net.neurons[i][j].activacion;
					}
				}
			}
			return winner;
		}
	}
}
