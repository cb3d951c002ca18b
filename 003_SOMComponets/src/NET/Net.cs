using System;
using System.Collections;
using MineriaDatos.DistanciaMultidimensional;

namespace SOMComponets.NET
{
	[Serializable]
	public class Net
	{
		public double minUM;
		public double maxUM;
		public double minComp;
		public double maxComp;
		public double maxQE;
		public int maxFrec;
        public SOMParameters somParameters = new SOMParameters();

		public Neuron[][] neurons;
		public bool randomVector;
		public double[][] X;
		/// <summary>
		/// ne is the input vector length and ns is the side of the square ns-by-ns grid.
		/// </summary>
		public int ne,ns;
		public long iterAllSamples,iter;
		public int sigmaMo;
		bool Data;
		public string[] ComponentNames;
        // Indicador para mostrar un mensaje resumen cuando se hace el entrenamiento no por iterAllSamples sino por iterOneSample
        public int iterOneSample;
        public bool indicator;
		//neighbourhood factor of the last updated neuron
		double Nc = 1;
        public string dataStruncture = "none";
		#region Constructors
		public Net()
		{}
		public Net(int numNE,int numNS,double[] maxComponentData)
		{
			ne = numNE;
			ns = numNS;
			neurons = new Neuron[numNS][];
			for (int i = 0;i<numNS;i++)
			{
				neurons[i] = new Neuron[numNS];
				for(int j=0;j<numNS;j++)
				{
					neurons[i][j] = new Neuron(numNE,i,j,maxComponentData,this.ns);
					// The name number is i*numNS + j, row-major grid order; Convert.ToUInt16
					// throws once it passes 65535.
					neurons[i][j].nameUint = Convert.ToUInt16(i * numNS + j);
				}
			}
		}

