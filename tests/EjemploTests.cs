using System;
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
                Assert.Equal(40, som.Data.Length);
                Assert.Equal(new[] { "R", "G", "B" }, som.componentNames);
                Assert.Equal(3, Anfitrion.Campo<ComboBox>(som, "cbX1").Items.Count);
                GARDERELUserControl vista = Anfitrion.Campo<GARDERELUserControl>(som, "garderelUserControl");
                Assert.True(Anfitrion.Colores(vista.getImage()) > 1);
            }
        }
    }
}
