/*
 * Drives crtlSOMG inside the example form through its own buttons, menu items and text boxes,
 * using Anfitrion helpers that take member names as strings. The tests cover loading and redrawing
 * data, creating the net for each algorithm, training modes, single steps, shuffling, multi-level
 * nets, image export and the embedded ViBlio SOM. A few tests build Net objects directly. Menu
 * choices and text boxes are set before Init or Train, since those presses pick up the current
 * settings. ErrorMedio measures quantisation error independently of the control, Firma hashes
 * pixels to tell whether a view was redrawn, and Entrena presses Train and pumps messages until
 * any training thread ends or 20 seconds pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Ejemplo;
using SOMComponets.Controls;
using SOMComponets.garderel;
using SOMComponets.NET;
using SOMComponets.NET.FBatch;
using SOMComponets.NET.Mapas;
using SOMComponets.NET.GHRBatchMap;
using SOMComponets.NET.IBatch;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Data, init and training jobs of crtlSOMG, done from the example through its own buttons
    /// and menu items.
    /// </summary>
    public class EntrenamientoTests
    {
        static GARDERELUserControl Vista(crtlSOMG som)
        {
            // Returns the control's private view, whose getImage and training flag the tests read.
            return Anfitrion.Campo<GARDERELUserControl>(som, "garderelUserControl");
        }

        static void Escribe(crtlSOMG som, string caja, string texto)
        {
            // Only sets the text; the control reads it on its next Init, Train or step.
            Anfitrion.Campo<ToolStripTextBox>(som, caja).Text = texto;
        }

        /// <summary>
        /// Checks K-Means. The item has a submenu (its iteration box): Mono's menu item then does
        /// not apply CheckOnClick when clicked, so it is checked as the click does on .NET.
        /// </summary>
        static void MarcaKMeans(crtlSOMG som)
        {
            // Setting Checked is what triggers the control's reaction, which may be a question
            // dialog; callers wrap this call in ConDialogos to catch it.
            Anfitrion.Campo<ToolStripMenuItem>(som, "kMeansToolStripMenuItem").Checked = true;
            Application.DoEvents();
        }

        /// <summary>Mean distance from each sample to its nearest reference vector.</summary>
        static double ErrorMedio(double[][] datos, Net net)
        {
            // For each sample, takes the Euclidean distance to every unit's w over the sample's
            // components, keeps the smallest and averages these minima. Example: sample (0,0) with
            // units at (3,4) and (1,0) contributes 1. Average throws on an empty data set.
            return datos.Average(x => net.neurons.SelectMany(r => r).Min(n => Math.Sqrt(x.Select((v, k) => (v - n.w[k]) * (v - n.w[k])).Sum())));
        }

        /// <summary>Presses Run all iterations, then waits while a training thread is still at work.</summary>
        static void Entrena(crtlSOMG som, GARDERELUserControl vista)
        {
            Anfitrion.Pulsa(som, "toolStripButtonTrain");
            DateTime inicio = DateTime.Now;
            // When training runs on a thread, training stays true after the press. The 20-second
            // cap ends the wait if the thread never finishes, and callers then assert the flag is
            // false.
            while (vista.training && DateTime.Now - inicio < TimeSpan.FromSeconds(20))
            {
                // Sleeping and pumping messages lets the training thread's updates to the form go
                // through while the test waits.
                Thread.Sleep(10);
                Application.DoEvents();
            }
        }

        static string Firma(Bitmap b)
        {
            // Multiplies by 31 and adds each sampled pixel's ARGB, starting from 17. The long
            // wraps on overflow in the default unchecked context.
            long h = 17;
            // Samples every second column and row, so a change confined to odd coordinates does
            // not alter the hash.
            for (int x = 0; x < b.Width; x += 2)
                for (int y = 0; y < b.Height; y += 2)
                    h = h * 31 + b.GetPixel(x, y).ToArgb();
            return h.ToString("x");
        }

        [Fact]
        public void PasarPuntos_DibujaLlenaLosCombosYRedibujaAlCambiarComponentesYColores()
        {
            using (FrmEjemplo f = Anfitrion.Abre(null))
            {
                crtlSOMG som = f.som;
                Random r = new Random(3);
                // Thirty samples of four components, each drawn from [-2,2) with a fixed seed.
                double[][] puntos = Enumerable.Range(0, 30).Select(i => Enumerable.Range(0, 4).Select(k => 4 * r.NextDouble() - 2).ToArray()).ToArray();
                som.setPoints(puntos, false);
                Application.DoEvents();
                GARDERELUserControl vista = Vista(som);
                ComboBox cbX1 = Anfitrion.Campo<ComboBox>(som, "cbX1");
                // One entry per component, X0 to X3.
                Assert.Equal(new object[] { "X0", "X1", "X2", "X3" }, cbX1.Items.Cast<object>());
                // After loading, cbX3 starts at component 2 and cbX2 at component 1.
                Assert.Equal(new[] { 2, 1 }, new[] { Anfitrion.Campo<ComboBox>(som, "cbX3").SelectedIndex, Anfitrion.Campo<ComboBox>(som, "cbX2").SelectedIndex });
                Bitmap antes = vista.getImage();
                Assert.True(Anfitrion.Colores(antes) > 1);

                // Choosing component 3 for the first axis must redraw the view, changing its hash.
                cbX1.SelectedIndex = 3;
                Application.DoEvents();
                string otraComponente = Firma(vista.getImage());
                Assert.NotEqual(Firma(antes), otraComponente);

                // The item only sets the background; the view shows it when it is next painted,
                // as when the context menu closes over it.
                Anfitrion.Pulsa(som, "blackWhiteToolStripMenuItem");
                // Refresh forces the repaint that shows the new background.
                vista.Refresh();
                Bitmap blanco = vista.getImage();
                // The top-left pixel is the background, now white.
                Assert.Equal(Color.White.ToArgb(), blanco.GetPixel(0, 0).ToArgb());

                Anfitrion.Pulsa(som, "rGBModeToolStripMenuItem");
                Bitmap rgb = vista.getImage();
                Assert.NotEqual(Firma(blanco), Firma(rgb));
                // RGB mode colours by the data, so its image has more colours than the
                // black-and-white one.
                Assert.True(Anfitrion.Colores(rgb) > Anfitrion.Colores(blanco));
            }
        }

        /// <summary>
        /// Each row gives the algorithm's menu item, whether the start is random, the expected net
        /// and trainer type names, and the fraction of the data maxima expected at unit (4,4) for a
        /// non-random start.
        /// </summary>
        [Theory]
        [InlineData("basicSOMToolStripMenuItem", true, "Net", "SOMTrainer", 0)]
        [InlineData("basicSOMToolStripMenuItem", false, "Net", "SOMTrainer", 0.8)]
        [InlineData("batchSOMToolStripMenuItem", true, "BatchSOM", "BatchSOMTrainer", 0)]
        [InlineData("batchSOMToolStripMenuItem", false, "BatchSOM", "BatchSOMTrainer", 0.8)]
        [InlineData("fuzzyBatchSOMToolStripMenuItem", true, "FBatchSOM", "FBatchSOMTrainer", 0)]
        [InlineData("fuzzyBatchSOMToolStripMenuItem", false, "FBatchSOM", "FBatchSOMTrainer", 0)]
        [InlineData("iBatchToolStripMenuItem", true, "IBatchSOM", "IBatchSOMTrainer", 0)]
        [InlineData("iBatchToolStripMenuItem", false, "IBatchSOM", "IBatchSOMTrainer", 0)]
        [InlineData("mGBatchToolStripMenuItem", true, "MGBatchSOM", "MGBatchSOMTrainer", 0)]
        [InlineData("mGBatchToolStripMenuItem", false, "MGBatchSOM", "MGBatchSOMTrainer", 0.8)]
        [InlineData("gHRBMToolStripMenuItem", true, "GHRBatchMap", "GHRBatchMapTrainer", 0)]
        [InlineData("gHRBMToolStripMenuItem", false, "GHRBatchMap", "GHRBatchMapTrainer", 0.8)]
        public void Iniciar_CreaLaRedDelAlgoritmoAlTamanoNS(string algoritmo, bool aleatoria, string red, string entrenador, double deLosMaximos)
        {
            using (FrmEjemplo f = Anfitrion.Abre(Anfitrion.DatosEjemplo))
            {
                crtlSOMG som = f.som;
                // The algorithm is chosen before Init, which builds the net for the checked item.
                Anfitrion.Elige(som, algoritmo);
                // Random start is on by default; pressing the item turns it off.
                if (!aleatoria)
                    Anfitrion.Pulsa(som, "randomToolStripMenuItem");
                // NS 5 gives 5 rows of 5 units in the checks below.
                Escribe(som, "toolStripTextBoxNS", "5");
                List<Form> dialogos = Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som, "toolStripButtonInit"), d =>
                {
                    // Only the IBatch init shows a dialog. Its iterations box is set to 3, which
                    // reappears as powerG.
                    Anfitrion.Campo<NumericUpDown>(d, "numericUpDownIterations").Value = 3;
                    Anfitrion.Campo<Button>(d, "btnAccept").PerformClick();
                });

                Net net = som.getNet();
                Assert.Equal(red, net.GetType().Name);
                // ns follows the NS box, each row holds 5 units, and ne is 3, the R, G and B of
                // the sample data.
                Assert.Equal(new[] { 5, 5, 3 }, new[] { net.ns, net.neurons[4].Length, net.ne });
                Assert.Equal(entrenador, som.SOMTrainer.GetType().Name);
                // The trainer draws into the same view the control shows.
                Assert.Same(Vista(som), som.SOMTrainer.garderelUserControl);
                Assert.Equal(new[] { "R", "G", "B" }, net.ComponentNames);
                if (algoritmo == "iBatchToolStripMenuItem")
                {
                    Assert.Equal("frmIBatchParams", dialogos.Single().GetType().Name);
                    Assert.Equal(3, Anfitrion.Campo<int>(som.SOMTrainer, "powerG"));
                }
                else
                    Assert.Empty(dialogos);
                // With random start, more than 5 different first components among the 25 units
                // shows the weights were not all set alike.
                if (aleatoria)
                    Assert.True(net.neurons.SelectMany(n => n).Select(n => n.w[0]).Distinct().Count() > 5);
                else
                {
                    // Not random: the ordered start from the data's maxima puts the unit at
                    // (4,4) at 4/5 of them; the fuzzy and IBatch nets start from zero.
                    double[] maximos = Enumerable.Range(0, 3).Select(k => som.Data.Max(x => x[k])).ToArray();
                    for (int k = 0; k < 3; k++)
                        Assert.Equal(deLosMaximos * maximos[k], net.neurons[4][4].w[k], 9);
                }
            }
        }

        /// <summary>
        /// Each row gives a training mode and whether that mode leaves the per-iteration errors in
        /// getVQE.
        /// </summary>
        [Theory]
        [InlineData("entrenar", true)]
        [InlineData("hilo", true)]
        [InlineData("progresivo", false)]
        [InlineData("kmeans", true)]
        public void Entrenar_BajaElErrorDeCuantizacion(string modo, bool registraErrores)
        {
            // Batch SOM on a 5-wide net with 10 iterations.
            using (FrmEjemplo f = Anfitrion.AbreEInicia("batchSOMToolStripMenuItem", "5", "10"))
            {
                crtlSOMG som = f.som;
                GARDERELUserControl vista = Vista(som);
                // A net from the data, not a random one: every run starts from the same error.
                Anfitrion.Pulsa(som, "randomToolStripMenuItem");
                // Init again, so the non-random start just chosen takes effect.
                Anfitrion.Pulsa(som, "toolStripButtonInit");
                // The thread and progressive options are menu toggles, set before Train.
                if (modo == "hilo")
                    Anfitrion.Pulsa(som, "threadToolStripMenuItem");
                if (modo == "progresivo")
                    Anfitrion.Pulsa(som, "progresiveToolStripMenuItem");
                // With Batch SOM already chosen, checking K-Means asks nothing, unlike the basic
                // SOM case further down.
                if (modo == "kmeans")
                    Assert.Empty(Anfitrion.ConDialogos(() => MarcaKMeans(som)));
                // The error and image before training are the baseline for the checks after Train.
                double antes = ErrorMedio(som.Data, som.getNet());
                string imagen = Firma(vista.getImage());

                Entrena(som, vista);

                Assert.False(vista.training);
                // Training must at least halve the mean distance to the nearest unit.
                Assert.True(ErrorMedio(som.Data, som.getNet()) < antes / 2);
                if (modo == "hilo")
                {
                    // The thread induces the maps of the trained net once it ends.
                    for (DateTime t = DateTime.Now; som.Mapas == null && DateTime.Now - t < TimeSpan.FromSeconds(5); )
                        Thread.Sleep(10);
                    // The maps the control holds must match maps computed afresh from the trained
                    // net, so they came from the final weights.
                    Assert.Equal(new Mapas(som.getNet()).ValoresUMatrix, som.Mapas.ValoresUMatrix);
                }
                // After 10 iterations, 9 errors are expected, and the last must be under half the
                // first.
                ArrayList errores = som.getVQE();
                if (registraErrores)
                {
                    Assert.Equal(9, errores.Count);
                    Assert.True((double)errores[8] < (double)errores[0] / 2);
                }
                // Repaint first, so the hash reflects the trained net.
                vista.Refresh();
                Assert.NotEqual(imagen, Firma(vista.getImage()));
                // K-Means mode only: each unit with samples must sit on their mean, to 9 places.
                if (modo == "kmeans")
                {
                    // The k-means passes end with each unit on the mean of its Voronoi set.
                    foreach (Neuron n in som.getNet().neurons.SelectMany(n => n).Where(n => n.voronoiVectors.Count > 0))
                        for (int k = 0; k < 3; k++)
                            Assert.Equal(n.voronoiVectors.Cast<double[]>().Average(x => x[k]), n.w[k], 9);
                }
            }
        }

        [Fact]
        public void IBatchEnOtroHilo_EntrenaYElProgramaSigue()
        {
            // The IBatch init shows its parameters dialog, so opening runs inside ConDialogos and
            // accepts the defaults. The form is assigned in the lambda and disposed by the using
            // below.
            FrmEjemplo f = null;
            Anfitrion.ConDialogos(() => f = Anfitrion.AbreEInicia("iBatchToolStripMenuItem", "5", "10"),
                d => Anfitrion.Campo<Button>(d, "btnAccept").PerformClick());
            using (f)
            {
                crtlSOMG som = f.som;
                GARDERELUserControl vista = Vista(som);
                // Training runs on a separate thread, and Entrena waits for it while pumping
                // messages.
                Anfitrion.Pulsa(som, "threadToolStripMenuItem");

                Entrena(som, vista);

                Assert.False(vista.training);
                Assert.True(ErrorMedio(som.Data, som.getNet()) < 0.1);
                // Besides the diagonal that building G sets, M holds the epochs' transitions.
                double[][] m = ((IBatchSOMTrainer)som.SOMTrainer).M;
                // A diagonal of ones alone gives one per row, m.Length in all. More than that
                // needs at least one other entry equal to 1.
                Assert.True(m.SelectMany(r => r).Count(v => v == 1) > m.Length);
                // The form is still visible after threaded IBatch training.
                Assert.True(f.Visible);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void KMeansSinBatch_PreguntaSiCambiaABatch(bool acepta)
        {
            using (FrmEjemplo f = Anfitrion.Abre(Anfitrion.DatosEjemplo))
            {
                crtlSOMG som = f.som;
                Anfitrion.Elige(som, "basicSOMToolStripMenuItem");
                // The question is answered through DialogResult, which closes it with Yes or No.
                List<Form> preguntas = Anfitrion.ConDialogos(() => MarcaKMeans(som),
                    d => d.DialogResult = acepta ? DialogResult.Yes : DialogResult.No);

                Assert.Single(preguntas);
                // Yes checks K-Means, switches to Batch SOM and sets 50 iterations. No leaves
                // Basic SOM checked with 50000 iterations and K-Means unchecked.
                Assert.Equal(acepta, Anfitrion.Campo<ToolStripMenuItem>(som, "kMeansToolStripMenuItem").Checked);
                Assert.Equal(acepta, Anfitrion.Campo<ToolStripMenuItem>(som, "batchSOMToolStripMenuItem").Checked);
                Assert.Equal(!acepta, Anfitrion.Campo<ToolStripMenuItem>(som, "basicSOMToolStripMenuItem").Checked);
                Assert.Equal(acepta ? "50" : "50000", Anfitrion.Campo<ToolStripTextBox>(som, "toolStripTextBoxIter").Text);
            }
        }

        [Theory]
        [InlineData("batchSOMToolStripMenuItem", "gHRBMToolStripMenuItem")]
        [InlineData("basicSOMToolStripMenuItem", "batchSOMToolStripMenuItem")]
        public void IniciarOtroAlgoritmoYEntrenar_ConservaLosParametrosSinFallar(string primero, string segundo)
        {
            // The second init keeps the first net's parameters, which the second algorithm's
            // trainer must accept.
            using (FrmEjemplo f = Anfitrion.AbreEInicia(primero, "5", "10"))
            {
                // The parameters of the first net are kept so that the second Init can be checked
                // against them by reference.
                crtlSOMG som = f.som;
                SOMParameters parametros = som.getNet().somParameters;
                Anfitrion.Elige(som, segundo);
                Escribe(som, "toolStripTextBoxIter", "10");
                Anfitrion.Pulsa(som, "toolStripButtonInit");
                Assert.Same(parametros, som.getNet().somParameters);

                Anfitrion.Pulsa(som, "toolStripButtonTrain");

                // Index 8 needs at least 9 recorded errors. The last of these must be below the
                // first, so the second trainer really trained.
                Assert.True((double)som.getVQE()[8] < (double)som.getVQE()[0]);
            }
        }

        [Fact]
        public void GHRBMap_ElComboDeCapasMuestraLaCapaElegida()
        {
            // An even side, like the default 20: the last row has no row below to grow into.
            using (FrmEjemplo f = Anfitrion.AbreEInicia("gHRBMToolStripMenuItem", "6", "10"))
            {
                crtlSOMG som = f.som;
                GARDERELUserControl vista = Vista(som);
                Anfitrion.Pulsa(som, "toolStripButtonTrain");
                // The GHRBatchMap trainer keeps one net per layer.
                ArrayList capas = ((GHRBatchMapTrainer)som.SOMTrainer).layers;
                ComboBox combo = Anfitrion.Campo<ComboBox>(som, "comboBoxGHRBatchMap");
                // On a side of 6, training grows at least a second layer.
                Assert.True(capas.Count > 1);
                // A unit that had samples in an earlier pass and none now keeps its centroid.
                foreach (Net capa in capas)
                    Assert.DoesNotContain(capa.neurons.SelectMany(r => r).Where(n => n != null).SelectMany(n => n.w), double.IsNaN);
                Assert.True(combo.Enabled);
                // One combo entry per layer, named Layer0, Layer1 and so on, and the combo is
                // enabled.
                Assert.Equal(Enumerable.Range(0, capas.Count).Select(i => "Layer" + i), combo.Items.Cast<string>());
                string capa0 = Firma(vista.getImage());

                // Choosing layer 1 makes it the control's net (ns 11) and redraws the view.
                combo.SelectedIndex = 1;
                Application.DoEvents();

                Assert.Same(capas[1], som.getNet());
                Assert.Equal(11, som.getNet().ns);
                Assert.NotEqual(capa0, Firma(vista.getImage()));
            }
        }

        [Fact]
        public void Pasos_UnaMuestraYUnaPasadaBatch()
        {
            using (FrmEjemplo f = Anfitrion.AbreEInicia("basicSOMToolStripMenuItem", "5", "400"))
            {
                crtlSOMG som = f.som;
                // The winner for sample 0 is found before the step, so the step's effect on that
                // same unit can be measured.
                double[] x0 = som.Data[0];
                Neuron ganadora = som.getNet().getWinner(x0);
                double distancia = ganadora.getDistancia(new Neuron(3, 0, 0) { w = x0 });

                // One step trains on one sample: t_step and i_step both become 1.
                Anfitrion.Pulsa(som, "toolStripButtonStepSome");

                Assert.Equal(new[] { 1, 1 }, new[] { som.SOMTrainer.t_step, som.SOMTrainer.i_step });
                // The winner moved to within a fifth of its earlier distance from sample 0, and
                // the sample's label "c0_0" was mapped to it.
                Assert.True(ganadora.getDistancia(new Neuron(3, 0, 0) { w = x0 }) < distancia / 5);
                Assert.Equal(new object[] { "c0_0" }, ganadora.mapedLabels.Cast<object>());

                // A copy of unit (4,4), to check that the batch pass changes it.
                double[] w = (double[])som.getNet().neurons[4][4].w.Clone();
                Anfitrion.Pulsa(som, "toolStripButtonStepAll");

                // The pass finishes the epoch the single step began: samples 1 to 39.
                Assert.Equal(new[] { 41, 0 }, new[] { som.SOMTrainer.t_step, som.SOMTrainer.i_step });
                // Only samples 1 to 39 are assigned, one each, giving 39 Voronoi entries in all;
                // sample 0 was taken by the single step.
                Assert.Equal(39, som.getNet().neurons.SelectMany(n => n).Sum(n => n.voronoiVectors.Count));
                Assert.NotEqual(w, som.getNet().neurons[4][4].w);
            }
        }

        [Fact]
        public void PasoDeCeroMuestras_AvisaYNoEntrena()
        {
            using (FrmEjemplo f = Anfitrion.AbreEInicia("basicSOMToolStripMenuItem", "5", "400"))
            {
                crtlSOMG som = f.som;
                // Zero samples per step must be refused.
                Escribe(som, "toolStripTextBoxSamplesToRepaint", "0");
                double[] w = (double[])som.getNet().neurons[0][0].w.Clone();

                // Exactly one dialog, the warning, and no step is taken: t_step stays 0 and unit
                // (0,0) keeps its weights.
                Assert.Single(Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som, "toolStripButtonStepSome")));

                Assert.Equal(0, som.SOMTrainer.t_step);
                Assert.Equal(w, som.getNet().neurons[0][0].w);
            }
        }

        [Fact]
        public void MezclarYMover_RevuelveLosDatosYHaceHexagonalLaMalla()
        {
            using (FrmEjemplo f = Anfitrion.AbreEInicia("batchSOMToolStripMenuItem", "5", "10"))
            {
                crtlSOMG som = f.som;
                double[][] datos = som.Data;

                // Mix reorders the rows without copying them: SetEquals over a reference HashSet
                // proves the same arrays are kept.
                Anfitrion.Pulsa(som, "toolStripButtonMix");

                Assert.NotEqual(datos, som.Data);
                Assert.True(new HashSet<double[]>(datos).SetEquals(som.Data));
                // The trainer and the view are given the new array itself, not a copy.
                Assert.Same(som.Data, som.SOMTrainer.X);
                Assert.Same(som.Data, Vista(som).X);

                // Init has already laid the net out once; Move shifts the odd rows by another
                // half cell.
                Neuron[][] n = som.getNet().neurons;
                Anfitrion.Pulsa(som, "toolStripButton4");

                // cos(π/6)·3 ≈ 2.598, checked to 5 places, for unit (3,2)'s x.
                Assert.Equal((float)Math.Cos(Math.PI / 6) * 3, n[3][2].graphicalPos.x, 5);
                // Expected y values of units (2,2), (3,2) and (4,2): 2, 3 and 2.
                Assert.Equal(new[] { 2f, 3f, 2f }, new[] { n[2][2].graphicalPos.y, n[3][2].graphicalPos.y, n[4][2].graphicalPos.y });
            }
        }

        [Fact]
        public void MultiSOM_GeneraLosNivelesYMuestraElElegido()
        {
            using (FrmEjemplo f = Anfitrion.AbreEInicia("batchSOMToolStripMenuItem", "6", "10"))
            {
                crtlSOMG som = f.som;
                // Levels are generated from the trained 6-wide net kept in entrenada.
                Anfitrion.Pulsa(som, "toolStripButtonTrain");
                Net entrenada = som.getNet();
                Escribe(som, "toolStripTextBoxLevels", "3");

                Anfitrion.Pulsa(som, "toolStripButton2");
                ToolStripComboBox niveles = Anfitrion.Campo<ToolStripComboBox>(som, "toolStripComboBoxMultiSOMLevelSelector");
                // Three levels requested give selector entries 0, 1 and 2.
                Assert.Equal(new object[] { 0, 1, 2 }, niveles.Items.Cast<object>());
                niveles.SelectedIndex = 1;
                Application.DoEvents();

                Net nivel = som.getNet();
                Assert.Equal(5, nivel.ns);
                // Level 1 has ns 5. Its unit (1,2) must equal the mean of the trained net's units
                // (1,2), (2,2), (1,3) and (2,3), to 9 places.
                for (int k = 0; k < 3; k++)
                    Assert.Equal((entrenada.neurons[1][2].w[k] + entrenada.neurons[2][2].w[k] + entrenada.neurons[1][3].w[k] + entrenada.neurons[2][3].w[k]) / 4, nivel.neurons[1][2].w[k], 9);
                Assert.True(Anfitrion.Colores(Vista(som).getImage()) > 1);
            }
        }

        [Fact]
        public void GetImages_DevuelveLasImagenesDeLasVistas()
        {
            using (FrmEjemplo f = Anfitrion.AbreEInicia("batchSOMToolStripMenuItem", "5", "10"))
            {
                crtlSOMG som = f.som;
                Anfitrion.Pulsa(som, "toolStripButtonTrain");
                TabControl pestanas = Anfitrion.Campo<TabControl>(som, "tabControl");
                // Each tab is selected and its messages pumped, so every view is shown before
                // getImages reads it.
                foreach (string p in new[] { "Errors", "Components", "Maps", "SOM" })
                {
                    pestanas.SelectedTab = pestanas.TabPages.Cast<TabPage>().Single(t => t.Text == p);
                    Application.DoEvents();
                }

                Bitmap[] imagenes = som.getImages();

                // Six images, each with more than one colour.
                Assert.Equal(6, imagenes.Length);
                Assert.All(imagenes, b => Assert.True(Anfitrion.Colores(b) > 1));
            }
        }

        /// <summary>
        /// Each row gives the ViBlio algorithm index and the net size expected after training with
        /// 4 rows and 5 columns entered. Index 2 yields 48 by 49 regardless of the values entered.
        /// </summary>
        [Theory]
        [InlineData(0, 4, 5)]
        [InlineData(1, 4, 5)]
        [InlineData(2, 48, 49)]
        public void ViBlioSOM_EntrenaYSuRedPasaALaVistaPrincipal(int algoritmo, int renglones, int columnas)
        {
            using (FrmEjemplo f = Anfitrion.Abre(Anfitrion.DatosEjemplo))
            {
                crtlSOMG som = f.som;
                // Tab 1 holds the embedded ViBlio SOM, and the algorithm combo sets its TipoSOM to
                // index plus one.
                Anfitrion.Campo<TabControl>(som, "tabControlSoms").SelectedIndex = 1;
                Anfitrion.Campo<ComboBox>(som, "comboBoxAlgoritmos").SelectedIndex = algoritmo;
                MineriaDatos.AlgoritmosEntrenamiento.SOM som1 = Anfitrion.Campo<MineriaDatos.AlgoritmosEntrenamiento.SOM>(som, "som1");
                Assert.Equal(algoritmo + 1, som1.TipoSOM);
                // Each redraw of the data offers it again: the same data set, not another.
                Assert.Single(Anfitrion.Campo<ComboBox>(som1, "comboBox1").Items);
                // Size and iterations are set on the embedded control before pressing Train.
                Anfitrion.Campo<NumericUpDown>(som1, "numericUpDownRenglones").Value = 4;
                Anfitrion.Campo<NumericUpDown>(som1, "numericUpDownColumnas").Value = 5;
                Anfitrion.Campo<NumericUpDown>(som1, "numericUpDownIteraciones").Value = 8;

                // Training shows no dialog and leaves Proceso null afterwards.
                Assert.Empty(Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som1, "btnEntrenar")));

                Assert.Null(som1.Proceso);
                Assert.Equal(new[] { renglones, columnas }, new[] { som1.Renglones(), som1.Columnas() });
                double[,][] v = som1.VectoresReferencia();
                Net net = som.getNet();
                // The ViBlio view and the control's getNet share the same net object.
                Assert.Same(Anfitrion.Campo<GARDERELUserControl>(som, "garderelUserControlVBlio").net, net);
                Assert.Equal(columnas, net.ns);
                // Each unit's w is the very array the engine returns for that position, not a
                // copy.
                for (int i = 0; i < renglones; i++)
                    for (int j = 0; j < columnas; j++)
                        Assert.Same(v[i, j], net.neurons[i][j].w);
                // The engine starts from random vectors in [0,10); trained, they lie among the
                // samples, whose components are in [0,1].
                Assert.True(ErrorMedio(som.Data, net) < 0.15);
                // Every component stays within [-0.1, 1.1], a margin of 0.1 around the samples'
                // range.
                Assert.All(v.Cast<double[]>(), w => Assert.All(w, c => Assert.InRange(c, -0.1, 1.1)));
            }
        }

        [Fact]
        public void FuzzyBatch_LosPasosTrasEntrenarDejanCadaCentroideEnLaMediaDeSuRegion()
        {
            using (FrmEjemplo f = Anfitrion.AbreEInicia("fuzzyBatchSOMToolStripMenuItem", "5", "5"))
            {
                crtlSOMG som = f.som;
                // Full training first, then three single batch passes, each checked.
                Anfitrion.Pulsa(som, "toolStripButtonTrain");
                for (int paso = 0; paso < 3; paso++)
                {
                    Anfitrion.Pulsa(som, "toolStripButtonStepAll");
                    // The foreach casts every unit to FBatchNeuron and throws if a unit is of
                    // another type.
                    foreach (FBatchNeuron n in som.getNet().neurons.SelectMany(r => r))
                    {
                        Assert.DoesNotContain(n.w.Concat(n.Xvoronoi), double.IsNaN);
                        // Units with no samples are skipped, since they have no mean to compare
                        // against.
                        if (n.voronoiVectors.Count > 0)
                            for (int k = 0; k < 3; k++)
                                Assert.Equal(n.voronoiVectors.Cast<double[]>().Average(x => x[k]), n.Xvoronoi[k], 9);
                    }
                }
            }
        }

        [Fact]
        public void RedAleatoria_CadaNeuronaEsOtraYTodasSusComponentesSeInician()
        {
            // 12×12 units, (1,11) and (11,1) among them; four components drawn from [-5,5).
            Neuron[] neuronas = new Net(4, 12, true, 10).neurons.SelectMany(r => r).ToArray();
            // A HashSet of units compares references, so 144 means no unit object appears at two
            // positions.
            Assert.Equal(144, new HashSet<Neuron>(neuronas).Count);
            // At least one unit has a nonzero fourth component, so the last component was filled
            // too.
            Assert.Contains(neuronas, n => n.w[3] != 0);
        }

        [Fact]
        public void UMatriz_LaPrimeraColumnaPromediaTambienArribaYAbajo()
        {
            // One component: row 0 holds 0 and 1, row 1 holds 3 and 7.
            Net net = new Net(1, 2, false);
            // With one component, the distances from (0,0) are just the values 1, 3 and 7,
            // including the diagonal unit (1,1). Their mean is 11/3 ≈ 3.667.
            net.neurons[0][0].w[0] = 0;
            net.neurons[0][1].w[0] = 1;
            net.neurons[1][0].w[0] = 3;
            net.neurons[1][1].w[0] = 7;
            // (0,0) has three neighbours, at distances 1, 3 and 7.
            Assert.Equal(11 / 3.0, net.getPromU(0, 0), 12);
        }
    }
}
