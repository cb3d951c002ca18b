/*
 * Tests for the data-mining library, covering the distance metrics, covariance and Mahalanobis,
 * matrix arithmetic, the three SOM training engines, Ward-style clustering over a grid of
 * reference vectors, and the WinForms SOM and MahalanobisIG forms. Grupos supplies the shared
 * clustered data, and DistanciaMediaAlMasCercano measures how close a trained map comes to it. The
 * distance test writes to static singletons (DistanciaCombinada.Instancia's metric lists and
 * LInfinito.Instancia.ArgDistT), and those settings stay in place after it ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MineriaDatos.AlgoritmosClustering;
using MineriaDatos.AlgoritmosEntrenamiento;
using MineriaDatos.DistanciaMultidimensional;
using MineriaDatos.Matrices;
using Xunit;

namespace Tests
{
	public class MineriaDatosTests
	{
		// Twelve 2-D points in three tight groups around (0,0), (5,5) and (10,10).
		static double[][] Grupos()
		{
			// For index i, x is (i%3)*5 plus 0.5 for odd i, and y is (i%3)*5 plus 0.5 when i is 6
			// or more. For example, i=7 gives (5.5, 5.5), so every point lies within 0.5 per axis
			// of its group's centre.
			var d = new double[12][];
			for (int i = 0; i < 12; i++)
				d[i] = new double[] { (i % 3) * 5 + (i % 2) * 0.5, (i % 3) * 5 + (i / 6) * 0.5 };
			return d;
		}

		static double DistanciaMediaAlMasCercano(double[][] datos, double[,][] vectores)
		{
			// Flattens the 2-D map with Cast, takes each point's smallest Euclidean distance to
			// any unit, and averages those minima; a result under 1.0 means the groups sit close
			// to some unit on average.
			return datos.Average(x => vectores.Cast<double[]>().Min(w => Euclidiana.Instancia.Calcula(x, w)));
		}

		[Fact]
		public void Distancias_CalculanLaDistanciaDeDosVectores()
		{
			double[] x = { 1, 2, 3 }, y = { 2, 0, 3 };
			// DistanciaCombinada reads its metrics from the singleton's lists, set here to one
			// Euclidean metric with weight 1.0 over components 0, 1 and 2 and no discrete
			// distances; the expected combined value is the square root of the Euclidean distance.
			var euclidiana = new DistanciaYComponentes(Euclidiana.Instancia, 1.0);
			euclidiana.ComponentesAsociadas.AddRange(new object[] { 0, 1, 2 });
			DistanciaCombinada.Instancia.MetricasSeleccionadas = new ArrayList { euclidiana };
			DistanciaCombinada.Instancia.DistanciasDiscretasSelecc = new ArrayList();

			// Canberra sums |x-y|/(|x|+|y|) per component: 1/3 + 2/2 + 0/6 = 4/3. Euclidean is
			// sqrt(1+4+0), and Manhattan is 1+2+0.
			Assert.Equal(4.0 / 3, Canberra.Instancia.Calcula(x, y), 12);
			Assert.Equal(Math.Sqrt(5), Euclidiana.Instancia.Calcula(x, y), 12);
			Assert.Equal(3, Manhattan.Instancia.Calcula(x, y), 12);
			Assert.Equal(3, Minkowski.Instancia.Calcula(x, y), 12);
			// Pearson: the means are 2 and 5/3, the covariance sum is 1, and the squared
			// deviations sum to 2 and 42/9, so the distance is (1-r)/2.
			Assert.Equal((1 - 1 / Math.Sqrt(2 * 42.0 / 9)) / 2, Pearson.Instancia.Calcula(x, y), 12);
			// Angular separation: the dot product is 11 and the squared norms are 14 and 13, so
			// the distance is (1-cos)/2.
			Assert.Equal((1 - 11 / Math.Sqrt(14 * 13)) / 2, SeparacionAngular.Instancia.Calcula(x, y), 12);
			// Two components differ, and the largest single difference is 2, which is the value
			// expected from the three max-style metrics.
			Assert.Equal(2, Discreta.Instancia.Calcula(x, y), 12);
			Assert.Equal(2, Infinito.Instancia.Calcula(x, y), 12);
			Assert.Equal(2, LInfinito.Instancia.Calcula(x, y), 12);
			Assert.Equal(Math.Sqrt(Math.Sqrt(5)), DistanciaCombinada.Instancia.Calcula(x, y), 12);

			// A component that is zero in both vectors adds nothing to Canberra.
			double[] a = { 0, 2, 3 }, b = { 0, 0, 3 };
			// Components: 0/0 counts as 0, then 2/2 = 1, then 0/6 = 0; restricting to components 0
			// and 1 keeps the same total of 1.
			Assert.Equal(1, Canberra.Instancia.Calcula(a, b), 12);
			Assert.Equal(1, Canberra.Instancia.Calcula(a, b, new ArrayList { 0, 1 }), 12);
			// Over components 1 and 2 both maxima lie at 2, so LInfinito is the largest difference
			// there; component 0 is left out even where it holds the larger value.
			LInfinito.Instancia.ArgDistT = ArgsDistType.MEAN;
			// ArgDistT is set on the shared singleton, so MEAN stays in effect for later callers.
			Assert.Equal(2, LInfinito.Instancia.Calcula(x, y, new ArrayList { 1, 2 }), 12);
			// Against (0,0,3), components 1 and 2 differ by 1 and 0, so the answer is 1; the
			// difference of 9 in component 0 is ignored.
			Assert.Equal(1, LInfinito.Instancia.Calcula(new double[] { 9, 1, 3 }, b, new ArrayList { 1, 2 }), 12);
		}

		[Fact]
		public void Mahalanobis_ConLaCovarianzaDeTresRenglones()
		{
			// Deviations from (2,3): (-1,-1), (1,3), (0,-2); their outer products sum to
			// [[2,4],[4,14]], and 1/(n-1) = 1/2 gives [[1,2],[2,7]].
			double[][] datos = { new double[] { 1, 2 }, new double[] { 3, 6 }, new double[] { 2, 1 } };
			// The mean (2,3) is passed in rather than computed, so Calcula only forms the
			// deviations from it.
			Matriz s = Covarianza.Instancia.Calcula(datos, new double[] { 2, 3 });

			Assert.Equal(new double[] { 1, 2, 2, 7 }, new[] { s[0, 0], s[0, 1], s[1, 0], s[1, 1] });
			// z = (2,1): 4*1 + 2*2*1*2 + 1*7 = 19.
			Assert.Equal(19, new Mahalanobis(s).Calcula(new double[] { 2, 1 }, new double[] { 0, 0 }), 12);
		}

		[Fact]
		public void Matriz_ElProductoEsMatricialYLosTamanosDistintosFallan()
		{
			var a = new Matriz(new[] { new double[] { 1, 2, 3 }, new double[] { 4, 5, 6 } });
			var b = new Matriz(new[] { new double[] { 7, 8 }, new double[] { 9, 10 }, new double[] { 11, 12 } });
			// A 2x3 times 3x2 product gives 2x2; for example c[0,0] = 1*7 + 2*9 + 3*11 = 58.
			Matriz c = a * b;

			Assert.Equal(new double[] { 58, 64, 139, 154 }, new[] { c[0, 0], c[0, 1], c[1, 0], c[1, 1] });
			// a*a multiplies 2x3 by 2x3, so the inner sizes clash; a+b adds a 2x3 to a 3x2.
			Assert.Throws<ArgumentException>(() => a * a);
			Assert.Throws<ArgumentException>(() => a + b);
			// Covarianza relies on that failure to return null.
			Assert.Null(Covarianza.Instancia.Calcula(new[] { new double[] { 1, 2 } }, new double[] { 1, 2, 3 }));
		}

		[Theory]
		[InlineData(1, 3, 4)]
		[InlineData(2, 3, 4)]
		[InlineData(3, 48, 49)]
		public void MotorSOM_EntrenaYDaVectoresYErroresDeCuantizacion(int tipo, int renglones, int columnas)
		{
			// tipo 1, 2 and 3 select the basic, batch and growing engines; the growing one is
			// expected to end at 48x49 from the 3x4 start.
			ASOM som = tipo == 1 ? new ASOMBasico() : tipo == 2 ? (ASOM) new ASOMBatch() : new ASOMGrowing();
			double[][] datos = Grupos();

			// 3x4 hexagonal map, Euclidean, linear neighbourhood, 8 iterations, zero start.
			som.AsignaParametros(3, 4, 2, 2, 1, 8);
			// Each of the 12 rows gets a null label.
			som.Entrena(2, datos, new string[datos.Length]);

			double[,][] v = som.VectoresReferencia();
			Assert.Equal(new[] { renglones, columnas }, new[] { v.GetLength(0), v.GetLength(1) });
			// Whichever engine is used, every group must end up near some unit.
			Assert.True(DistanciaMediaAlMasCercano(datos, v) < 1.0);
			// The engine keeps one quantization error per iteration, all finite and non-negative,
			// and the last must be below the first.
			Assert.Equal(8, som.ErroresCuantizacion.Length);
			Assert.All(som.ErroresCuantizacion, e => Assert.True(e >= 0 && !double.IsInfinity(e)));
			Assert.True(som.ErroresCuantizacion[7] < som.ErroresCuantizacion[0]);
			Assert.Equal(renglones, som.ErrorCuantizacion().GetLength(0));
		}

		[Fact]
		public void MotorSOMGrowing_DesdeUnaRedDadaGuardaElErrorDeCadaIteracion()
		{
			var som = new ASOMGrowing();
			double[][] datos = Grupos();
			som.AsignaParametros(3, 4, 2, 2, 1, 8);
			// A 6x7 start map that cycles through the 12 points in row-major order, e.g. unit
			// (1,5) takes datos[12 % 12] = datos[0]; the clones keep training from changing the
			// data rows.
			var inicio = new double[6, 7][];
			for (int i = 0; i < 6; i++)
				for (int j = 0; j < 7; j++)
					inicio[i, j] = (double[])datos[(i * 7 + j) % datos.Length].Clone();

			// This overload starts from the given map instead of from parameters alone.
			som.Entrena(inicio, datos, new string[datos.Length]);

			// Eight iterations over four levels: one error per iteration, none left unset.
			Assert.All(som.ErroresCuantizacion, e => Assert.True(e > 0));
		}

		[Theory]
		[InlineData(1, 2)]
		[InlineData(2, 2)]
		[InlineData(1, 3)]
		[InlineData(2, 3)]
		public void Clustering_AgrupaUnaRejillaEnLosClustersPedidos(int tipo, int metrica)
		{
			// A 4x5 grid in four quadrants: rows 0-1 / 2-3 and columns 0-2 / 3-4.
			var rejilla = new double[4, 5][];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 5; j++)
					rejilla[i, j] = new double[] { (i < 2 ? 0 : 10) + i * 0.1, j < 3 ? 0 : 10 };
			var identidad = new Matriz(new[] { new double[] { 1, 0 }, new double[] { 0, 1 } });
			// Metric 3 uses the overload that also takes a 2x2 identity matrix and a further
			// argument of 1.
			var c = metrica == 3 ? new ClusteringAUX(tipo, rejilla, 3, identidad, 1) : new ClusteringAUX(tipo, rejilla, metrica);

			c.Calcula();

			int[,] m = c.ClusteringM(4);
			Assert.Equal(4, c.ClusteringA(4).Distinct().Count());
			// One corner from each quadrant must get a distinct label, and the loop below checks
			// every cell against its quadrant's corner.
			Assert.Equal(4, new[] { m[0, 0], m[0, 3], m[2, 0], m[2, 3] }.Distinct().Count());
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 5; j++)
					Assert.Equal(m[i < 2 ? 0 : 2, j < 3 ? 0 : 3], m[i, j]);
		}

		[Fact]
		public void ClusteringSOMWard_UneParesDiagonales()
		{
			// 2x2: units (0,0) and (1,1) are equal, so with three clusters they are the merged pair.
			var cuadro = new double[2, 2][];
			cuadro[0, 0] = new double[] { 0, 0 };
			cuadro[0, 1] = new double[] { 10, 0 };
			cuadro[1, 0] = new double[] { 0, 10 };
			cuadro[1, 1] = new double[] { 0, 0 };
			var c = new ClusteringAUX(2, cuadro, 2);
			c.Calcula();
			// Going from four units to three clusters allows exactly one merge.
			int[,] m = c.ClusteringM(3);
			Assert.Equal(m[0, 0], m[1, 1]);

			// 2x3: (0,0) and (0,1) merge first; (1,2) touches (0,1) diagonally and then joins them.
			var rejilla = new double[2, 3][];
			rejilla[0, 0] = new double[] { 0, 0 };
			rejilla[0, 1] = new double[] { 0, 0 };
			rejilla[0, 2] = new double[] { 20, 0 };
			rejilla[1, 0] = new double[] { 0, 20 };
			rejilla[1, 1] = new double[] { 20, 20 };
			rejilla[1, 2] = new double[] { 0, 0.1 };
			c = new ClusteringAUX(2, rejilla, 2);
			c.Calcula();
			// Going from six units to four clusters allows two merges, so both joins described
			// above have to happen.
			m = c.ClusteringM(4);
			Assert.Equal(m[0, 0], m[1, 2]);
		}

		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(3)]
		public void ControlSOM_EntrenaConCadaTipoYAvisaAlTerminar(int tipoSOM)
		{
			var forma = new Form();
			var som = new SOM();
			forma.Controls.Add(som);
			forma.Show();
			// Estado starts at -1 and must read 1 once training finishes.
			som.Estado = -1;
			som.TipoSOM = tipoSOM;
			double[][] datos = Grupos();
			som.AgregaComboBox1Item("grupos", datos, new string[datos.Length], new[] { "x", "y" });
			var procesos = new List<string>();
			// Records Proceso on every Changed event, so the sequence of progress messages can be
			// checked.
			som.Changed += (s, e) => procesos.Add(som.Proceso);

			((Button) som.Controls.Find("btnEntrenar", true)[0]).PerformClick();
			forma.Close();

			// Several notifications are expected: every message but the last is non-null, and a
			// final null marks the end.
			Assert.True(procesos.Count > 1);
			Assert.Null(procesos.Last());
			Assert.DoesNotContain(null, procesos.Take(procesos.Count - 1));
			double[,][] v = som.VectoresReferencia();
			Assert.Equal(new[] { som.Renglones(), som.Columnas() }, new[] { v.GetLength(0), v.GetLength(1) });
			Assert.True(DistanciaMediaAlMasCercano(datos, v) < 1.0);
			Assert.Equal(1, som.Estado);
		}

		[Fact]
		public void MahalanobisIG_SeCierraSinSuscriptores()
		{
			// UCtrlClustering opens it without subscribing to Changed, which is raised on close.
			// WinForms hands an exception thrown while closing to Application.ThreadException.
			var forma = new MahalanobisIG(2, Grupos(), new[] { "x", "y" }, new[] { "x", "y" });
			Exception error = null;
			ThreadExceptionEventHandler atrapa = (s, e) => error = e.Exception;
			Application.ThreadException += atrapa;
			forma.Show();

			forma.Close();
			Application.ThreadException -= atrapa;

			Assert.Null(error);
			// Closing without accepting leaves Estado at -1.
			Assert.Equal(-1, forma.Estado);
		}

		[Fact]
		public void MahalanobisIG_CancelarElArchivoLaDejaAbiertaSinMatriz()
		{
			var forma = new MahalanobisIG(2, Grupos(), new[] { "x", "y" }, new[] { "x", "y" });
			forma.Show();
			forma.cbxTipoMatriz.SelectedItem = "Desde archivo";

			// Exactly one dialog is expected, the file chooser, and it is answered Cancel.
			Assert.Single(Anfitrion.ConDialogos(() => ((Button)forma.Controls.Find("btnAceptar", true)[0]).PerformClick(),
				d => d.DialogResult = DialogResult.Cancel));

			Assert.Equal(-1, forma.Estado);
			Assert.True(forma.Visible);
			forma.Close();
		}
	}
}
