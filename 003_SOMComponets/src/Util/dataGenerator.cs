/*
 * Generates synthetic point sets as jagged double arrays with one row per point: uniform boxes,
 * grids, disc- or ball-shaped clusters, sphere shells, tori, a Möbius strip, a sine surface,
 * pyramids and nested shells of small spheres, and two parametric surfaces. Each random method
 * seeds a fresh Random from the Seed property, whose getter increments a counter set from the
 * clock at construction, so successive calls on one instance draw different sequences. Methods
 * that combine several figures append rows to one ArrayList through the list-taking sphere and
 * toroidalPoints3d overloads and copy it into an array at the end. revuelve can return those rows
 * in random order.
 */
using System;

namespace SOMComponets.Util
{
    /// <summary>
    /// Summary description for dataGenerator.
    /// </summary>
    public class dataGenerator
    {
        /// <summary>
        /// Counter behind Seed. It starts as the sum of the clock fields read in the constructor
        /// and rises by one on each read of Seed.
        /// </summary>
        private int seed;
        public int Seed
        {
            // Reading Seed has a side effect: it increments the counter and returns the new value,
            // so two reads on one instance never return the same value. In generaClusters2D, with
            // a start value S, Seed + wi gives seeds S+1, S+3 and S+5 for wi = 0, 1 and 2, because
            // the counter and wi both grow.
            get
            {
                seed++;
                return seed;
            }
        }

        public dataGenerator()
        {
            // The sum is a small int that changes between runs; instances created when the fields
            // give the same sum start from the same seed sequence.
            seed = DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + DateTime.Now.Hour + DateTime.Now.Minute + DateTime.Now.Second + DateTime.Now.Millisecond;
        }

        public double[][] cacahute(int points)
        {
            // The first radius is uniform in [0, 10) and the second sphere is 0.7 times it,
            // centred 7 units along x. With radio1 = 5 the shells (radii 5 and 3.5) overlap; with
            // radio1 = 2 they stand apart.
            Random rand = new Random(Seed);
            double radio1 = 10.0 * (rand.NextDouble());
            CVector position1 = new CVector(0.0f, 0.0f, 0.0f);
            double[][] firstSphere = sphere(points, position1, radio1);

            CVector position2 = new CVector(7.0f, 0.0f, 0.0f);
            double[][] secondSphere = sphere(points, position2, 0.7 * radio1);

            double[][] puntos = new double[2 * points][];
            // Rows 0 to points-1 come from the first sphere and rows points to 2*points-1 from the
            // second; the same row arrays are stored, not copies.
            for (int i = 0; i < 2 * points; i++)
            {
                if (i < points)
                {
                    puntos[i] = firstSphere[i];
                }
                else
                {
                    puntos[i] = secondSphere[i - points];
                }
            }
            return puntos;
        }

        public double[][] generaPuntosCuadro(int points, double scale, int pointsDimension)
        {
            double[][] pts = new double[points][];
            Random rand = new Random(Seed);
            for (int i = 0; i < points; i++)
            {
                // Any pointsDimension other than 3 yields 2D points. Each coordinate is uniform in
                // [-scale/2, scale/2), so scale 10 gives values in [-5, 5).
                if (pointsDimension == 3)
                {
                    pts[i] = new double[] { rand.NextDouble() * scale - scale / 2, rand.NextDouble() * scale - scale / 2, rand.NextDouble() * scale - scale / 2 };
                }
                else
                {
                    pts[i] = new double[] { rand.NextDouble() * scale - scale / 2, rand.NextDouble() * scale - scale / 2 };
                }
            }
            return pts;
        }

