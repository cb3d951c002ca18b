/*
 * Checks the clustering forms (k-means, fuzzy k-means and agglomerative), the combined-metric
 * dialog and dataGenerator by pressing their buttons and setting their controls through the
 * Anfitrion helpers, which take member names as strings. Each clustering test builds a window
 * around the same two well-separated groups, shows it and pumps messages before pressing Run, Init
 * and Run again, then checks the groups, centres and drawn colours. The combined-metric tests
 * answer each dialog in the callback passed to ConDialogos, often queueing a button press with
 * BeginInvoke so that it runs inside that dialog's own message loop. The last test checks every
 * generator's row count and dimension, then revuelve and crtlSOMG.setPoints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Clustering;
using Ejemplo;
using MineriaDatos.DistanciaMultidimensional;
using SOMComponets.Controls;
using SOMComponets.Forms;
using SOMComponets.garderel;
using SOMComponets.NET;
using SOMComponets.Util;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Lo que un llamador usa sin crtlSOMG: las formas de 004, la métrica combinada y dataGenerator.
    /// </summary>
    public class ClusteringTests
    {
        // Dos grupos de 20 puntos 3-D: uno en [-4,-3]x[-4,-3]x[0,1] y otro en [4,5]x[4,5]x[0,1].
        static double[][] DosGrupos()
        {
            // The fixed seed gives the same 40 points on every call, so each test sees identical
            // data.
            Random r = new Random(1);
            return Enumerable.Range(0, 40).Select(i =>
            {
                // Points 0 to 19 get offset -4 and points 20 to 39 get offset 4. Adding NextDouble
                // in [0,1) puts x and y in [-4,-3) or [4,5), so the two groups are at least 7
                // apart on both axes.
                double c = i < 20 ? -4 : 4;
                // The third component is NextDouble alone for both groups, so only x and y
                // separate them.
                return new[] { c + r.NextDouble(), c + r.NextDouble(), r.NextDouble() };
            }).ToArray();
        }

        /// <summary>
        /// Scans column by column and stops at the first pixel the predicate accepts. It returns
        /// false when no pixel matches, including a bitmap of zero width.
        /// </summary>
        static bool Hay(Bitmap b, Func<Color, bool> color)
        {
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (color(b.GetPixel(x, y)))
                        return true;
            // Reached only when no pixel matched.
            return false;
        }

        // Colores de los clusters con K=2: el 0 es (1,0,.5), rosa; el 1 es (.5,.5,.5), gris.
        static bool Rosa(Color c) { return c.R > 100 && c.G < c.R / 4 && c.B > c.G; }
        /// <summary>
        /// Example: the pink cluster colour (1,0,.5) scaled to bytes is about (255,0,127). It
        /// passes Rosa (255 &gt; 100, 0 &lt; 63, 127 &gt; 0) and fails Gris, since |R-G| is 255. A
        /// mid grey (128,128,128) passes Gris, and the R &gt; 40 bound keeps black out.
        /// </summary>
        static bool Gris(Color c) { return c.R > 40 && Math.Abs(c.R - c.G) < 8 && Math.Abs(c.G - c.B) < 8; }

        /// <summary>Inicia y corre la forma de 004 (K=2) y comprueba los grupos y lo dibujado.</summary>
        static void AgrupaYDibuja(Form f, Func<object, double[][]> puntosDe, Func<object, double[]> centroDe)
        {
            // The form must be shown and its messages pumped before its controls are pressed or
            // read.
            f.Show();
            Application.DoEvents();
            // Read as object so the same helper serves both forms: only its Cursor and named
            // fields are used.
            object ctrl = Anfitrion.Campo<object>(f, "ctrlKMeans1");
            GARDERELUserControl vista = Anfitrion.Campo<GARDERELUserControl>(ctrl, "garderelUserControl");
            // Run before Init has nothing to run yet.
            Anfitrion.Pulsa(ctrl, "btnRun");
            // After a Run with nothing initialised, the cursor must be back at Default.
            Assert.Equal(Cursors.Default, ((Control)ctrl).Cursor);
            // Init must come before Run; the Run above showed that Run alone produces nothing to
            // check.
            Anfitrion.Pulsa(ctrl, "btnInit");
            Anfitrion.Pulsa(ctrl, "btnRun");

            CollectionBase clusters = Anfitrion.Campo<CollectionBase>(ctrl, "clusters");
            // Two clusters, matching K=2 in both forms.
            Assert.Equal(2, clusters.Count);
            foreach (object c in clusters)
            {
                // puntosDe and centroDe adapt each form's cluster type to plain arrays, so one
                // body checks both algorithms.
                double[][] puntos = puntosDe(c);
                Assert.Equal(20, puntos.Length);
                // Distinct over the sign test yields a single value only when every point of the
                // cluster lies on the same side of x=0. Together with the count of 20, each
                // cluster is exactly one generated group.
                Assert.Single(puntos.Select(p => p[0] < 0).Distinct());
                // El centro es la media de su grupo (cerca de -3.5 o 4.5 en x e y).
                double[] centro = centroDe(c);
                // Tolerance 0.05 on the centre's x and y against the arithmetic mean of the
                // cluster's own points.
                Assert.Equal(puntos.Average(p => p[0]), centro[0], 0.05);
                Assert.Equal(puntos.Average(p => p[1]), centro[1], 0.05);
            }
            // Both cluster colours must appear in the drawing, so each cluster was painted.
            Bitmap imagen = vista.getImage();
            Assert.True(Hay(imagen, Rosa));
            Assert.True(Hay(imagen, Gris));
        }

        [Fact]
        public void KMeans_InitYRunAgrupanLosPuntosYLosDibujan()
        {
            // In k-means, data() gives a cluster's points and _vector its centre.
            using (frmKMeans f = new frmKMeans(DosGrupos()))
                AgrupaYDibuja(f, c => ((Cluster)c).data(), c => ((Cluster)c)._vector);
        }

        [Fact]
        public void FKMeans_InitYRunAgrupanLosPuntosYLosDibujan()
        {
            // In fuzzy k-means, the cluster is enumerated as double[] rows for its points, and
            // clusterCenter is its centre.
            using (frmFKMeans f = new frmFKMeans(DosGrupos()))
                AgrupaYDibuja(f, c => ((FCluster)c).Cast<double[]>().ToArray(), c => ((FCluster)c).clusterCenter);
        }

        [Fact]
        public void ClusJerAglo_InitYRunAgrupanLosPuntos()
        {
            using (Form f = new Form())
            {
                // The agglomerative control is hosted in a plain 800x600 form. Its data is set
                // through X before the form is shown.
                ctrlClusJerAglo ctrl = new ctrlClusJerAglo();
                ctrl.Dock = DockStyle.Fill;
                f.Size = new Size(800, 600);
                f.Controls.Add(ctrl);
                ctrl.X = DosGrupos();
                f.Show();
                Application.DoEvents();
                GARDERELUserControl vista = Anfitrion.Campo<GARDERELUserControl>(ctrl, "garderelUserControl");

                Anfitrion.Pulsa(ctrl, "btnRun");
                Assert.Equal(Cursors.Default, ctrl.Cursor);
                // Init starts from one singleton cluster per point, 40 in all.
                Anfitrion.Pulsa(ctrl, "btnInit");
                // Un cluster por punto, cada uno dibujado.
                Assert.Equal(40, Anfitrion.Campo<CollectionBase>(ctrl, "clusters").Count);
                Assert.True(Anfitrion.Colores(vista.getImage()) > 1);

                // Run merges clusters. The next checks prove merging happened and no point was
                // lost or doubled.
                Anfitrion.Pulsa(ctrl, "btnRun");
                List<Cluster> clusters = Anfitrion.Campo<CollectionBase>(ctrl, "clusters").Cast<Cluster>().ToList();
                // Distinct on double[] compares references, so this counts separate point arrays.
                // More than one in a cluster means at least one merge.
                Assert.Contains(clusters, c => c.data().Distinct().Count() > 1);
                // All 40 original arrays still appear across the clusters.
                Assert.Equal(40, clusters.SelectMany(c => c.data()).Distinct().Count());
                // Each pass assigns every point once.
                Assert.Equal(40, clusters.Sum(c => c.Count));
                Assert.True(Anfitrion.Colores(vista.getImage()) > 1);
            }
        }

        /// <summary>
        /// Picks a metric by its index in listBoxMetricas, types its weight and adds it. It then
        /// selects and adds each named component with one press per name. With no names, only the
        /// metric step runs, as in the empty-weight check below.
        /// </summary>
        static void AgregaMetrica(Form f, int metrica, string peso, params string[] componentes)
        {
            Anfitrion.Campo<ListBox>(f, "listBoxMetricas").SelectedIndex = metrica;
            Anfitrion.Campo<TextBox>(f, "txtPesoMetrica").Text = peso;
            Anfitrion.Pulsa(f, "btnAgregarMetricas");
            foreach (string c in componentes)
            {
                Anfitrion.Campo<ListBox>(f, "listBoxComponentes").SelectedItem = c;
                Anfitrion.Pulsa(f, "btnAgregarComponentes");
            }
        }

        [Fact]
        public void MetricaCombinada_SeEligeEnLosParametrosYLaUsaElEntrenamiento()
        {
            // Opens the example with the basic SOM already initialised, so som.getNet() has
            // parameters to replace.
            using (FrmEjemplo f = Anfitrion.AbreEInicia("basicSOMToolStripMenuItem", "4", "50000"))
            {
                crtlSOMG som = f.som;
                // The callback meets two dialogs: first the SOM parameters, then the
                // combined-metric dialog that their Accept opens.
                List<Form> dialogos = Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som, "toolStripButtonParameters"), d =>
                {
                    if (d is frmParametersSOM)
                    {
                        Anfitrion.Campo<ComboBox>(d, "comboBoxDistancia").SelectedItem = "DistanciaCombinada";
                        // Queued so that Accept runs once the parameters dialog is in its own
                        // modal loop. Pressing it there opens the combined-metric dialog, which
                        // reaches the else branch.
                        d.BeginInvoke((Action)(() => Anfitrion.Pulsa(d, "btnAccept")));
                    }
                    else
                    {
                        // Euclidiana sobre R con peso 1, Manhattan sobre G y B con peso 2.
                        AgregaMetrica(d, 0, "1", "R");
                        // Index 2 with weight "2", applied to the two components G and B.
                        AgregaMetrica(d, 2, "2", "G", "B");
                        Anfitrion.Pulsa(d, "btnAceptar");
                    }
                });
                // The second dialog seen is the combined-metric one, so choosing
                // DistanciaCombinada is what opened it.
                Assert.IsType<frmMetricaCombinada>(dialogos[1]);

                DistanciaMD distancia = som.getNet().somParameters.distanciaMD;
                // The metric built in the dialog reaches the net's parameters, not just the form.
                Assert.IsType<DistanciaCombinada>(distancia);
                // sqrt(|3| + 2 * (|1| + |2|)) = 3
                Assert.Equal(3, distancia.Calcula(new double[] { 0, 0, 0 }, new double[] { 3, 1, 2 }), 12);

                // Un paso de entrenamiento con la primera muestra: gana la neurona más cercana según
                // la métrica combinada, con esa distancia como activación.
                Neuron[] neuronas = som.getNet().neurons.SelectMany(r => r).ToArray();
                // Copies are taken before the step, so the distances below are measured against
                // the weights that competed for the sample.
                double[][] pesos = neuronas.Select(n => (double[])n.w.Clone()).ToArray();
                double[] x = som.Data[0];
                // One step with one sample.
                Anfitrion.Pulsa(som, "toolStripButtonStepSome");
                // Single throws unless exactly one unit recorded an activation, so only the winner
                // took part.
                Neuron ganadora = neuronas.Single(n => n.voronoiActivations.Count == 1);
                double[] distancias = pesos.Select(w => distancia.Calcula(w, x)).ToArray();
                // The recorded activation equals the smallest combined-metric distance to 12
                // places.
                Assert.Equal(distancias.Min(), (double)ganadora.voronoiActivations[0], 12);
                // The winner's own pre-step distance is that minimum, so the combined metric chose
                // it.
                Assert.Equal(distancias.Min(), distancias[Array.IndexOf(neuronas, ganadora)], 12);
            }
        }

        [Fact]
        public void MetricaCombinada_CancelarlaDejaAbiertosLosParametrosYNadaCambia()
        {
            // Opened with the sample data, and Init pressed so that a net exists whose metric can
            // be checked at the end.
            using (FrmEjemplo f = Anfitrion.Abre(Anfitrion.DatosEjemplo))
            {
                crtlSOMG som = f.som;
                Anfitrion.Pulsa(som, "toolStripButtonInit");
                bool abiertaTrasCancelar = false;
                Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som, "toolStripButtonParameters"), d =>
                {
                    if (d is frmParametersSOM)
                    {
                        Anfitrion.Campo<ComboBox>(d, "comboBoxDistancia").SelectedItem = "DistanciaCombinada";
                        // Queued in the parameters dialog's loop. Accept opens the combined
                        // dialog, whose Cancel is pressed in the else branch. Once that returns,
                        // the parameters dialog's visibility is recorded, and Close ends the modal
                        // call.
                        d.BeginInvoke((Action)(() =>
                        {
                            Anfitrion.Pulsa(d, "btnAccept");
                            abiertaTrasCancelar = d.Visible;
                            d.Close();
                        }));
                    }
                    else
                        Anfitrion.Pulsa(d, "btnCancelar");
                });
                // Cancelling the combined metric returns to the parameters dialog instead of
                // closing it.
                Assert.True(abiertaTrasCancelar);
                // Assert.Same: the net still holds the shared Euclidiana instance, so cancelling
                // replaced nothing.
                Assert.Same(Euclidiana.Instancia, som.getNet().somParameters.distanciaMD);
            }
        }

        /// <summary>
        /// Euclidiana sobre R y Discreta sobre G, con B sin asignar: al primer OK se contesta que
        /// no, se asigna B y el segundo OK cierra con la discreta aparte.
        /// </summary>
        [Fact]
        public void MetricaCombinada_NoAlAvisoYLuegoOKSeparaLasDiscretas()
        {
            // Built directly with three component names. Components are later stored by their
            // position in this array: R=0, G=1, B=2.
            using (frmMetricaCombinada f = new frmMetricaCombinada(new object[] { "R", "G", "B" }))
            {
                Anfitrion.ConDialogos(() => f.ShowDialog(), d =>
                {
                    // The first callback is for the combined dialog itself; any other dialog is
                    // the warning raised by its OK.
                    if (d == f)
                    {
                        AgregaMetrica(f, 0, "1", "R");
                        // Index 6 with weight 1 on G; the expected lists show it is Discreta.
                        AgregaMetrica(f, 6, "1", "G");
                        f.BeginInvoke((Action)(() => Anfitrion.Pulsa(f, "btnAceptar")));
                    }
                    else
                    {
                        // Setting DialogResult on a modal form closes it, which answers the
                        // warning with No.
                        d.DialogResult = DialogResult.No;
                        f.BeginInvoke((Action)(() =>
                        {
                            // Index 0 of the chosen list is Euclidiana, added first, so B joins R
                            // under it before the second OK.
                            Anfitrion.Campo<ListBox>(f, "listBoxMetricasSeleccionadas").SelectedIndex = 0;
                            Anfitrion.Campo<ListBox>(f, "listBoxComponentes").SelectedItem = "B";
                            Anfitrion.Pulsa(f, "btnAgregarComponentes");
                            Anfitrion.Pulsa(f, "btnAceptar");
                        }));
                    }
                });
                Assert.Equal(new[] { "Euclidiana" }, f.MetricasSeleccionadas.Cast<DistanciaYComponentes>().Select(m => m.NombreDistancia));
                // Components are kept as indices: R and B are 0 and 2.
                Assert.Equal(new object[] { 0, 2 }, ((DistanciaYComponentes)f.MetricasSeleccionadas[0]).ComponentesAsociadas.Cast<object>());
                // Discreta ends up apart, in MetricasDiscretasSelecc, not among the other metrics.
                Assert.Equal(new[] { "Discreta" }, f.MetricasDiscretasSelecc.Cast<DistanciaYComponentes>().Select(m => m.NombreDistancia));
            }
        }

        /// <summary>
        /// Una combinación reabierta: cancelarla la deja como estaba, y aceptarla sin escalar
        /// discretas deja cada métrica en una sola lista.
        /// </summary>
        [Fact]
        public void MetricaCombinada_ReabiertaCuentaCadaMetricaUnaVez()
        {
            // Builds a new combination on each call, so the second dialog starts from one the
            // first has not touched. Euclidiana is on component 0 and Discreta on component 1.
            Func<DistanciaCombinada> combinacion = () =>
            {
                DistanciaYComponentes e = new DistanciaYComponentes(Euclidiana.Instancia, 1, "Euclidiana");
                DistanciaYComponentes d = new DistanciaYComponentes(Discreta.Instancia, 1, "Discreta");
                e.ComponentesAsociadas.Add(0);
                d.ComponentesAsociadas.Add(1);
                return new DistanciaCombinada { MetricasSeleccionadas = new ArrayList { e }, DistanciasDiscretasSelecc = new ArrayList { d } };
            };
            DistanciaCombinada c = combinacion();
            // The dialog is reopened on an existing combination and cancelled at once.
            using (frmMetricaCombinada f = new frmMetricaCombinada(new object[] { "R", "G" }, c))
                Anfitrion.ConDialogos(() => f.ShowDialog(), d => Anfitrion.Pulsa(d, "btnCancelar"));
            // After Cancel, the passed-in object still has one metric in each list, so reopening
            // added no copies.
            Assert.Single(c.MetricasSeleccionadas);
            Assert.Single(c.DistanciasDiscretasSelecc);

            using (frmMetricaCombinada f = new frmMetricaCombinada(new object[] { "R", "G" }, combinacion()))
            {
                Anfitrion.ConDialogos(() => f.ShowDialog(), d =>
                {
                    // With checkBoxDis cleared before OK, both metrics land in
                    // MetricasSeleccionadas (count 2) and the discrete list is empty. Each metric
                    // is counted once, in a single list.
                    Anfitrion.Campo<CheckBox>(d, "checkBoxDis").Checked = false;
                    d.BeginInvoke((Action)(() => Anfitrion.Pulsa(d, "btnAceptar")));
                });
                Assert.Equal(2, f.MetricasSeleccionadas.Count);
                Assert.Empty(f.MetricasDiscretasSelecc);
            }
        }

        /// <summary>
        /// Borrar sin métrica elegida no hace nada; un peso que no es número no agrega la métrica
        /// ni cambia su peso.
        /// </summary>
        [Fact]
        public void MetricaCombinada_SinMetricaElegidaOPesoNoNumericoNoFalla()
        {
            using (frmMetricaCombinada f = new frmMetricaCombinada(new object[] { "R", "G" }))
            {
                f.Show();
                Application.DoEvents();
                // Delete with no metric selected; the test passes as long as nothing throws.
                Anfitrion.Pulsa(f, "btnBorrarMetrica");

                ListBox metricas = Anfitrion.Campo<ListBox>(f, "listBoxMetricasSeleccionadas");
                // An empty weight raises exactly one dialog and adds nothing, either to the list
                // box or to MetricasSeleccionadas.
                Assert.Single(Anfitrion.ConDialogos(() => AgregaMetrica(f, 0, "")));
                Assert.Empty(metricas.Items);
                Assert.Empty(f.MetricasSeleccionadas);

                // A valid metric, weight 2 on R, to which the bad edit below is applied.
                AgregaMetrica(f, 0, "2", "R");
                ToolStripTextBox peso = Anfitrion.Campo<ToolStripTextBox>(f, "toolStripTextBoxPeso");
                peso.Text = "x";
                // OnKeyPress is protected on Control, so it is called by reflection on the TextBox
                // inside the ToolStripTextBox. Passing '\r' raises KeyPress as pressing Enter
                // would, with the non-numeric "x" in the box.
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(peso.TextBox, new object[] { new KeyPressEventArgs('\r') });
                // The weight is still 2.0, so the text that is not a number was not applied.
                Assert.Equal(2.0, ((DistanciaYComponentes)f.MetricasSeleccionadas[0]).Peso);
            }
        }

        /// <summary>
        /// Each case pairs a generator call with its expected "rows x dimension". Example:
        /// generateGridPoints(6) must give 36 rows of 2 values.
        /// </summary>
        [Fact]
        public void DataGenerator_DaElTamanoPedidoYSetPointsLoToma()
        {
            // Nombre, generador, renglones x dimensión pedidos.
            var casos = new (string, Func<dataGenerator, double[][]>, string)[]
            {
                ("generaClusters2D", d => d.generaClusters2D(10, 2, 3, 20), "30x2"),
                ("generaClusters3d", d => d.generaClusters3d(10, 2, 3, 20), "30x3"),
                ("generaClustersNd", d => d.generaClustersNd(10, 2, 3, 20, 5), "30x5"),
                ("generaClusters3dSuperficieEsferas", d => d.generaClusters3dSuperficieEsferas(10, 2, 3, 20), "30x3"),
                ("sphere", d => d.sphere(5.0, 30), "30x3"),
                ("sphere en una posición", d => d.sphere(30, new CVector(1, 2, 3), 5), "30x3"),
                ("cacahute", d => d.cacahute(15), "30x3"),
                ("generaPuntosCuadro 3d", d => d.generaPuntosCuadro(30, 10, 3), "30x3"),
                ("generaPuntosCuadro 2d", d => d.generaPuntosCuadro(30, 10, 2), "30x2"),
                ("generateGridPoints", d => d.generateGridPoints(6), "36x2"),
                ("generate3DGridPoints", d => d.generate3DGridPoints(4), "64x3"),
                ("generatePointsCircle", d => d.generatePointsCircle(30, 2, new double[] { 1, 1 }), "30x2"),
                ("generatePointsCircle3d", d => d.generatePointsCircle3d(30, 2, new double[] { 1, 1, 1 }), "30x3"),
                ("toroidalPoints3d", d => d.toroidalPoints3d(5, 1, 30), "30x3"),
                ("generaClusterToroidalPoints3d", d => d.generaClusterToroidalPoints3d(5, 1, 10, 3, 20), "30x3"),
                ("generaClusterTorusSphereFixed3d", d => d.generaClusterTorusSphereFixed3d(1, 2, 10, 5, 1, 2, 20), "30x3"),
                ("toroidalPoints3d2", d => d.toroidalPoints3d2(5, 1, 15), "30x3"),
                ("toroidalPoints2d", d => d.toroidalPoints2d(5, 1, 30), "30x2"),
                ("moebius", d => d.moebius(1, 3, 30), "30x3"),
                ("Sin3d", d => d.Sin3d(30), "30x3"),
                // 9 esferas en la capa 0 y 1 en la 1, de 3 puntos cada una.
                ("createPiramide revuelta", d => d.createPiramide(3, 2, 1, 1, true), "30x3"),
                ("createPiramide", d => d.createPiramide(3, 2, 1, 1, false), "30x3"),
                ("createCebolla por capas", d => d.createCebolla(10, true, 3, 2), "30x3"),
                ("createCebolla de dos radios", d => d.createCebolla(15, false, 3, 1, 2), "30x3"),
                ("umbilic3d", d => d.umbilic3d(30), "30x3"),
                ("botleKlain", d => d.botleKlain(30), "30x3"),
            };
            // The whole list is compared at once, so a failure shows every wrong case, not just
            // the first.
            Assert.Equal(casos.Select(c => c.Item1 + " " + c.Item3), casos.Select(c =>
            {
                double[][] datos = c.Item2(new dataGenerator());
                // Reports the row count plus the distinct row lengths joined by "/". A null row
                // counts as length 0, so a result with gaps shows as, for example, "30x3/0".
                return c.Item1 + " " + datos.Length + "x" + string.Join("/", datos.Select(p => p == null ? 0 : p.Length).Distinct());
            }));

            // Five-dimensional data, shuffled below and then loaded into a bare crtlSOMG.
            double[][] nd = new dataGenerator().generaClustersNd(10, 2, 3, 20, 5);
            // revuelve: los mismos renglones en otro orden.
            double[][] revueltos = new dataGenerator().revuelve(nd);
            // The HashSet of arrays compares references. SetEquals therefore proves revuelve
            // returns the same row objects, and NotEqual proves their order changed.
            Assert.Equal(nd.Length, revueltos.Length);
            Assert.True(new HashSet<double[]>(nd).SetEquals(revueltos));
            Assert.NotEqual(nd, revueltos);

            using (Form f = new Form())
            {
                // A bare crtlSOMG in a plain form, without the example window.
                crtlSOMG som = new crtlSOMG();
                f.Controls.Add(som);
                f.Show();
                som.setPoints(nd, false);
                // setPoints with false keeps the caller's own array instance.
                Assert.Same(nd, som.Data);
                Anfitrion.Pulsa(som, "toolStripButtonInit");
                // After Init, ne equals 5, the number of columns in nd.
                Assert.Equal(5, som.getNet().ne);
            }
        }
    }
}
