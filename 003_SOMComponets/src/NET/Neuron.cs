/*
 * Represents one unit of a self-organizing map: a weight vector w, its grid indices and name, and
 * lists that other code fills with the inputs mapped to the unit. Constructors size w, set the
 * grid position and name, and then pick an initialization: zeros, seeded random, time-seeded
 * random, or an ordered scaling of per-component maxima. getActiva measures how far an input is
 * from w and stores the result in activacion, which actualizaWYo2 later reads, so for a given
 * input getActiva must run before that update. The update methods move w toward the input x by
 * rate h, and some variants use the winner's weights in place of this unit's own.
 */
using System;
using SOMComponets.Util;

using System.Collections;

using MineriaDatos.DistanciaMultidimensional;

namespace SOMComponets.NET
{
    [Serializable]
    /// <summary>
    ///Esta clase representa el componente basico de un SOM-Arbol.
    /// </summary>
    public class Neuron
    {
        /// <summary>
        /// Sized to numEn by every constructor; the distance and update loops run over x.Length, so
        /// x must not be longer than w.
        /// </summary>
        public double[] w;
        public double w_magnitud;
        public CVector graphicalPos;
        /// <summary>
        /// Last distance stored by getActiva; actualizaWYo2 compares this unit's value with the
        /// winner's.
        /// </summary>
        public double activacion;
        public int ia;
        public int ja;
        /// <summary>
        /// Set only by the three-index constructors; it stays 0 otherwise.
        /// </summary>
        public int ka;
        public string name = "Noname";
        public uint nameUint = 1;
        /// <summary>
        /// Recorded by constructors that take a random flag; the five-argument actualizaW gives the
        /// plain Kohonen step only to units whose flag is true.
        /// </summary>
        public bool isRandom;

        // sUniverse
        public ArrayList voronoiVectors = new ArrayList();
        /// <summary>
        /// reSetVoronio clears this list and the two next to it, but not mapedLabels,
        /// vectorOfMappedLabels or mapedIndicator.
        /// </summary>
        public ArrayList voronoiLabels = new ArrayList();
        public ArrayList voronoiActivations = new ArrayList();

        //CView 
        public ArrayList mapedLabels = new ArrayList();
        //SimpleClassification
        public ArrayList vectorOfMappedLabels = new ArrayList();
        public ArrayList mapedIndicator = new ArrayList();
        // values for fusion

        public double promUM = 0;
        // visali
        public double qError;