        /// <summary>
        /// The array holds one entry per point produced; the loops step by 1 from -size/2 while
        /// below size/2. For even size, such as 4, that gives 4 x 4 = 16 points from -2 to 1. For
        /// other sizes the count per axis is the number of such steps.
        /// </summary>
        public double[][] generateGridPoints(double size)
        {
            // For odd size the half is fractional: size 5 gives fsize 2.5, so x takes -2.5, -1.5,
            // -0.5, 0.5 and 1.5, and n is 5.
            float fsize = (float)size / 2f;
            int i = 0;
            int n = 0;
            // This first pass only counts steps, so the array can be sized before the identical
            // loop below fills it. Both loops must keep the same bounds for i to end exactly at n
            // * n.
            for (float x = -fsize; x < fsize; x++)
            {
                n++;
            }
            double[][] puntos = new double[n * n][];
            // insert initial points
            for (float x = -fsize; x < fsize; x++)
            {
                for (float y = -fsize; y < fsize; y++)
                {
                    double[] nodeAux = { x, y }; // dos dimensiones XY
                    puntos[i] = (nodeAux);
                    i++;
                }
            }
            return puntos;
        }

        /// <summary>
        /// Same stepping as the 2D grid along each of the three axes; the array length is the
        /// number of points produced.
        /// </summary>
        public double[][] generate3DGridPoints(double size)
        {
            // With size 4 this gives 4 steps per axis and 64 points, with z varying fastest in the
            // fill loop.
            float fsize = (float)size / 2f;
            int n = 0;
            for (float x = -fsize; x < fsize; x++)
            {
                n++;
            }
            double[][] puntos = new double[n * n * n][];
            int i = 0;
            // insert initial points
            for (float x = -fsize; x < fsize; x++)
            {
                for (float y = -fsize; y < fsize; y++)
                {
                    for (float z = -fsize; z < fsize; z++)
                    {
                        double[] nodeAux = { x, y, z };
                        puntos[i] = (nodeAux);
                        i++;
                    }

                }
            }
            return puntos;
        }

        //1.0 - Genera clusters en el espacio 2d
        public double[][] generaClusters2D(int points, double rmax, int numClusters, double size)
        {
            int index = 0;
            double[][] puntos = new double[points * numClusters][];
            for (int wi = 0; wi < numClusters; wi++)
            {
                // Each cluster gets its own Random, so its centre, radius and points come from one
                // sequence. The centre is uniform in [-size/2, size/2) on each axis, and the
                // radius is uniform in [0, rmax).
                Random rand = new Random(Seed + wi);

                //Genera las coordenadas de posicion
                double[] position = new double[] { rand.NextDouble() * size - size / 2, rand.NextDouble() * size - size / 2 };

                //Genera el radio maxuimo
                double radio = rand.NextDouble() * rmax;

                // Rejection sampling: a candidate is drawn uniformly in [-radio, radio) per axis
                // and kept only within distance radio of the centre; otherwise i-- repeats the
                // same slot. Each cluster therefore writes exactly points rows, and index ends at
                // points * numClusters.
                for (int i = 0; i < points; i++)
                {
                    double[] pos = new double[] { rand.NextDouble() * (radio * 2) - (radio * 2) / 2, rand.NextDouble() * (radio * 2) - (radio * 2) / 2 };
                    double r = Math.Sqrt(pos[0] * pos[0] + pos[1] * pos[1]);

                    // With radio 1, the candidate (0.6, 0.7) has r ≈ 0.92 and is kept, while (0.8,
                    // 0.7) has r ≈ 1.06 and is redrawn.
                    if (r <= radio)
                    {
                        pos[0] = pos[0] + position[0];
                        pos[1] = pos[1] + position[1];
                        puntos[index] = pos;
                        index++;
                    }
                    else
                    {
                        i--;
                    }
                }
            }
            return puntos;
        }

