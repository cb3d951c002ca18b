using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ejemplo;
using MineriaDatos.DistanciaMultidimensional;
using SOMComponets.Controls;
using SOMComponets.Forms;
using SOMComponets.garderel;
using SOMComponets.NET;
using Xunit;

namespace Tests
{
    public class CrtlSOMGTests
    {
        /// <summary>Pulsa Parameters; frmParametersSOM pasa a cambia y luego se acepta.</summary>
        static List<Form> Parametros(crtlSOMG som, Action<Form> cambia, Action<Form> otroDialogo = null)
        {
            // Each modal dialog the press opens goes to the callback. The LInfinito test expects
            // its argument dialog at index 1, after frmParametersSOM.
            return Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som, "toolStripButtonParameters"), d =>
            {
                if (d is frmParametersSOM)
                {
                    cambia(d);
                    // Aceptar puede abrir otro diálogo modal: se pulsa fuera del Tick.
                    d.BeginInvoke((Action)(() => Anfitrion.Pulsa(d, "btnAccept")));
                }
                else
                    otroDialogo(d);
            });
        }

        [Fact]
        public void Parametros_LoCambiadoEsLoQueUsaElSiguienteEntrenamiento()
        {
            using (FrmEjemplo f = Anfitrion.AbreEInicia("basicSOMToolStripMenuItem", "4", "50000"))
            {
                crtlSOMG som = f.som;
                Parametros(som, d =>
                {
                    Anfitrion.Campo<ComboBox>(d, "comboBoxDistancia").SelectedItem = "Manhattan";
                    Anfitrion.Campo<NumericUpDown>(d, "numericUpDownAlfaMaxValue").Value = 0;
                });

                Neuron[] neuronas = som.getNet().neurons.SelectMany(r => r).ToArray();
                // The weights are cloned. Comparing against the live arrays would pass even if
                // training had moved them.
                double[][] pesos = neuronas.Select(n => (double[])n.w.Clone()).ToArray();
                // Una época de las 40 muestras.
                Anfitrion.Campo<ToolStripTextBox>(som, "toolStripTextBoxIter").Text = "40";
                Anfitrion.Pulsa(som, "toolStripButtonTrain");

                // Con el learning rate en 0 los pesos no se mueven.
                Assert.Equal(pesos, neuronas.Select(n => n.w));
                // Cada muestra fue a la neurona más cercana en Manhattan, con esa distancia.
                Assert.Equal(40, neuronas.Sum(n => n.voronoiVectors.Count));
                // The weights never moved, so the initial weights are still each unit's current
                // ones. The minimum over them is therefore the distance to the nearest unit.
                foreach (Neuron n in neuronas)
                    for (int k = 0; k < n.voronoiVectors.Count; k++)
                    {
                        double[] x = (double[])n.voronoiVectors[k];
                        // Activations are stored as objects, hence the cast. Twelve decimals
                        // allows only rounding noise, so the distance used must be Manhattan
                        // itself.
                        Assert.Equal(Manhattan.Instancia.Calcula(n.w, x), (double)n.voronoiActivations[k], 12);
                        Assert.Equal(pesos.Min(w => Manhattan.Instancia.Calcula(w, x)), (double)n.voronoiActivations[k], 12);
                    }
            }
        }

        [Fact]
        public void Parametros_LInfinitoPideSusArgumentosEnSuDialogo()
        {
            // LInfinito.Instancia is shared by the whole process. Its ArgDistT is restored in
            // finally so a failure here does not leak SINGLE into other tests.
            ArgsDistType antes = LInfinito.Instancia.ArgDistT;
            try
            {
                using (FrmEjemplo f = Anfitrion.Abre(Anfitrion.DatosEjemplo))
                {
                    crtlSOMG som = f.som;
                    // Init builds the net whose somParameters are checked below.
                    Anfitrion.Pulsa(som, "toolStripButtonInit");
                    List<Form> dialogos = Parametros(som,
                        d => Anfitrion.Campo<ComboBox>(d, "comboBoxDistancia").SelectedItem = "LInfinito",
                        d =>
                        {
                            Anfitrion.Campo<ComboBox>(d, "comboBox1").SelectedItem = "SINGLE";
                            // This dialog's accept field is named BtnAccept, not btnAccept as in
                            // frmParametersSOM.
                            Anfitrion.Pulsa(d, "BtnAccept");
                        });

                    Assert.IsType<frmDistanceArgsLInfinito>(dialogos[1]);
                    Assert.Same(LInfinito.Instancia, som.getNet().somParameters.distanciaMD);
                    Assert.Equal(ArgsDistType.SINGLE, LInfinito.Instancia.ArgDistT);
                }
            }
            finally
            {
                LInfinito.Instancia.ArgDistT = antes;
            }
        }

        [Fact]
        public void Vista_DibujaPuntosYRedYGetImageDevuelveLoQueSeVe()
        {
            using (FrmEjemplo f = Anfitrion.Abre(Anfitrion.DatosEjemplo))
            {
                crtlSOMG som = f.som;
                GARDERELUserControl vista = Anfitrion.Campo<GARDERELUserControl>(som, "garderelUserControl");
                Bitmap puntos = vista.getImage();
                Anfitrion.Pulsa(som, "toolStripButtonInit");
                Bitmap conRed = vista.getImage();

                // La red añade colores (sus neuronas) que los puntos solos no tenían.
                Assert.True(Anfitrion.Paleta(conRed).Except(Anfitrion.Paleta(puntos)).Count() > 10);

                // Y es lo que la vista muestra en la pantalla: el centro, donde están la red y los
                // puntos, pixel a pixel.
                Rectangle centro = new Rectangle(vista.Width / 2 - 100, vista.Height / 2 - 100, 200, 200);
                Bitmap pantalla = new Bitmap(centro.Width, centro.Height);
                using (Graphics g = Graphics.FromImage(pantalla))
                    g.CopyFromScreen(vista.PointToScreen(centro.Location), Point.Empty, centro.Size);
                int distintos = 0;
                for (int x = 0; x < centro.Width; x++)
                    for (int y = 0; y < centro.Height; y++)
                        if (pantalla.GetPixel(x, y).ToArgb() != conRed.GetPixel(centro.X + x, centro.Y + y).ToArgb())
                            distintos++;
                // No tolerance: every pixel must match exactly in ARGB.
                Assert.Equal(0, distintos);
            }
        }
    }
}