        /// <summary>
        /// Ordered initialization: isRandom stays false, and w depends on the unit's place in the
        /// grid.
        /// </summary>
        public Neuron(int numEn, int i_, int j_, double[] maxComponentData, int ns)
        {
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, 0);
            // Names join the indices with a separator, so unit (1,12) gets "1_12" and unit (11,2)
            // gets "11_2"; Equals and GetHashCode compare these names.
            this.name = i_.ToString() + "_" + j_.ToString();
            this.ia = i_;
            this.ja = j_;
            // Must follow the assignment of ia and ja, because initializeWOrderly reads them.
            initializeWOrderly(maxComponentData, ns);//Utilizado para inicializar de forma ordenada

        }
        public Neuron(int numEn, int i_, int j_)
        {
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, 0);
            this.name = i_.ToString() + "_" + j_.ToString();
            this.ia = i_;
            this.ja = j_;

        }

        /// <summary>
        /// The name uses the float text, so (1.5, 2) gives "1.5_2", while ia and ja are truncated
        /// to 1 and 2.
        /// </summary>
        public Neuron(int numEn, float i_, float j_)
        {
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, 0);
            this.name = i_.ToString() + "_" + j_.ToString();
            this.ia = (int)i_;
            this.ja = (int)j_;

        }

        public Neuron(int numEn, int i_, int j_, int k_)
        {
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, k_);
            this.name = i_.ToString() + "_" + j_.ToString() + "_" + k_.ToString();
            this.ia = i_;
            this.ja = j_;
            this.ka = k_;

        }

        public Neuron(int numEn, int i_, int j_, int k_, bool random)
        {
            this.isRandom = random;
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, k_);
            this.name = i_.ToString() + "_" + j_.ToString() + "_" + k_.ToString();
            this.ia = i_;
            this.ja = j_;
            this.ka = k_;


            if (random)
            {
                // For unit (1,2,3) the index part of the seed is 1*2*3+2+3 = 11; getSeed then adds
                // the current time.
                initializeW2(i_ * j_ * k_ + j_ + k_);
            }
            else
            {
                this.initializeW();
            }

        }

        public Neuron(int numEn, int i_, int j_, int k_, bool random, double size)
        {
            this.isRandom = random;
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, k_);
            this.name = i_.ToString() + "_" + j_.ToString() + "_" + k_.ToString();
            this.ia = i_;
            this.ja = j_;
            this.ka = k_;


            if (random)
            {
                // Values are whole numbers from -size/2 up to size/2-1, e.g. -5..4 for size 10.
                initializeW2(i_ * j_ * k_ + j_ + k_, size);
            }
            else
            {
                this.initializeW();
            }

        }

        /// <summary>
        /// One-dimensional unit: ja and ka stay 0 and the name is the bare index.
        /// </summary>
        public Neuron(int numEn, int i_, bool random, double size)
        {
            this.isRandom = random;
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, 0, 0);
            this.name = i_.ToString();
            this.ia = i_;

            if (random)
            {
                initializeW2(i_, size);
            }
            else
            {
                this.initializeW();
            }

        }

        public Neuron(int numEn, int i_, int j_, bool random, double size)
        {
            this.isRandom = random;
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, 0);
            this.name = i_.ToString() + "_" + j_.ToString();
            this.ia = i_;
            this.ja = j_;


            if (random)
            {
                // Index part of the seed is i*j+j, e.g. 2*3+3 = 9 for unit (2,3).
                initializeW2(i_ * j_ + j_, size);
            }
            else
            {
                this.initializeW();
            }

        }

        public Neuron(int numEn, int i_, int j_, bool random)
        {
            this.isRandom = random;
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, 0);
            this.name = i_.ToString() + "_" + j_.ToString();
            this.ia = i_;
            this.ja = j_;


            if (random)
            {
                // The one-argument initializeW2 fills w with values in [0,1) instead of a centred
                // integer range.
                initializeW2(i_ * j_ + j_);
            }
            else
            {
                this.initializeW();
            }

        }
        public Neuron(int numEn, int i_, int j_, bool random, bool data)
        {
            this.isRandom = random;
            this.w = new double[numEn];
            this.graphicalPos = new CVector(i_, j_, 0);
            this.name = i_.ToString() + "_" + j_.ToString();
            this.ia = i_;
            this.ja = j_;


            if (random)
            {
                // initializeW(bool) is virtual, so a derived override runs here, before the
                // derived constructor's own body.
                initializeW(random);
            }
            else
            {
                this.initializeW();
            }

        }

        /// <summary>
        /// Calcula la distancia de X al vector de pesos utilizando una utilizando distancia Eucldeana muliti-dimensional
        /// </summary>
        public virtual double getActiva(double[] x)
        {
            double sum = 0;
            for (int i = 0; i < x.Length; i++)
            {
                sum += Math.Pow(x[i] - this.w[i], 2);
            }
            // Euclidean distance: for x=(3,4) and w=(0,0), the sum is 25 and the result is 5.
            sum = Math.Sqrt(sum);
            this.activacion = sum;

            return sum;
        }

        /// <summary>
        /// Calcula la distancia de X al vector de pesos utilizando una instancia de una clase de tipo distancia multidimenional
        /// </summary>
        public virtual double getActiva(double[] x, DistanciaMD distancia)
        {
            // Delegates to the supplied metric, passing w first and x second, and caches the
            // result like the plain overload.
            this.activacion = distancia.Calcula(w, x);
            return activacion;
        }
        public virtual double getActiva(double[] x, DistanciaMD distancia, ArrayList components)
        {
            // Passes the components list through to the metric unchanged.
            this.activacion = distancia.Calcula(w, x, components);
            return activacion;
        }



        /// <summary>
        /// Actualiza los parámetros del la red neuronal de acuerdo 
        /// al   método propuesto
        /// </summary>
        /// <param name="x"></param>
        /// <param name="h"></param>
        /// <param name="win"></param>
        public void actualizaW(double[] x, double h, Neuron win, int t)
        {

            // Before step 1000 each unit moves toward x by its own error; after that each unit
            // moves by the winner's error x - win.w. For example, with h=0.5, x=4, win.w=2 and
            // w=10, w becomes 11.
            if (t < 1000)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    w[i] = w[i] + h * (x[i] - w[i]);
                }
            }
            else
            {
                for (int i = 0; i < x.Length; i++)
                {
                    w[i] = w[i] + h * (x[i] - win.w[i]);
                }
            }
        }
        /// <summary>
        /// Actualiza los valores de la neurona de acuerdo al modelo de Cohonen       
        /// </summary>
        /// <param name="x"></param>
        /// <param name="h"></param>
        /// <param name="win"></param>
        public void actualizaWCohonen(double[] x, double h, Neuron win)
        {
            for (int i = 0; i < x.Length; i++)
            {
                // h=1 copies x into w and h=0 leaves w unchanged; values in between interpolate.
                w[i] = w[i] + h * (x[i] - w[i]);
            }
        }
        /// <summary>
        /// Actualiza los parámetros del la red neuronal de acuerdo 
        /// al diferente método propuesto
        /// </summary>
        /// <param name="x"></param>
        /// <param name="h"></param>
        /// <param name="win"></param>
        public void actualizaWYo1(double[] x, double h, Neuron win)
        {
            for (int i = 0; i < x.Length; i++)
            {
                // Every unit gets the same offset h*(x - win.w), whatever its own distance to x.
                w[i] = w[i] + h * (x[i] - win.w[i]);
            }
        }

        /// <summary>
        /// Actualiza los parámetros del la red neuronal de acuerdo 
        /// al   método propuesto
        /// </summary>
        /// <param name="x"></param>
        /// <param name="h"></param>
        /// <param name="win"></param>
        public void actualizaWYo2(double[] x, double h, Neuron win, int t)
        {
            if (t < 1000)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    w[i] = w[i] + h * (x[i] - w[i]);
                }
            }
            else
            {
                for (int i = 0; i < x.Length; i++)
                {
                    // activacion comes from the latest getActiva call. The zero check avoids
                    // dividing by zero and falls back to the winner-based step.
                    if (this.activacion != 0)
                    {
                        // Scales the Kohonen step by the winner's distance over this unit's
                        // distance. With h=0.5, x-w=4, win.activacion=2 and activacion=4, the step
                        // is 0.5*4*0.5 = 1.
                        w[i] = w[i] + h * (x[i] - w[i]) * (win.activacion / this.activacion);
                    }
                    else
                    {
                        w[i] = w[i] + h * (x[i] - win.w[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Actualiza los parámetros del la red neuronal de acuerdo 
        /// al   método propuesto
        /// </summary>
        /// <param name="x"></param>
        /// <param name="h"></param>
        /// <param name="win"></param>
        /// <param name="t"></param>
        /// <param name="mode"></param>
        public void actualizaW(double[] x, double h, Neuron win, int t, int mode)
        {
            // Only randomly initialized units take the own-error step, and only for t below 5;
            // every other case uses the winner's error.
            if (t < 5 && this.isRandom)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    w[i] = w[i] + h * (x[i] - w[i]);
                }
            }
            else
            {
                for (int i = 0; i < x.Length; i++)
                {
                    w[i] = w[i] + h * (x[i] - win.w[i]);
                }
            }
        }

        /// <summary>
        /// Calcula la distancia entre el vector de pesos del nodo N y el Nodo this
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public double getDistancia(Neuron n)
        {
            double sum = 0;
            // Loops over this.w.Length, so n.w must be at least that long.
            for (int i = 0; i < this.w.Length; i++)
            {
                sum += Math.Pow(this.w[i] - n.w[i], 2);
            }
            sum = Math.Sqrt(sum);
            return sum;
        }
        /// <summary>
        /// Resetea la parte correspondiente de Voronoi en la neurona.
        /// </summary>
        public void reSetVoronio()
        {
            this.voronoiVectors.Clear();
            this.voronoiLabels.Clear();
            this.voronoiActivations.Clear();

        }

        private int getSeed(int i)
        {
            int seed = 1;
            System.DateTime ahora = System.DateTime.Now;
            // The seed is a plain sum of clock fields plus i, so two calls with the same i in the
            // same millisecond get the same seed.
            seed = ahora.Year + ahora.Month + ahora.Day + ahora.Hour + ahora.Minute + ahora.Second + ahora.Millisecond + i;
            return seed;

        }


        private void initializeWOrderly(double[] maxComponentData, int ns)
        {
            // Distance from grid origin over sqrt(2)*ns. For ns=10, unit (10,10) gets about
            // 14.14/14.14 = 1, so w equals maxComponentData, and unit (0,0) gets all zeros.
            // maxComponentData needs at least w.Length entries.
            double div = (Math.Sqrt(2) * ns);
            double nsDouble = Math.Sqrt(Math.Pow(this.ia, 2) + Math.Pow(this.ja, 2));
            for (int i = 0; i < this.w.Length; i++)
            {
                this.w[i] = nsDouble * maxComponentData[i] / (div);
            }
        }

        public void initializeW()
        {
            for (int i = 0; i < this.w.Length; i++)
            {
                this.w[i] = 0;
            }
        }

        public virtual void initializeW(bool random)
        {
            if (random)
            {
                // rand.Next(10) gives 0..9, so after subtracting 5 each weight is a whole number
                // in -5..4.
                double range = 10;
                // The pause spaces out the clock-based default seeds of neurons built one after
                // another.
                System.Threading.Thread.Sleep(7);
                Random rand = new Random();
                for (int i = 0; i < w.Length; i++)
                {
                    w[i] = rand.Next((int)(range)) - (range / 2);
                }

            }
            else
            {
                for (int i = 0; i < this.w.Length; i++)
                {
                    this.w[i] = 0;
                }
            }
        }

        public void initializeW2(int seed, double size)
        {
            // The pause moves the clock forward so that back-to-back calls feed getSeed different
            // millisecond values.
            System.Threading.Thread.Sleep(10);
            Random rand = new Random(getSeed(seed));
            for (int i = 0; i < w.Length; i++)
            {
                w[i] = rand.Next((int)size) - ((size) / 2);
            }

        }

        public void initializeW2(int seed)
        {
            Random rand = new Random(getSeed(seed));
            for (int i = 0; i < this.w.Length; i++)
            {
                this.w[i] = rand.NextDouble();
            }

        }


        public override string ToString()
        {

            return "Name: " + this.name + "\n Activation: " + this.activacion + "\n Reference Vector: " + this.w.ToString();
        }

        public override bool Equals(object obj)
        {
            // A null argument also fails the is test and so throws instead of returning false.
            if (obj is Neuron)
            {

                return this.name.Equals(((Neuron)obj).name);
            }
            else
            {
                throw new ArgumentException("Object is not a ANeuron");
            }

        }
        public override int GetHashCode()
        {
            return name.GetHashCode();
        }
        public Neuron Clone()
        {
            // MemberwiseClone is shallow: the clone shares w and every ArrayList with the
            // original, so changing the clone's weights in place also changes the original's.
            return ((Neuron)this.MemberwiseClone());
        }
    }
}
