using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ejemplo;
using SOMComponets.Controls;
using SOMComponets.garderel;
using Xunit;

namespace Tests
{
    public class EjemploTests
    {
        [Fact]
        public void CargarDatos_DibujaLosPuntosYLlenaLosCombos()
        {
            using (FrmEjemplo f = Anfitrion.Abre(Anfitrion.DatosEjemplo))
            {
                crtlSOMG som = f.som;
                // The example file holds 40 rows of 3 components named R, G and B.
                Assert.Equal(40, som.Data.Length);
                Assert.Equal(new[] { "R", "G", "B" }, som.componentNames);
                // There is one axis entry per component.
                Assert.Equal(3, Anfitrion.Campo<ComboBox>(som, "cbX1").Items.Count);
                GARDERELUserControl vista = Anfitrion.Campo<GARDERELUserControl>(som, "garderelUserControl");
                Assert.True(Anfitrion.Colores(vista.getImage()) > 1);
            }
        }

        [Fact]
        public void CargarDatos_UnSaltoDeLineaFinalNoAgregaUnRenglon()
        {
            string archivo = System.IO.Path.GetTempFileName();
            // A trailing CRLF is appended. It must neither add a 41st row nor raise a dialog.
            System.IO.File.WriteAllText(archivo, System.IO.File.ReadAllText(Anfitrion.DatosEjemplo) + "\r\n");
            FrmEjemplo f = null;
            // f is assigned inside the lambda so that dialogs raised while opening are caught. It
            // is disposed just below.
            List<Form> dialogos = Anfitrion.ConDialogos(() => f = Anfitrion.Abre(archivo));
            using (f)
            {
                Assert.Empty(dialogos);
                Assert.Equal(40, f.som.Data.Length);
                Assert.All(f.som.Data, x => Assert.Equal(3, x.Length));
            }
            System.IO.File.Delete(archivo);
        }
    }
}