        //1.0 - Genera clusters en el espacio 3d
        public double[][] generaClusters3d(int points, double rmax, int numClusters, double size)
        {
            int index = 0;
            double[][] puntos = new double[points * numClusters][];
            for (int wi = 0; wi < numClusters; wi++)
            {
                // Here the centre is drawn in [-10, 10) on each axis instead of from size.
                Random rand = new Random(Seed + wi);
                //cogemos las coordenadas
                double[] position = new double[] { rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10 };
                //Creamos el radio aleatorio de las esferas
                double radio = rand.NextDouble() * rmax;
                // Same rejection scheme as the 2D version, but candidates come from a cube and are
                // kept inside the ball of radius radio.
                for (int i = 0; i < points; i++)
                {
                    double[] pos = new double[] { rand.NextDouble() * (radio * 2) - (radio * 2) / 2, rand.NextDouble() * (radio * 2) - (radio * 2) / 2, rand.NextDouble() * (radio * 2) - (radio * 2) / 2 };
                    double r = Math.Sqrt(pos[0] * pos[0] + pos[1] * pos[1] + pos[2] * pos[2]);
                    if (r <= radio)
                    {

                        pos[0] = pos[0] + position[0];
                        pos[1] = pos[1] + position[1];
                        pos[2] = pos[2] + position[2];
                        puntos[index] = pos;
                        index++;

                    }
                    else
                    {
                        i--;
                    }
                }
            }
            return puntos;
        }

        //1.0 - Genera clusters en el espacio Nd
        public double[][] generaClustersNd(int points, double rmax, int numClusters, double size, int dimension)
        {
            int index = 0;
            double[][] puntos = new double[points * numClusters][];
            for (int wi = 0; wi < numClusters; wi++)
            {
                Random rand = new Random(Seed + wi);
                //cogemos las coordenadas
                double[] position = new double[dimension];
                for (int j = 0; j < dimension; j++)
                {
                    // The centre is uniform in [-10, 10) on every one of the dimension axes.
                    position[j] = rand.NextDouble() * 20 - 10;
                }
                //Creamos el radio aleatorio de las esferas
                double radio = rand.NextDouble() * rmax;
                for (int i = 0; i < points; i++)
                {
                    double[] pos = new double[dimension];
                    for (int j = 0; j < dimension; j++)
                    {
                        pos[j] = rand.NextDouble() * (radio * 2) - (radio * 2) / 2;
                    }
                    double r = 0;
                    // Only the first three coordinates, or fewer when dimension is below 3, enter
                    // the distance test. For dimension 5, points fill a ball in axes 0–2 while
                    // axes 3 and 4 stay uniform in [-radio, radio).
                    for (int j = 0; j < Math.Min(dimension, 3); j++)
                    {
                        r += pos[j] * pos[j];
                    }
                    r = Math.Sqrt(r);
                    if (r <= radio)
                    {
                        for (int j = 0; j < dimension; j++)
                        {
                            pos[j] = pos[j] + position[j];
                        }
                        puntos[index] = pos;
                        index++;

                    }
                    else
                    {
                        i--;
                    }
                }
            }
            return puntos;
        }

        //1.0 - Genera puntos sobre clusters en el espacio 3d
        public double[][] generaClusters3dSuperficieEsferas(int points, double rmax, int numClusters, double size)
        {
            // Each sphere call appends exactly points rows, so after numClusters calls the list
            // holds as many rows as the array below.
            System.Collections.ArrayList puntosTotales = new System.Collections.ArrayList();
            double[][] puntos = new double[points * numClusters][];

            for (int wi = 0; wi < numClusters; wi++)
            {
                Random rand = new Random(Seed + wi);


                //cogemos las coordenadas
                double[] position = new double[] { rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10 };



                //Creamos el radio aleatorio de las esferas
                double radio = rand.NextDouble() * rmax;

                // The private sphere overload appends points lying at distance radio from
                // position, one shell per cluster.
                puntosTotales = sphere(puntosTotales, points, new CVector(position), radio);

            }
            // ArrayList.CopyTo throws if the list has more items than the array holds; here the
            // two counts are equal.
            puntosTotales.CopyTo(puntos);
            return puntos;
        }

