/*
 * Paints the control's rectangle with a horizontal gradient when the control is built, and paints
 * it again through the size-change handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ComponentesGraficosWPF {
    /// <summary>
    /// Interaction logic for UCtrlBarraComponentes.xaml
    /// </summary>
    public partial class UCtrlBarraComponentes : UserControl {
        public UCtrlBarraComponentes() {
            InitializeComponent();
            // Must come after InitializeComponent, because rectangulo only exists once the XAML
            // part has been loaded.
            redibujaRectangulo();
        }

        /// <summary>
        /// Points are relative to the rectangle's bounds, so (1,1) to (0,1) runs right to left: red
        /// at the right edge, yellow in the middle, green at the left.
        /// </summary>
        public void redibujaRectangulo() {
            LinearGradientBrush myBrush = new LinearGradientBrush();
            myBrush.StartPoint = new Point(1, 1);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(Colors.Red, 0));
            myBrush.GradientStops.Add(new GradientStop(Colors.Yellow, 0.5));
            myBrush.GradientStops.Add(new GradientStop(Colors.Green, 1));
            rectangulo.Fill = myBrush;
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e) {
            redibujaRectangulo();
        }
    }
}