        public Net(int numNE, int numNS, bool random, double size)
        {
            ne = numNE;
            ns = numNS;
            randomVector = random;
            neurons = new Neuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                neurons[i] = new Neuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    neurons[i][j] = new Neuron(numNE, i, j, random, size);
                    neurons[i][j].nameUint = Convert.ToUInt16(i * numNS + j);
                }
            }
        }

        public Net(int numNE, int numNS, bool random, double size, SOMParameters somPara)
        {
            ne = numNE;
            ns = numNS;
            somParameters = somPara;
            randomVector = random;
            neurons = new Neuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                neurons[i] = new Neuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    neurons[i][j] = new Neuron(numNE, i, j, random, size);
                    neurons[i][j].nameUint = Convert.ToUInt16(i * numNS + j);
                }
            }
        }

		public Net(int numNE,int numNS,bool random)
		{
			ne = numNE;
			ns = numNS;
			randomVector = random;
			neurons = new Neuron[numNS][];
			for (int i = 0;i<numNS;i++)
			{
				neurons[i] = new Neuron[numNS];
				for(int j=0;j<numNS;j++)
				{
					neurons[i][j] = new Neuron(numNE,i,j,random);
					neurons[i][j].nameUint = Convert.ToUInt16(i * numNS + j);
				}
			}
		}

        public Net(int numNE, int numNS, bool random,SOMParameters somPara)
        {
            ne = numNE;
            somParameters = somPara;
            ns = numNS;
            randomVector = random;
            neurons = new Neuron[numNS][];
            for (int i = 0; i < numNS; i++)
            {
                neurons[i] = new Neuron[numNS];
                for (int j = 0; j < numNS; j++)
                {
                    neurons[i][j] = new Neuron(numNE, i, j, random);
                    neurons[i][j].nameUint = Convert.ToUInt16(i * numNS + j);
                }
            }
        }

		public Net(int numNE,int numNS,bool random,bool data)
		{
			ne = numNE;
			ns = numNS;
			Data = data;
			randomVector = random;
			neurons = new Neuron[numNS][];
			for (int i = 0;i<numNS;i++)
			{
				neurons[i] = new Neuron[numNS];
				for(int j=0;j<numNS;j++)
				{
					neurons[i][j] = new Neuron(numNE,i,j,random,data);
					// This constructor numbers by i*numNS + j, which is row-major grid
					// order.
					neurons[i][j].nameUint = System.Convert.ToUInt16(i*numNS + j);
				}
			}
		}
		#endregion

		/// <summary>
		/// Updates every neuron towards x, scaled by the learning rate and a Gaussian of grid
		/// distance to the winner; the data flag chosen at construction picks the update rule.
		/// </summary>
		public void actualizaW(Neuron win,double[] x,int t)
		{
			//calc learn rate
			double F = somParameters.getLearningF(t);
			//calc neighboord's interval
			double sigma = somParameters.getSigma(t,this.ns);

			for (int i = 0;i<ns;i++)
			{
                for (int j = 0; j < ns; j++)
                {
                    if (null != win && null != neurons[i][j])
                    {
                        //select the radio between the neurons
                        double radio_entre_neuronas = Net.getDiference(win, neurons[i][j]);

                        // getDiference returns the squared grid distance, so Nc = exp(-d²/(2σ²));
                        // with σ=1, a neighbour at squared distance 2 gets exp(-1), about 0.37,
                        // and the winner gets 1.
                        Nc = Math.Exp(-radio_entre_neuronas / (2 * Math.Pow(sigma, 2)));

                        double FCL = F * Nc;
                        //update the neuron (i,j) according to win and FCL value
                        if (Data)
                            neurons[i][j].actualizaW(x, FCL,win, t,0);
                        else
                            neurons[i][j].actualizaWYo2(x, FCL, win,t);
                    }
                }
			}
		}

		/// <summary>
		/// Same neighbourhood weighting as actualizaW, but somParameters.selectedFunction picks the
		/// update rule; values outside 0 to 3 leave the neurons unchanged.
		/// </summary>
		public void actualizaW2(Neuron win, double[] x, int t)
		{
            double F = somParameters.getLearningF(t);
			//calc neighboord's interval
            double sigma = somParameters.getSigma(t,ns);

			for (int i = 0;i<ns;i++)
			{
                for (int j = 0; j < ns; j++)
                {
                    if (null != win && null != neurons[i][j])
                    {
                        //select the radio
                        double radio = Net.getDiference(win, neurons[i][j]);

                        //neighbourhood factor
                        Nc = Math.Exp(-radio / (2 * Math.Pow(sigma, 2)));

                        double FCL = F * Nc;
                        switch (somParameters.selectedFunction)
                        {
                            case (0):
                                neurons[i][j].actualizaWCohonen(x, FCL, win);
                                break;
                            case (1):
                                neurons[i][j].actualizaWYo1(x, FCL, win);
                                break;
                            case (2):
                                neurons[i][j].actualizaW(x, FCL, win, t);
                                break;
                            case (3):
                                neurons[i][j].actualizaWYo2(x, FCL, win,t);
                                break;
                        }
                    }
                }
			}
		}

		private static double getDiference(Neuron win, Neuron other)
		{
			// Squared distance between grid positions; no square root is taken, which the Gaussian
			// above assumes.
			double radio = (win.graphicalPos - other.graphicalPos).magnitude2();
			return radio;
		}

		//Set the selected coming of Kohonen for define the winner
		public Neuron getWinner (double[] x)
		{
            // Starts from neuron [0][0] and replaces only on a strictly smaller activation, so on
            // a tie the first neuron in row-major order wins.
            double aux1, v1=neurons[0][0].getActiva(x);
            Neuron ret=neurons[0][0];
			for (int i = 0;i<ns;i++)
			for (int j = 0;j<ns;j++)
				if ((aux1=neurons[i][j].getActiva(x))<v1)
				{
					ret=neurons[i][j];
					// Relies on getActiva having stored its result in activacion, so v1 equals the
					// aux1 just compared.
					v1=neurons[i][j].activacion;
				}
			return ret;
		}

		//Set the selected coming of Kohonen for define the winner
		public Neuron getWinner (double[] x,DistanciaMD dista)
		{
            double aux1, v1 = neurons[0][0].getActiva(x, dista);
            Neuron ret = neurons[0][0];
			for (int i = 0;i<ns;i++)
			for (int j = 0;j<ns;j++)
                if ((aux1 = neurons[i][j].getActiva(x, dista)) < v1)
				{
					ret=neurons[i][j];
					v1=neurons[i][j].activacion;
				}
			return ret;
		}

        //Set the selected coming of Kohonen for define the winner
        public Neuron getWinner(double[] x, DistanciaMD dista,ArrayList components)
        {
            double aux1, v1 = neurons[0][0].getActiva(x, dista, components);
            Neuron ret = neurons[0][0];
            for (int i = 0; i < ns; i++)
                for (int j = 0; j < ns; j++)
                    if ((aux1 = neurons[i][j].getActiva(x, dista, components)) < v1)
                    {
                        ret = neurons[i][j];
                        v1 = neurons[i][j].activacion;
                    }
            return ret;
        }

		public void calculateProm()
		{
			// Two-dimensional U-matrix: mean distance to the existing neighbours, with min, max
			// and the largest Voronoi set size kept for scaling.
			double min = neurons[0][0].promUM = getPromU(0,0);
			double max = min;
			int maxiFrec = 0;
			double temp=0;
			for (int i = 0;i<neurons.Length;i++)
				for (int j = 0;j<neurons[i].Length;j++)
				{
					temp =getPromU(i,j);
					neurons[i][j].promUM = temp;
					if (temp<min)
						min = temp;
					if (temp>max)
						max = temp;
					if (maxiFrec<neurons[i][j].voronoiVectors.Count)
						maxiFrec = neurons[i][j].voronoiVectors.Count;
				}
			this.minUM = min;
			this.maxUM = max;
			this.maxFrec = maxiFrec;
		}

		public double getPromU(int i,int j)
		{
			double sum = 0,p=0;

			// The column to the left brings the left neuron and the two left diagonals, the
			// neurons above and below are added apart, and the right column adds only its
			// neuron and diagonals, so each neighbour is counted once.
			if (j-1>-1)
			{
				sum = sum+neurons[i][j].getDistancia(neurons[i][j-1]);
				p++;
				if (i-1>-1)
				{
					sum = sum+neurons[i][j].getDistancia(neurons[i-1][j-1]);
					p++;
				}
				if (i+1<neurons.Length)
				{
					sum = sum+neurons[i][j].getDistancia(neurons[i+1][j-1]);
					p++;
				}
			}
			if (i-1>-1)
			{
				sum = sum+neurons[i][j].getDistancia(neurons[i-1][j]);
				p++;
			}
			if (i+1<neurons.Length)
			{
				sum = sum+neurons[i][j].getDistancia(neurons[i+1][j]);
				p++;
			}
			if (j+1<neurons[0].Length)
			{
				sum = sum+neurons[i][j].getDistancia(neurons[i][j+1]);
				p++;
				if (i-1>-1)
				{
					sum = sum+neurons[i][j].getDistancia(neurons[i-1][j+1]);
					p++;
				}
				if (i+1<neurons.Length)
				{
					sum = sum+neurons[i][j].getDistancia(neurons[i+1][j+1]);
					p++;
				}
			}
			// An inner neuron averages its 8 neighbours; a corner averages 3. A 1x1 grid gives
			// 0/0, which is NaN.
			return sum/p;
			
		}

		public void reCalculateVoronios()
		{
			for(int i=0;i<X.Length;i++)
			{
				// Stores the sample index here, while mapData stores the vector itself, so the
				// contents of voronoiVectors depend on which method filled it; this adds without
				// clearing first.
				Neuron win = this.getWinner(X[i]);
				win.voronoiVectors.Add(i);
			}
		}

		/// <summary>
		/// Returns the largest amount by which any neuron's stored activation exceeds the winner's;
		/// it is 0 if none does, and it reads activations from the last winner search.
		/// </summary>
		public double getMasAlejado(Neuron win)
		{
			double max = 0,aux;
            for (int i = 0; i < this.ns; i++)
            {     
                for (int j = 0; j < this.ns; j++)
                {
                    aux = neurons[i][j].activacion - win.activacion;
                    if (aux > max)
                        max = aux;
                }
            }
			return max;
		}
		public void reSetVoronios()
		{
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    neurons[i][j].reSetVoronio();
                }
            }
		}

        /// <summary>
        /// Limpiar la lista de etiquetas mapeadadas en cada neurona sin realizar test.
        /// </summary>
        public void reSetMapedLabes()
        {
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    neurons[i][j].mapedLabels = new ArrayList();
                }
            }
        }

        /// <summary>
        /// Limpiar la lista de indicadores mapeadadas en cada neurona.
        /// </summary>
        public void reSetMapedIndicators()
        {
            for (int i = 0; i < this.ns; i++)
            {
                for (int j = 0; j < this.ns; j++)
                {
                    neurons[i][j].mapedIndicator = new ArrayList();
                }
            }
        }

        /// <summary>
        /// Mapear las etiquetas en la neurona que mejor se identifica para cada una de ellas.
        /// </summary>
        /// <param name="labelsVectors">Matriz de doubles de los vectores de componentes de cada etiqueta</param>
        /// <param name="labelsNames">Nombres de las etiquetas</param>
        public void mapLabels(double[][] labelsVectors, string[] labelsNames)
        {
            // labelsVectors must have at least as many rows as labelsNames; several labels may go
            // to the same neuron.
            for (int i = 0; i < labelsNames.Length; i++)
            {
                // Activar el mapa y obtenr el winner
                Neuron winner = this.getWinner(labelsVectors[i],somParameters.distanciaMD);
                // Asignar el nombre de la etiqueta a la neurona ganadora
                winner.mapedLabels.Add(labelsNames[i]);
            }
        }

        /// <summary>
        /// Mapear los valores del indicador en la neurona que mejor se identifica para cada una de ellas.
        /// </summary>
        /// <param name="indicatorVectors">Matriz de doubles de los vectores de componentes de cada valor del indicador</param>
        /// <param name="indicator">Valores del indicador</param>
        public void mapIndicators(double[][] indicatorVectors, double[] indicator)
        {
            for (int f = 0; f < indicator.Length; f++)
            {
                // Activar el mapa y obtenr el winner
                Neuron winner = this.getWinner(indicatorVectors[f],somParameters.distanciaMD);
                // Asignar el valor del indicador a la neurona ganadora
                winner.mapedIndicator.Add(indicator[f]);
            }
        }

        /// <summary>
        /// Mapear  el registro de datos en la neurona que mejor se identifica del mapa.
        /// </summary>
        /// <param name="data">Matriz de datos de de originales de cada registro</param>
        public void mapData(double[][] data)
        {
            // Cleared first so repeated mapping does not pile up duplicates from earlier runs.
            this.reSetVoronios();
            for (int i = 0; i < data.Length; i++)
            {   // Activar el mapa y obtenr el winner usando la distancia que selecciono el usuaroi para el mapa
                Neuron winner = this.getWinner(data[i],somParameters.distanciaMD);
                // Asignar registro a la neurona ganadora
                winner.voronoiVectors.Add(data[i]);
            }

        }
    }
}