        public double[][] generatePointsCircle(int points, double radio, double[] origen)
        {
            Random rand = new Random(Seed);
            double[][] auxPoints = new double[points][];
            // The index w advances only when a candidate lands inside the disc, so every slot of
            // auxPoints is filled. origen needs at least two entries.
            for (int w = 0; w < points; w++)
            {
                double[] pos = new double[] { rand.NextDouble() * (radio * 2) - (radio * 2) / 2, rand.NextDouble() * (radio * 2) - (radio * 2) / 2 };
                double r = Math.Sqrt(pos[0] * pos[0] + pos[1] * pos[1]);
                if (r <= radio)
                {
                    pos[0] = pos[0] + origen[0];
                    pos[1] = pos[1] + origen[1];
                    auxPoints[w] = pos;
                }
                else
                {
                    w--;
                }
            }
            return auxPoints;
        }

        public double[][] generatePointsCircle3d(int points, double radio, double[] origen)
        {
            Random rand = new Random(Seed);
            double[][] auxPoints = new double[points][];

            // Same rejection loop in three axes: points are kept inside the ball of radius radio
            // around origen, which needs three entries.
            for (int w = 0; w < points; w++)
            {
                double[] pos = new double[] { rand.NextDouble() * (radio * 2) - (radio * 2) / 2, rand.NextDouble() * (radio * 2) - (radio * 2) / 2, rand.NextDouble() * (radio * 2) - (radio * 2) / 2 };
                double r = Math.Sqrt(pos[0] * pos[0] + pos[1] * pos[1] + pos[2] * pos[2]);
                if (r <= radio)
                {
                    pos[0] = pos[0] + origen[0];
                    pos[1] = pos[1] + origen[1];
                    pos[2] = pos[2] + origen[2];
                    auxPoints[w] = pos;
                }
                else
                {
                    w--;
                }
            }

            return auxPoints;
        }

        /// 1.0 - Genera un toro dados los radios de vuelta al plano y el tamaño del diametro
        public double[][] toroidalPoints3d(double a, double b, int points)
        {
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];

            for (int w = 0; w < points; w++)
            {
                double[] diferencia = new double[] { rand.NextDouble() * 2 * Math.PI, rand.NextDouble() * 2 * Math.PI };
                double alpha = diferencia[0];
                double beta = diferencia[1];
                // alpha runs around the ring of radius a and beta around the tube of radius b.
                // With a = 3 and b = 1, alpha = 0 and beta = 0 give (4, 0, 0) on the outer
                // equator, and beta = π gives (2, 0, 0).
                double x = (a + b * Math.Cos(beta)) * Math.Cos(alpha);
                double y = (a + b * Math.Cos(beta)) * Math.Sin(alpha);
                double z = b * Math.Sin(beta);
                double[] pos = new double[] { x, y, z };
                puntos[w] = pos;
            }
            return puntos;
        }

        /// 1.0 - Genera un Cluster de Toro3d en posiciones aleatorias en el espacio
        /// <param name="a">Media Dimension</param>
        /// <param name="b">Minimo Dimension</param>
        /// <param name="points">numero de puntos</param>
        /// <param name="numClusters">Numero de Clusters</param>
        /// <param name="size">tamaño del area</param>
        public double[][] generaClusterToroidalPoints3d(double a, double b, int points, int numClusters, double size)
        {
            System.Collections.ArrayList puntos = new System.Collections.ArrayList();
            double[][] puntosTotales = new double[points * numClusters][];
            for (int wi = 0; wi < numClusters; wi++)
            {
                // All clusters share a and b; only the centre differs, drawn in [-10, 10) on each
                // axis.
                Random rand = new Random(Seed + wi);

                //cogemos las coordenadas
                double[] position = new double[] { rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10 };

                // The overload reads Seed again for its own Random, so each torus takes its angles
                // from a new seed.
                puntos = this.toroidalPoints3d(puntos, new CVector(position), a, b, points);
            }
            puntos.CopyTo(puntosTotales);
            return puntosTotales;
        }

