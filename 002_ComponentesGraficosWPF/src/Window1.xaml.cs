/*
 * Loads a combo box with the named WPF colours, from AliceBlue to YellowGreen in alphabetical
 * order, and selects the first one. The constructor then paints a rectangle with a solid brush of
 * that colour. The selection handler builds a new brush from the newly chosen Color and puts it on
 * the same rectangle. The button sets a true dialog result and closes the window. comboBox1 and
 * rectangle1 come from the XAML part of this partial class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ComponentesGraficosWPF {
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window {
        public Window1() {
            // Must run before any use of comboBox1 or rectangle1, because it creates the named
            // elements from the XAML.
            InitializeComponent();
            // Each item is a boxed Color struct, not a string. The combo box shows each one by the
            // text its ToString returns, not by the property name used here. Both casts of
            // SelectedItem below depend on every item being a Color.
            comboBox1.Items.Add(Colors.AliceBlue);
            comboBox1.Items.Add(Colors.AntiqueWhite);
            comboBox1.Items.Add(Colors.Aqua);
            comboBox1.Items.Add(Colors.Aquamarine);
            comboBox1.Items.Add(Colors.Azure);
            comboBox1.Items.Add(Colors.Beige);
            comboBox1.Items.Add(Colors.Bisque);
            comboBox1.Items.Add(Colors.Black);
            comboBox1.Items.Add(Colors.BlanchedAlmond);
            comboBox1.Items.Add(Colors.Blue);
            comboBox1.Items.Add(Colors.BlueViolet);
            comboBox1.Items.Add(Colors.Brown);
            comboBox1.Items.Add(Colors.BurlyWood);
            comboBox1.Items.Add(Colors.CadetBlue);
            comboBox1.Items.Add(Colors.Chartreuse);
            comboBox1.Items.Add(Colors.Chocolate);
            comboBox1.Items.Add(Colors.Coral);
            comboBox1.Items.Add(Colors.CornflowerBlue);
            comboBox1.Items.Add(Colors.Cornsilk);
            comboBox1.Items.Add(Colors.Crimson);
            comboBox1.Items.Add(Colors.Cyan);
            comboBox1.Items.Add(Colors.DarkBlue);
            comboBox1.Items.Add(Colors.DarkCyan);
            comboBox1.Items.Add(Colors.DarkGoldenrod);
            comboBox1.Items.Add(Colors.DarkGray);
            comboBox1.Items.Add(Colors.DarkGreen);
            comboBox1.Items.Add(Colors.DarkKhaki);
            comboBox1.Items.Add(Colors.DarkMagenta);
            comboBox1.Items.Add(Colors.DarkOliveGreen);
            comboBox1.Items.Add(Colors.DarkOrange);
            comboBox1.Items.Add(Colors.DarkOrchid);
            comboBox1.Items.Add(Colors.DarkRed);
            comboBox1.Items.Add(Colors.DarkSalmon);
            comboBox1.Items.Add(Colors.DarkSeaGreen);
            comboBox1.Items.Add(Colors.DarkSlateBlue);
            comboBox1.Items.Add(Colors.DarkSlateGray);
            comboBox1.Items.Add(Colors.DarkTurquoise);
            comboBox1.Items.Add(Colors.DarkViolet);
            comboBox1.Items.Add(Colors.DeepPink);
            comboBox1.Items.Add(Colors.DeepSkyBlue);
            comboBox1.Items.Add(Colors.DimGray);
            comboBox1.Items.Add(Colors.DodgerBlue);
            comboBox1.Items.Add(Colors.Firebrick);
            comboBox1.Items.Add(Colors.FloralWhite);
            comboBox1.Items.Add(Colors.ForestGreen);
            comboBox1.Items.Add(Colors.Fuchsia);
            comboBox1.Items.Add(Colors.Gainsboro);
            comboBox1.Items.Add(Colors.GhostWhite);
            comboBox1.Items.Add(Colors.Gold);
            comboBox1.Items.Add(Colors.Goldenrod);
            comboBox1.Items.Add(Colors.Gray);
            comboBox1.Items.Add(Colors.Green);
            comboBox1.Items.Add(Colors.GreenYellow);
            comboBox1.Items.Add(Colors.Honeydew);
            comboBox1.Items.Add(Colors.HotPink);
            comboBox1.Items.Add(Colors.IndianRed);
            comboBox1.Items.Add(Colors.Indigo);
            comboBox1.Items.Add(Colors.Ivory);
            comboBox1.Items.Add(Colors.Khaki);
            comboBox1.Items.Add(Colors.Lavender);
            comboBox1.Items.Add(Colors.LavenderBlush);
            comboBox1.Items.Add(Colors.LawnGreen);
            comboBox1.Items.Add(Colors.LemonChiffon);
            comboBox1.Items.Add(Colors.LightBlue);
            comboBox1.Items.Add(Colors.LightCoral);
            comboBox1.Items.Add(Colors.LightCyan);
            comboBox1.Items.Add(Colors.LightGoldenrodYellow);
            comboBox1.Items.Add(Colors.LightGray);
            comboBox1.Items.Add(Colors.LightGreen);
            comboBox1.Items.Add(Colors.LightPink);
            comboBox1.Items.Add(Colors.LightSalmon);
            comboBox1.Items.Add(Colors.LightSeaGreen);
            comboBox1.Items.Add(Colors.LightSkyBlue);
            comboBox1.Items.Add(Colors.LightSlateGray);
            comboBox1.Items.Add(Colors.LightSteelBlue);
            comboBox1.Items.Add(Colors.LightYellow);
            comboBox1.Items.Add(Colors.Lime);
            comboBox1.Items.Add(Colors.LimeGreen);
            comboBox1.Items.Add(Colors.Linen);
            comboBox1.Items.Add(Colors.Magenta);
            comboBox1.Items.Add(Colors.Maroon);
            comboBox1.Items.Add(Colors.MediumAquamarine);
            comboBox1.Items.Add(Colors.MediumBlue);
            comboBox1.Items.Add(Colors.MediumOrchid);
            comboBox1.Items.Add(Colors.MediumPurple);
            comboBox1.Items.Add(Colors.MediumSeaGreen);
            comboBox1.Items.Add(Colors.MediumSlateBlue);
            comboBox1.Items.Add(Colors.MediumSpringGreen);
            comboBox1.Items.Add(Colors.MediumTurquoise);
            comboBox1.Items.Add(Colors.MediumVioletRed);
            comboBox1.Items.Add(Colors.MidnightBlue);
            comboBox1.Items.Add(Colors.MintCream);
            comboBox1.Items.Add(Colors.MistyRose);
            comboBox1.Items.Add(Colors.Moccasin);
            comboBox1.Items.Add(Colors.NavajoWhite);
            comboBox1.Items.Add(Colors.Navy);
            comboBox1.Items.Add(Colors.OldLace);
            comboBox1.Items.Add(Colors.Olive);
            comboBox1.Items.Add(Colors.OliveDrab);
            comboBox1.Items.Add(Colors.Orange);
            comboBox1.Items.Add(Colors.OrangeRed);
            comboBox1.Items.Add(Colors.Orchid);
            comboBox1.Items.Add(Colors.PaleGoldenrod);
            comboBox1.Items.Add(Colors.PaleGreen);
            comboBox1.Items.Add(Colors.PaleTurquoise);
            comboBox1.Items.Add(Colors.PaleVioletRed);
            comboBox1.Items.Add(Colors.PapayaWhip);
            comboBox1.Items.Add(Colors.PeachPuff);
            comboBox1.Items.Add(Colors.Peru);
            comboBox1.Items.Add(Colors.Pink);
            comboBox1.Items.Add(Colors.Plum);
            comboBox1.Items.Add(Colors.PowderBlue);
            comboBox1.Items.Add(Colors.Purple);
            comboBox1.Items.Add(Colors.Red);
            comboBox1.Items.Add(Colors.RosyBrown);
            comboBox1.Items.Add(Colors.RoyalBlue);
            comboBox1.Items.Add(Colors.SaddleBrown);
            comboBox1.Items.Add(Colors.Salmon);
            comboBox1.Items.Add(Colors.SandyBrown);
            comboBox1.Items.Add(Colors.SeaGreen);
            comboBox1.Items.Add(Colors.SeaShell);
            comboBox1.Items.Add(Colors.Sienna);
            comboBox1.Items.Add(Colors.Silver);
            comboBox1.Items.Add(Colors.SkyBlue);
            comboBox1.Items.Add(Colors.SlateBlue);
            comboBox1.Items.Add(Colors.SlateGray);
            comboBox1.Items.Add(Colors.Snow);
            comboBox1.Items.Add(Colors.SpringGreen);
            comboBox1.Items.Add(Colors.SteelBlue);
            comboBox1.Items.Add(Colors.Tan);
            comboBox1.Items.Add(Colors.Teal);
            comboBox1.Items.Add(Colors.Thistle);
            comboBox1.Items.Add(Colors.Tomato);
            // Transparent is one of the choices. Choosing it gives a fully see-through fill, so
            // the rectangle shows whatever lies behind it.
            comboBox1.Items.Add(Colors.Transparent);
            comboBox1.Items.Add(Colors.Turquoise);
            comboBox1.Items.Add(Colors.Violet);
            comboBox1.Items.Add(Colors.Wheat);
            comboBox1.Items.Add(Colors.White);
            comboBox1.Items.Add(Colors.WhiteSmoke);
            comboBox1.Items.Add(Colors.Yellow);
            comboBox1.Items.Add(Colors.YellowGreen);
            // Index 0 is AliceBlue, the first item added. The selection must be set before the
            // next line reads SelectedItem. With no selection, SelectedItem is null and unboxing
            // it to Color throws.
            comboBox1.SelectedIndex = 0;
            // The cast unboxes the stored Color. Each selection gets a new SolidColorBrush, so the
            // rectangle never shares a brush with another element.
            SolidColorBrush mybrush = new SolidColorBrush((Color)comboBox1.SelectedItem);
            rectangle1.Fill=mybrush;
        }

        /// <summary>
        /// Reads comboBox1 directly, not the event arguments. It builds the brush the same way the
        /// constructor does, so the rectangle always shows the current item. It requires a current
        /// selection, because a null SelectedItem cannot be unboxed to Color.
        /// </summary>
        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            SolidColorBrush mybrush = new SolidColorBrush((Color)comboBox1.SelectedItem);
            rectangle1.Fill = mybrush;
        }

        private void button1_Click(object sender, RoutedEventArgs e) {
            // DialogResult can only be set when the window was opened with ShowDialog, and setting
            // it then closes the window. The caller sees true as ShowDialog's return value.
            this.DialogResult = true;
            // When the window was opened with ShowDialog, setting DialogResult has already closed
            // it, so this call has no further effect there.
            this.Close();
        }

    }
}
