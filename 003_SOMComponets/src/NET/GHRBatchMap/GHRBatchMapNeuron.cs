using System;
using MineriaDatos.DistanciaMultidimensional;

namespace SOMComponets.NET.GHRBatchMap
{
    [Serializable]
    public class GHRBatchMapNeuron : SOMComponets.NET.Neuron
    {
        private bool hasChildren;
        private bool hasGrown;
        public bool isDaughter;
        public bool voronoiChanged;
        public double[] Xvoronoi;

        public GHRBatchMapNeuron(int numEn, int i_, int j_, double[] maxComponentData, int ns) : base(numEn, i_, j_, maxComponentData, ns)
        {
            Xvoronoi = new double[numEn];
        }
        public GHRBatchMapNeuron(int numEn, int i_, int j_, bool random)
            : base(numEn, i_, j_, random)
        {
            Xvoronoi = new double[numEn];
        }
        public GHRBatchMapNeuron(int numEn, int i_, int j_)
            : base(numEn, i_, j_)
        {
            Xvoronoi = new double[numEn];
        }
        public GHRBatchMapNeuron(int numEn, int i_, int j_,int hija)
            : base(numEn, i_, j_)
        {
            this.Xvoronoi = new double[numEn];
            // The int argument only marks the neuron as a daughter; its value is never read.
            this.isDaughter = true;
        }
        public GHRBatchMapNeuron(int numEn, int i_, int j_, int k_, bool random)
            : base(numEn, i_, j_, k_, random)
        {
            Xvoronoi = new double[numEn];
        }
        /// <summary>
        /// verifica si la neurona esta viva y con al menos un elemento en su Voronoi
        /// </summary>
        public bool IsAlive
        {
            get
            {
                if (voronoiVectors == null)
                    return false;
                if (voronoiVectors.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Dice si una neurona tiene una "hija"
        /// </summary>
        public bool HasChildren
        {
            get { return hasChildren; }
            set { hasChildren = value; }
        }

        /// <summary>
        /// dice caso una ha crecido o no
        /// </summary>
        public bool HasGrown
        {
            get { return hasGrown; }
            // Setting grown also sets the children flag, so the two stay in step on every write.
            set { hasGrown = value; hasChildren = value; }
        }

        /// <summary>
        /// neuronas si la vivas que aun no han crecido
        /// </summary>
        public bool HasNotGrownAndIsAlive
        {
            get { return (!hasGrown) && IsAlive; }
        }
        public bool IsAliveANDhasChildren
        {
            get { return IsAlive && hasChildren; }
        }
        /// <summary>
        /// add a feature to the vocoro
        /// </summary>
        public void addFeature(object feature)
        {
            base.voronoiVectors.Add(feature);
            // Stores the activation from the last getActiva call, so getActiva must run for this
            // feature first.
            base.voronoiActivations.Add(this.activacion);
            this.voronoiChanged = true;
        }
        /// <summary>
        /// Calcula el Centroide de el voonroi para luego normalizar
        /// </summary>
        public void calculaCnetroideVoronoi()
        {
            // Recomputed only when the flag is set, which this clears.
            if (this.voronoiChanged)
            {
                for (int k = 0; k < this.w.Length; k++)
                {
                    //calculo la suma total....
                    int numElementos = this.voronoiVectors.Count;
                    double suma = 0;
                    for (int j = 0; j < numElementos; j++)
                    {
                        suma += ((double[])this.voronoiVectors[j])[k];
                    }
                    this.Xvoronoi[k] = suma / numElementos;
                }
                // Set again by addFeature; a unit that gets no vectors keeps this centroid.
                this.voronoiChanged = false;
            }           
        }
        /// <summary>
        /// controla si alguna activacion del voronoi se aleja del promedio mas que stdG
        /// </summary>
        public bool areVoronoiElementsFarFromMeanThanThis(double stdG)
        {
            //me fijo que todos los puntos del voroio esten mas lejos del valor promedio que std
            //calculo sta den el voronoi 
            double meanOfActivations = this.getMeanOfActivations();
            
            for (int i = 0; i < this.voronoiActivations.Count; i++)
            {
                //si un voronoi cumple al menos una vez, deberia crecer
                if (stdG < Math.Abs(meanOfActivations - (double)(voronoiActivations[i])))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// halla el promedio de las activaciones en el voronoi
        /// </summary>
        private double getMeanOfActivations()
        {
            double sum = 0;
            for (int k = 0; k < this.voronoiActivations.Count; k++)
            {
                sum += (double)this.voronoiActivations[k];
            }
            // With no activations this is 0/0, and NaN comparisons are false, so the caller then
            // returns false.
            return sum / this.voronoiActivations.Count;
        }

        public override double getActiva(double[] x)
        {
            //sin optimizar...
            double den = 0, row;
            for (int j = 0; j < x.Length; j++)
            {
                den = den + Math.Pow(x[j] - w[j], 2);
            }
            row = Math.Sqrt(den);
            // Caches the result; addFeature records this cached value.
            activacion = row;
            return row;
        }

        public override double getActiva(double[] x, DistanciaMD distancia)
        {
            activacion = distancia.Calcula(w, x);
            return activacion;
        }
        /// <summary>
        /// retorna la distancia absoluta respecto a otra neurnon
        /// </summary>
        public double getDistancia(GHRBatchMapNeuron n)
        {
            double den = 0, row;
            for (int j = 0; j < w.Length; j++)
            {
                den = den + Math.Pow(w[j] - n.w[j], 2);
            }
            row = Math.Sqrt(den);
            return row;
        }

        public override void initializeW(bool random)
        {
            if (random)
            {
                double randRadio = 1;
                // The sleep and a seed built from the hour, minute and second make close calls
                // produce the same sequence.
                System.Threading.Thread.Sleep(7);
                DateTime d = System.DateTime.Now;
                Random rd = new Random(d.Hour + d.Minute + d.Second);

                for (int i = 0; i < w.Length; i++)
                {
                    // Next(1) always returns 0, so the random branch also gives all-zero weights.
                    w[i] = (rd.Next((int)randRadio));
                }
            }
            else
            {
                //si no esrtan normalizandose los datos esta divergiendo
                for (int i = 0; i < w.Length; i++)
                {
                    w[i] = 0;
                }
            }
        }

    }
}