        public double[][] generaClusterTorusSphereFixed3d(int ClustersTourus, int ClustersSpheres, int pointsPerFigure, double a, double b, double maxRadio, double size)
        {
            System.Collections.ArrayList puntos = new System.Collections.ArrayList();
            // Sized for the rows the two loops append in order: all tori first, then all spheres,
            // pointsPerFigure rows each.
            double[][] puntosTotales = new double[pointsPerFigure * ClustersTourus + pointsPerFigure * ClustersSpheres][];

            for (int wi = 0; wi < ClustersTourus; wi++)
            {
                Random rand = new Random(Seed + wi);

                //cogemos las coordenadas
                double[] position = new double[] { rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10 };

                puntos = this.toroidalPoints3d(puntos, new CVector(position), a, b, pointsPerFigure);
            }

            for (int wi = 0; wi < ClustersSpheres; wi++)
            {
                Random rand = new Random(Seed + wi);

                //cogemos las coordenadas
                double[] position = new double[] { rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10, rand.NextDouble() * 20 - 10 };

                //Creamos el radio
                double radio = rand.NextDouble() * maxRadio;

                puntos = this.sphere(puntos, pointsPerFigure, new CVector(position), radio);
            }
            puntos.CopyTo(puntosTotales);
            return puntosTotales;
        }




        /// <summary>
        /// Genera un toro de puntos en un ArrayList
        /// </summary>
        /// <param name="poin">ArrayList</param>
        /// <param name="position">CVector de posicion</param>
        /// <param name="a">Magor Radio</param>
        /// <param name="b">Minor Radio</param>
        /// <param name="points">Numero de puntos</param>
        public System.Collections.ArrayList toroidalPoints3d(System.Collections.ArrayList poin, CVector position, double a, double b, int points)
        {
            // Appends to and returns the list it was given, with each torus point shifted by
            // position. The caller's list grows by points rows.
            Random rand = new Random(Seed);
            for (int w = 0; w < points; w++)
            {
                double[] diferencia = new double[] { rand.NextDouble() * 2 * Math.PI, rand.NextDouble() * 2 * Math.PI };
                double alpha = diferencia[0];
                double beta = diferencia[1];
                double x = (a + b * Math.Cos(beta)) * Math.Cos(alpha);
                double y = (a + b * Math.Cos(beta)) * Math.Sin(alpha);
                double z = b * Math.Sin(beta);
                x = x + position.x;
                y = y + position.y;
                z = z + position.z;
                double[] pos = new double[] { x, y, z };
                poin.Add(pos);
            }
            return poin;
        }

        public double[][] toroidalPoints3d2(double a, double b, int points)
        {
            // points is doubled because each pass writes two rows, at w and w+1, through the w++
            // inside the loop. The array alternates between the two tori and holds 2 * points
            // rows.
            points = points * 2;
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];

