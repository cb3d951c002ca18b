/*
 * Static distance and dissimilarity measures between two vectors. Each measure returns -1.0 when
 * the lengths differ, so callers can tell a mismatch from a real result, which is never negative.
 * Pearson and angular separation turn a similarity s into a value between 0 and 1 by computing (1
 * - s)/2.
 */
using System;

namespace SOMComponets.NET.somMary
{
    public class Distancia
    {
        public Distancia()
        {
        }

        /// <summary>
        /// Example: (0,0) and (3,4) give sqrt(9+16)=5.
        /// </summary>
        public static double Euclideana(double[] X, double[] Y)
        {
            double sumatoria;
            int tamaño = X.Length;
            sumatoria = 0;
            if (tamaño == Y.Length)
            {
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoria = sumatoria + Math.Pow((X[i] - Y[i]), 2);
                }
            }
            else return (-1.0);
            return Math.Sqrt(sumatoria);
        }

        /// <summary>
        /// Each component adds between 0 and 1, so the result lies between 0 and the vector length.
        /// </summary>
        public static double Canberra(double[] X, double[] Y)
        {
            double sumatoria;
            int tamaño = X.Length;
            sumatoria = 0;
            if (tamaño == Y.Length)
            {
                for (int i = 0; i < tamaño; i++)
                {
                    // When both components are zero this term would be 0/0, so it is counted as
                    // zero.
                    double denominador = Math.Abs(X[i]) + Math.Abs(Y[i]);
                    if (denominador != 0)
                        sumatoria = sumatoria + (Math.Abs(X[i] - Y[i])) / denominador;
                }
            }
            else return -1.0;
            return sumatoria;
        }

        /// <summary>
        /// Sums the absolute differences; (0,0) and (3,4) give 7.
        /// </summary>
        public static double Manhattan(double[] X, double[] Y)
        {
            double sumatoria;
            int tamaño = X.Length;
            sumatoria = 0;
            if (tamaño == Y.Length)
            {
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoria = sumatoria + (Math.Abs(X[i] - Y[i]));
                }
            }
            else return (-1.0);
            return sumatoria;
        }
        /// <summary>
        /// r=1 gives the same result as Manhattan and r=2 the same as Euclideana. For (0,0) and
        /// (3,4), r=3 gives (27+64)^(1/3), about 4.50.
        /// </summary>
        public static double Minkowski(double[] X, double[] Y, int r)
        {
            double sumatoria;
            int tamaño = X.Length;
            sumatoria = 0;
            if (tamaño == Y.Length)
            {
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoria = sumatoria + Math.Pow(Math.Abs(X[i] - Y[i]), r);
                }
            }
            else return -1.0;
            return Math.Pow(sumatoria, 1.0 / r);
        }
        /// <summary>
        /// Both means are computed before the length check. A correlation of 1 maps to 0 and a
        /// correlation of -1 maps to 1. A constant vector makes the denominator zero, so the result
        /// is NaN.
        /// </summary>
        public static double Pearson(double[] X, double[] Y)
        {
            double sumatoriaSaP, sumatoriaX2, sumatoriaY2, promX, promY;
            int tamaño = X.Length;
            sumatoriaX2 = sumatoriaY2 = sumatoriaSaP = 0;
            promX = promedio(X);
            promY = promedio(Y);
            if (tamaño == Y.Length)
            {
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoriaSaP = sumatoriaSaP + (X[i] - promX) * (Y[i] - promY);
                }
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoriaX2 = sumatoriaX2 + Math.Pow(X[i] - promX, 2);
                }
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoriaY2 = sumatoriaY2 + Math.Pow(Y[i] - promY, 2);
                }
            }
            else return -1.0;

            return (1 - sumatoriaSaP / Math.Sqrt(sumatoriaX2 * sumatoriaY2)) / 2;
        }
        /// <summary>
        /// Uses the cosine of the angle between the vectors. Parallel vectors give 0, orthogonal
        /// vectors 0.5 and opposite vectors 1. A vector of all zeros makes the denominator zero.
        /// </summary>
        public static double SeparacionAngular(double[] X, double[] Y)
        {
            double sumatoriaXY, sumatoriaX2, sumatoriaY2;
            int tamaño = X.Length;
            sumatoriaXY = sumatoriaX2 = sumatoriaY2 = 0;
            if (tamaño == Y.Length)
            {
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoriaXY = sumatoriaXY + X[i] * Y[i];
                }
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoriaX2 = sumatoriaX2 + Math.Pow(X[i], 2);
                }
                for (int i = 0; i < tamaño; i++)
                {
                    sumatoriaY2 = sumatoriaY2 + Math.Pow(Y[i], 2);
                }
            }
            else return -1.0;

            return (1 - sumatoriaXY / Math.Sqrt(sumatoriaX2 * sumatoriaY2)) / 2;
        }
        /// <summary>
        /// An empty array gives 0/0, so the mean is NaN.
        /// </summary>
        private static double promedio(double[] X)
        {
            double sumatoria;
            int tamañ = X.Length;
            sumatoria = 0;
            for (int i = 0; i < tamañ; i++)
            {
                sumatoria += X[i];
            }
            return sumatoria / tamañ;
        }
    }
}
