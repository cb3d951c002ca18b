/*
 * A neuron for batch training that, besides its weight vector w, collects the input vectors
 * assigned to it and their activations, and averages those inputs into Xvoronoi. Activation is the
 * Euclidean distance between input and weights, or a pluggable distance, and the result is stored
 * in activacion. addFeature reads activacion, so it must follow the getActiva call for the same
 * sample.
 */
using System;

namespace SOMComponets.NET.Batch
{
    [Serializable]
    public class BatchNeuron:Neuron
    {
        public bool voronoiChanged;
        public double[] Xvoronoi;

        public BatchNeuron(int numEn, int i_, int j_, double[] maxComponentData, int ns)
            : base(numEn, i_, j_, maxComponentData, ns) 
        {
            // Xvoronoi has one entry per input component, matching the length of w.
            Xvoronoi = new double[numEn];
        }

        public BatchNeuron(int numEn, int i_, int j_,  bool random)
            : base( numEn, i_, j_ , random) 
        {
            Xvoronoi = new double[numEn];
        }

        public BatchNeuron(int numEn, int i_, int j_, int k_, bool random)
            : base( numEn, i_, j_, k_ , random) 
        {
            Xvoronoi = new double[numEn];
        }

        /// <summary>
        /// Stores the activation of the most recent getActiva call alongside the feature and marks
        /// the centroid as out of date.
        /// </summary>
        public void addFeature(Object feature)
        {
            voronoiVectors.Add(feature);
            voronoiActivations.Add(activacion);
            voronoiChanged = true;
        }

        /// <summary>
        /// Averages each component over all collected features when voronoiChanged is set, e.g.
        /// features (1,2) and (3,6) give Xvoronoi (2,4); the features must be double[] arrays at
        /// least as long as w.
        /// </summary>
        public void calculaCnetroideVoronoi()
        {
            if (voronoiChanged)
            {
                for (int i = 0; i < w.Length; i++)
                {
                    int featRowCount = voronoiVectors.Count;
                    double sum = 0;
                    for (int f = 0; f < featRowCount; f++)
                    {
                        sum = sum + ((double[])voronoiVectors[f])[i];
                    }
                    Xvoronoi[i] = sum / featRowCount;
                }
            }
        }

        /// <summary>
        /// Euclidean distance: x = (0,0) with w = (3,4) gives sqrt(9 + 16) = 5.
        /// </summary>
        public override double getActiva(double[] x)
        {
            double eud = 0;
            for (int i = 0; i < x.Length; i++)
            {
                eud += Math.Pow((x[i] - w[i]), 2);
            }
            eud = System.Math.Sqrt(eud);
            activacion = eud;
            return eud;
        }

        public override double getActiva(double[] x, MineriaDatos.DistanciaMultidimensional.DistanciaMD distancia)
        {
            activacion = distancia.Calcula(w, x);
            return activacion;
        }

        /// <summary>
        /// Euclidean distance between the weight vectors of two neurons, used to compare prototypes
        /// rather than inputs.
        /// </summary>
        public double getDistancia(BatchNeuron n)
        {
            double eud = 0;
            for (int i = 0; i < w.Length; i++)
            {
                eud += Math.Pow((w[i] - n.w[i]), 2);
            }
            eud = System.Math.Sqrt(eud);
            return eud;
        }

        public override void initializeW(bool random)
        {
            if (random)
            {
                double max = 1.0;
                // On runtimes that seed Random from the clock, the pause lets the clock advance so
                // neurons created one after another get different weights.
                System.Threading.Thread.Sleep(7);
                System.Random r = new System.Random();
                // Random weights fall in [0, max), here [0, 1).
                for (int i = 0; i < w.Length; i++)
                    w[i] = r.NextDouble() * max;
            }
            else
            {
                for (int i = 0; i < w.Length; i++)
                    w[i] = 0;
            }
        }
    }
}