            for (int w = 0; w < points; w++)
            {
                double[] diferenciaA = new double[] { rand.NextDouble() * 2 * Math.PI, rand.NextDouble() * 2 * Math.PI };
                double[] diferenciaB = new double[] { rand.NextDouble() * 2 * Math.PI, rand.NextDouble() * 2 * Math.PI };
                double alphaA = diferenciaA[0];
                double betaA = diferenciaA[1];
                double alphaB = diferenciaB[0];
                double betaB = diferenciaB[1];
                double x = (a + b * Math.Cos(betaA)) * Math.Cos(alphaA);
                double y = (a + b * Math.Cos(betaA)) * Math.Sin(alphaA);
                double z = b * Math.Sin(betaA);
                // The second torus has its ring in the x–z plane, centred at (-a, 0, 0). Its ring
                // passes through the origin, the centre of the first ring, and the first ring
                // passes through its centre. For b well below a the two interlock like chain
                // links.
                double u = ((a + b * Math.Cos(betaB)) * Math.Cos(alphaB)) - a;
                double v = b * Math.Sin(betaB);
                double t = ((a + b * Math.Cos(betaB)) * Math.Sin(alphaB));
                double[] pos = new double[] { x, y, z };
                double[] pos2 = new double[] { u, v, t };
                puntos[w] = pos;
                w++;
                puntos[w] = pos2;
            }
            return puntos;
        }

        public double[][] toroidalPoints2d(double a, double b, int points)
        {
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];

            for (int w = 0; w < points; w++)
            {


                double[] diferencia = new double[] { rand.NextDouble() * 2 * Math.PI, rand.NextDouble() * 2 * Math.PI };
                double alpha = diferencia[0];
                double beta = diferencia[1];
                // Dropping z flattens the torus. For b ≤ a, each point's distance from the origin
                // is between a - b and a + b; a = 3 and b = 1 give radii from 2 to 4.
                double x = (a + b * Math.Cos(beta)) * Math.Cos(alpha);
                double y = (a + b * Math.Cos(beta)) * Math.Sin(alpha);
                double[] pos = new double[] { x, y };
                puntos[w] = pos;
            }

            return puntos;
        }

        /// <summary>
        /// Appends to the given list without any position offset, so repeated calls stack rings
        /// centred on the origin.
        /// </summary>
        public System.Collections.ArrayList toroidalPoints2d(System.Collections.ArrayList poin, double a, double b, int points)
        {
            Random rand = new Random(Seed);
            for (int w = 0; w < points; w++)
            {
                double[] diferencia = new double[] { rand.NextDouble() * 2 * Math.PI, rand.NextDouble() * 2 * Math.PI };
                double alpha = diferencia[0];
                double beta = diferencia[1];
                double x = (a + b * Math.Cos(beta)) * Math.Cos(alpha);
                double y = (a + b * Math.Cos(beta)) * Math.Sin(alpha);
                double[] pos = new double[] { x, y };
                poin.Add(pos);
            }
            return poin;
        }

        public double[][] moebius(double a, double b, int points)
        {
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];

            for (int w = 0; w < points; w++)
            {
                // u is uniform in [-a, a) and gives the offset across the strip; v is uniform in
                // [0, 2π) around it; b is the radius of the centre line. The v/2 terms flip the
                // strip over one loop: at v = 0 the offset runs along +x, and at v = 2π it runs
                // the opposite way.
                double[] diferencia = new double[] { rand.NextDouble() * a * 2 - a, rand.NextDouble() * 2 * (Math.PI) };
                double u = diferencia[0];
                double v = diferencia[1];
                double x = (b + u * Math.Cos(v / 2)) * Math.Cos(v);
                double y = (b + u * Math.Cos(v / 2)) * Math.Sin(v);
                double z = u * Math.Sin(v / 2);
                double[] pos = new double[] { x, y, z };
                puntos[w] = pos;
            }

            return puntos;
        }

        public double[][] Sin3d(int points)
        {
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];
            for (int w = 0; w < points; w++)
            {
                // x and y are uniform in [-3π, 3π), three full periods each, and z = sin x + sin y
                // stays within [-2, 2].
                double[] pos = new double[] { rand.NextDouble() * 6 * (Math.PI) - 6 * (Math.PI) / 2, rand.NextDouble() * 6 * (Math.PI) - 6 * (Math.PI) / 2, 0 };
                pos[2] = Math.Sin(pos[0]) + Math.Sin(pos[1]);
                puntos[w] = pos;
            }
            return puntos;
        }

        //1.1 - Genera una esfera en el 0.0
        public double[][] sphere(double radio, int points)
        {
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];

            for (int i = 0; i < points; i++)
            {
                // Both angles are uniform in [-π, π). Because cos²·sin² + sin²·sin² + cos² sums to
                // one, every point lies exactly on the shell of radius radio, not inside it.
                double azimut = rand.NextDouble() * 2 * Math.PI - Math.PI;
                double e = rand.NextDouble() * 2 * Math.PI - Math.PI;

                double x = radio * Math.Cos(azimut) * Math.Sin(e);
                double y = radio * Math.Sin(azimut) * Math.Sin(e);
                double z = radio * Math.Cos(e);

                double[] node = { x, y, z };
                puntos[i] = node;
            }
            return puntos;
        }

        //1.1 - Genera una esfera rellena de puntos en una posición
        public double[][] sphere(int points, CVector position, double radio)
        {
            Random rand = new Random(Seed);

            double[][] puntos = new double[points][];

            for (int i = 0; i < points; i++)
            {
                double azimut = rand.NextDouble() * 2 * Math.PI - Math.PI;
                double e = rand.NextDouble() * 2 * Math.PI - Math.PI;

                double x = radio * Math.Cos(azimut) * Math.Sin(e);
                double y = radio * Math.Sin(azimut) * Math.Sin(e);
                double z = radio * Math.Cos(e);

                // The shell from the same formulas is shifted by position, so each node is at
                // distance radio from it. For example, radio 2 at (7, 0, 0) gives x in [5, 9].
                x = x + position.x;
                y = y + position.y;
                z = z + position.z;

                double[] node = { x, y, z };
                puntos[i] = node;
            }
            return puntos;
        }

        //1.0 - Genera una esfera en un ArrayList
        private System.Collections.ArrayList sphere(System.Collections.ArrayList puntos, int points, CVector position, double radio)
        {
            Random rand = new Random(Seed);

            for (int i = 0; i < points; i++)
            {
                double azimut = rand.NextDouble() * 2 * Math.PI - Math.PI;
                double e = rand.NextDouble() * 2 * Math.PI - Math.PI;

                double x = radio * Math.Cos(azimut) * Math.Sin(e);
                double y = radio * Math.Sin(azimut) * Math.Sin(e);
                double z = radio * Math.Cos(e);

                x = x + position.x;
                y = y + position.y;
                z = z + position.z;

                double[] node = { x, y, z };

                // Adds to the caller's list and returns it, so callers can chain several shells
                // into one list.
                puntos.Add(node);
            }
            return puntos;
        }

        #region Funciones de Creación de Esculturas

        public double[][] createPiramide(int pointsBySphere, int height, int length, int wide, bool revolver)
        {
            // ArrayList(int) takes an initial capacity, so reading Seed here sets the capacity and
            // also advances the counter.
            System.Collections.ArrayList puntos = new System.Collections.ArrayList(Seed);
            // Layer i, the y coordinate, shrinks by one on each side in both x and z. With length
            // 1, wide 1 and height 2, layer 0 has 3 × 3 = 9 small spheres and layer 1 has one at
            // (0, 1, 0), 10 in all. Layers where i exceeds length or wide add nothing.
            for (int i = 0; i < height; i++)
            {
                for (int l = -length + i; l <= length - i; l++)
                {
                    for (int w = -wide + i; w <= wide - i; w++)
                    {
                        // Each grid node becomes a tiny shell of radius 0.2 holding pointsBySphere
                        // points.
                        puntos = sphere(puntos, pointsBySphere, new CVector(l, i, w), 0.2f);
                    }
                }
            }
            if (revolver)
            {
                return revuelve(puntos);
            }
            else
            {
                double[][] points = new double[puntos.Count][];
                puntos.CopyTo(points);
                return points;
            }
        }

        /// <summary>
        /// Builds a random permutation by repeatedly removing an item at a random index, which
        /// leaves the passed list empty. Each RemoveAt shifts the later items, so the cost grows
        /// with the square of the count.
        /// </summary>
        private double[][] revuelve(System.Collections.ArrayList p)
        {
            double[][] puntos = new double[p.Count][];
            Random rand = new Random(Seed);
            int j = 0;
            while (p.Count > 0)
            {
                int i = rand.Next(p.Count);
                puntos[j] = (double[])p[i];
                p.RemoveAt(i);
                j++;
            }
            return puntos;
        }

        /// <summary>
        /// Only row references go into the temporary list, so the result shares its rows with X,
        /// and X keeps its order.
        /// </summary>
        public double[][] revuelve(double[][] X)
        {
            System.Collections.ArrayList p = new System.Collections.ArrayList();

            for (int k = 0; k < X.Length; k++)
            {
                p.Add(X[k]);
            }

            return revuelve(p);
        }

        public double[][] createCebolla(int points, bool revolver, int capas, int factorRadio)
        {
            System.Collections.ArrayList puntos = new System.Collections.ArrayList(Seed);
            //Creamos las capas
            for (int i = 1; i <= capas; i++)
            {
                // Shell i has radius i * factorRadio. With capas 3 and factorRadio 2, the shells
                // have radii 2, 4 and 6, giving 3 * points rows.
                puntos = sphere(puntos, points, new CVector(), i * factorRadio);
            }

            if (revolver)
            {
                return revuelve(puntos);
            }
            else
            {
                double[][] pointer = new double[puntos.Count][];
                puntos.CopyTo(pointer);
                return pointer;
            }
        }

        public double[][] createCebolla(int points, bool revolver, int capas, int r1, int r2)
        {
            System.Collections.ArrayList puntos = new System.Collections.ArrayList();

            // Exactly two shells are built, of radii r1 and 2 * r2, both at new CVector(). For
            // example, r1 = 1 and r2 = 2 give radii 1 and 4.
            puntos = sphere(puntos, points, new CVector(), r1);
            puntos = sphere(puntos, points, new CVector(), 2 * r2);

            if (revolver)
            {
                return revuelve(puntos);
            }
            else
            {
                double[][] pointer = new double[puntos.Count][];
                puntos.CopyTo(pointer);
                return pointer;
            }
        }

        #endregion
        #region figuras misticas



        public double[][] umbilic3d(int points)
        {
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];
            for (int i = 0; i < points; i++)
            {
                double u = rand.NextDouble() * 2 * Math.PI - Math.PI;
                double v = rand.NextDouble() * 2 * Math.PI - Math.PI;
                // The distance from the axis is 7 plus two cosine terms bounded together by 3, so
                // it stays between 4 and 10; zz likewise stays within [-3, 3].
                double yy = Math.Sin(u) * (7 + Math.Cos(u / 3 - 2 * v) + 2 * Math.Cos(u / 3 + v));
                double xx = Math.Cos(u) * (7 + Math.Cos(u / 3 - 2 * v) + 2 * Math.Cos(u / 3 + v));
                double zz = Math.Sin(u / 3 - 2 * v) + 2 * Math.Sin(u / 3 + v);
                // The components are stored as (zz, xx, yy), so the ring lies in the plane of the
                // second and third components.
                double[] node = { zz, xx, yy };
                puntos[i] = node;
            }
            return puntos;
        }

        public double[][] botleKlain(int points)
        {
            Random rand = new Random(Seed);
            double[][] puntos = new double[points][];
            for (int i = 0; i < points; i++)
            {
                double[] uv = new double[] { rand.NextDouble() * 2 * (Math.PI), rand.NextDouble() * 2 * (Math.PI) };
                double u = uv[0];
                double v = uv[1];
                // r runs from 2 (cos u = 1) to 6 (cos u = -1). The branches below switch the tube
                // term at u = π; at exactly π, x takes the second branch while y takes the full
                // formula.
                double r = 4 * (1 - Math.Cos(u) / 2);
                double x;
                if (u < Math.PI)
                {
                    x = 6 * Math.Cos(u) * (1 + Math.Sin(u)) + r * Math.Cos(u) * Math.Cos(v);
                }
                else
                {
                    x = 6 * Math.Cos(u) * (1 + Math.Sin(u)) + r * Math.Cos(v + Math.PI);
                }
                double y;
                if (u > Math.PI)
                {

                    y = 16 * Math.Sin(u);
                }
                else
                {
                    y = 16 * Math.Sin(u) + r * Math.Sin(u) * Math.Cos(v);
                }
                double z = r * Math.Sin(v);
                // Dividing by 4 shrinks the figure, so the 16 sin u term alone spans [-4, 4] in y.
                x = x / 4;
                y = y / 4;
                z = z / 4;
                double[] node = { x, y, z };
                puntos[i] = node;
            }
            return puntos;
        }
        #endregion

    }
}
