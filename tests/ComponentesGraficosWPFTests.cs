using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentesGraficosWPF;
using Xunit;

namespace Tests
{
    public class ComponentesGraficosWPFTests
    {
        /// <summary>
        /// crtlSOMG creates two UCtrlMapa in its designer, so a UCtrlMapa must be created, set up
        /// as the designer does and shown in a form without WPF, which Mono lacks: its WPF content
        /// waits for the first drawing.
        /// </summary>
        [Fact]
        public void UCtrlMapa_IsCreatedAndShownInAFormWithoutTouchingWpf()
        {
            using (Form form = new Form())
            {
                UCtrlMapa mapa = new UCtrlMapa();
                mapa.BorderStyle = BorderStyle.FixedSingle;
                mapa.DrawLabels = false;
                mapa.DrawYearsLabels = false;
                mapa.Location = new Point(3, 25);
                mapa.Name = "uCtrlMapaNeuronSelector";
                mapa.NombreMapa = "Mapa";
                mapa.Size = new Size(342, 359);
                mapa.selectedNeuronEvent += new UCtrlMapa.SelectedNeuronEventHandler((sender, e) => { });
                form.Controls.Add(mapa);

                form.Show();
                Application.DoEvents();

                Assert.True(mapa.IsHandleCreated);
                Assert.Equal("Mapa", mapa.NombreMapa);
                string[] wpf = { "PresentationCore", "PresentationFramework", "WindowsFormsIntegration" };
                Assert.DoesNotContain(AppDomain.CurrentDomain.GetAssemblies(), a => wpf.Contains(a.GetName().Name));
            }
        }
    }
}
