using System;

namespace SOMComponets.NET.FBatch
{
    [Serializable]
    public class FBatchNeuron : Neuron
    {
        public Boolean voronoiChanged = false;
        public double[] Xvoronoi;
        public double[] DataMemberShip;  
        public FBatchNeuron(int numEn, int i_, int j_, bool random, int totalDatos)
            : base(numEn, i_, j_, random)
        {
            this.Xvoronoi = new double[numEn];
            this.DataMemberShip = new double[totalDatos];
            // Seeded from grid position, so membership starts the same each run, but cells such as
            // (0,2) and (2,0) get the same seed and the same values.
            Random rand = new Random(i_ + j_ + i_*j_);
            for (int i = 0; i < totalDatos; i++) {
                DataMemberShip[i] = rand.NextDouble();
            }
        }

        public FBatchNeuron(int numEn, int i_, int j_, int k_, bool random, int totalDatos):
            base(numEn,i_,j_, k_, random)
        {            
            this.Xvoronoi = new double[numEn];
            this.DataMemberShip = new double[totalDatos];
            Random rand = new Random(i_ + j_ + i_ * j_);
            for (int i = 0; i < totalDatos; i++)
            {
                DataMemberShip[i] = rand.NextDouble();
            }
        }

        public void addFeature(object feature)
        {
            voronoiVectors.Add(feature);
            // Records the activation from the last getActiva call, so getActiva for this sample
            // must run first.
            voronoiActivations.Add(activacion);
            voronoiChanged = true;
        }

        public void clearMemberShip()
        {
            int len = DataMemberShip.Length;            
            // Keeps the length but zeros every membership.
            this.DataMemberShip = new double[len];
        }

        /// <summary>
        /// Calculates the new Neuron position. By recalculating it's vector 
        /// position,using the formula from :
        /// 
        /// A Vector Quantization Approach for Data Analysis: 
        /// New Batch-SOM Algorithms and a Case Study for WEB Information.
        /// -Doctoral Thesis - 
        /// 
        /// Formula [5.13]
        /// </summary>
        /// <param name="datos">Double[][] with the {Xi} "total" data set in the formula.</param>
        /// <param name="m">"m" value for the Membership values normalization.</param>
        public void calculaCentroDifuso(double[][] datos, double m)
        {
            double[] newWi = new double[this.Xvoronoi.Length];
            double miit = 0;
            for (int t = 0; t < datos.Length; t++)
            {
                // Fuzzifier m sharpens memberships: with m 2, a membership of 0.5 gives weight
                // 0.25.
                double miTv = Math.Pow(DataMemberShip[t], m);
                miit += miTv;
                for (int i = 0; i < datos[t].Length; i++)
                {
                    //Operates the sumatory part of [5.13] 
                    newWi[i] += miTv * datos[t][i];

                }
            }

            for (int i = 0; i < newWi.Length; i++)
            {
                // If all memberships are zero, after clearMemberShip, this divides by zero and
                // gives NaN weights.
                newWi[i] = (newWi[i]) / (miit);
            }
            this.Xvoronoi = newWi;
            // w gets its own copy, so later edits to w leave Xvoronoi as it is.
            this.w = (double[])newWi.Clone();
        }

        /// <summary>
        /// Calculates the Centroid corresponding to the Neuron vectors.
        /// This method woks fine untill there's no permanet recalculation
        /// by adding this vectors to de Voronoi region. (or Fuzzy Voronoi Region).
        /// </summary>
        public void calculaCnetroideVoronoi() {
            if (voronoiChanged)
            {
                for (int i = 0; i < w.Length; i++)
                {
                    int numVect = voronoiVectors.Count;
                    double sum = 0;
                    for (int j = 0; j < numVect; j++)
                    {
                        sum += ((double[])voronoiVectors[j])[i];
                    }
                    this.Xvoronoi[i] = (sum) / numVect;
                }
                // Set again by addFeature; a neuron that gets no vectors keeps this centroid.
                voronoiChanged = false;
            }
        }

        /// <summary>
        /// Obtain the activation for x input vector 
        /// </summary>
        /// <param name="x">Input Vector</param>
        /// <returns>Returns the Neuron Activation value for currenty input vector</returns>
        public override double getActiva(double[] x)
        {
            double activa = 0;
            for (int j = 0; j < x.Length; j++)
            {
                activa += Math.Pow(x[j] - this.w[j], 2);
            }
            activa = Math.Sqrt(activa);
            this.activacion = activa;
            return activa;
        }

        public double getDistancia(FBatchNeuron n)
        {
            double distancia = 0;
            for (int i = 0; i < w.Length; i++)
            {
                distancia += Math.Pow(w[i] - n.w[i], 2);
            }
            distancia = Math.Sqrt(distancia);
            return distancia;
        }

        /// <summary>
        /// When it's initializing doesnt have neighbours with the same
        /// Weight values, It's a big number compared with the data range.
        /// For instance is there's a value between 0 and 1 inits the weight 
        /// between -90/2 and 90/2 -----Now it's between -6//2 and 6//2
        /// Doing this when the neurons find themselfs the closer changes
        /// are bigger.This random unelike value makes that some neurons
        /// have it's BMU asigned to X or Y axis on the final SOM.
        /// This behaviour gives less resolution and level of detail. 
        /// When To random the weigthvalues we Use 12.
        /// </summary>
        /// <param name="random">When false is Inits the weigth values wiith 0.</param>
        public override void initializeW(bool random)
        {
            if (random)
            {
                double fiabilidad = 12;
                //This to make a "real random" number.
                System.Threading.Thread.Sleep(7);
                Random rand = new Random();
                for (int i = 0; i < w.Length; i++)
                {
                    // Next(12) returns 0 to 11, so weights are whole numbers from -6 to 5.
                    w[i] = rand.Next((int)fiabilidad) - fiabilidad / 2;
                }
            }
            else
            { 
                for (int i = 0; i < w.Length; i++)
                {
                    w[i] = 0;
                } 
            }
        }
    }
}
