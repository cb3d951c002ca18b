/*
 * A parameters dialog built entirely in code. InitializeComponent lays out one row per control
 * through fila. The constructor then copies each field of net.somParameters into its control, and
 * Accept copies them back and closes the form. The distance is chosen from a fixed array of
 * instances whose order matches the combo's items. For LInfinito and DistanciaCombinada, further
 * dialogs run before anything is written, and cancelling the combination dialog leaves the
 * parameters untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOMComponets.NET;
using MineriaDatos.DistanciaMultidimensional;
namespace SOMComponets.Forms
{
    /// <summary>
    /// Edits the somParameters of a net in place; Accept writes every value back and closes,
    /// closing the window any other way changes nothing. MaxIter is not offered: each training
    /// sets it from the iterations box of crtlSOMG.
    /// </summary>
    public class frmParametersSOM : Form
    {
        private NumericUpDown numericUpDownAlfaMaxValue = new NumericUpDown();
        private CheckBox chBoxAlfaContinious = new CheckBox();
        private NumericUpDown numericUpDownAlfaTimeToChange = new NumericUpDown();
        private NumericUpDown numericUpDownAlfaValueToChange = new NumericUpDown();
        private NumericUpDown numericUpDownInitialRadius = new NumericUpDown();
        private CheckBox chBoxSigmaContinious = new CheckBox();
        private NumericUpDown numericUpDownSigmaTimeToChange = new NumericUpDown();
        private CheckBox chBoxAllowSigmaMinorToOne = new CheckBox();
        private NumericUpDown numericUpDownSelectedFunction = new NumericUpDown();
        private ComboBox comboBoxDistancia = new ComboBox();
        private Button btnAccept = new Button();
        /// <summary>
        /// The top edge of the next row; fila adds 26 after each one. With ten rows, y runs from 12
        /// to 272, so the button sits at 280 and the client height is 316.
        /// </summary>
        private int y = 12;

        private Net net;
        // The singletons of 001 that comboBoxDistancia offers, in the same order as its items.
        private DistanciaMD[] distancias = new DistanciaMD[] {
            Euclidiana.Instancia, Canberra.Instancia, Manhattan.Instancia, Minkowski.Instancia,
            Pearson.Instancia, SeparacionAngular.Instancia, Discreta.Instancia, Infinito.Instancia,
            LInfinito.Instancia, DistanciaCombinada.Instancia };

        public frmParametersSOM(Net net)
        {
            // This call must come first: it sets Maximum and DecimalPlaces before the values below
            // are assigned. Without it, an initialRadius above the default maximum of 100 would
            // throw.
            InitializeComponent();
            this.net = net;
            SOMParameters p = net.somParameters;
            // Each value must fall within its box's range, which is 0 to 100 unless
            // InitializeComponent widens it; otherwise the assignment throws
            // ArgumentOutOfRangeException.
            numericUpDownAlfaMaxValue.Value = (decimal)p.alfaMaxValue;
            chBoxAlfaContinious.Checked = p.alfaContinious;
            numericUpDownAlfaTimeToChange.Value = p.alfaTimeToChange;
            numericUpDownAlfaValueToChange.Value = (decimal)p.alfaValueToChange;
            numericUpDownInitialRadius.Value = (decimal)p.initialRadius;
            chBoxSigmaContinious.Checked = p.sigmaContinious;
            numericUpDownSigmaTimeToChange.Value = p.sigmaTimeToChange;
            chBoxAllowSigmaMinorToOne.Checked = p.allowSigmaMinorToOne;
            numericUpDownSelectedFunction.Value = p.selectedFunction;
            // Items are added in array order so that a combo index also indexes distancias.
            foreach (DistanciaMD d in distancias)
                comboBoxDistancia.Items.Add(d.NombreDistancia);
            // -1 (no item) when the net holds a distance that is not listed; Accept then keeps it.
            comboBoxDistancia.SelectedIndex = Array.IndexOf(distancias, p.distanciaMD);
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // The current distance is the starting point, so a distance that is not in the list
            // survives when nothing is selected.
            DistanciaMD distancia = net.somParameters.distanciaMD;
            if (comboBoxDistancia.SelectedIndex >= 0)
                distancia = distancias[comboBoxDistancia.SelectedIndex];
            // LInfinito and DistanciaCombinada take their arguments in the dialogs of 001.
            if (distancia is LInfinito)
            {
                // The dialog is shown modally for the same instance that is stored below. Its
                // result is not checked, so the parameters are written whatever it returns.
                new frmDistanceArgsLInfinito(distancia).ShowDialog(this);
            }
            else if (distancia is DistanciaCombinada)
            {
                // The net's component names are passed so the combination dialog can offer a
                // metric per component.
                frmMetricaCombinada f = new frmMetricaCombinada(net.ComponentNames);
                // Cancelling the combination leaves this form open and nothing changed.
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
                ((DistanciaCombinada)distancia).MetricasSeleccionadas = f.MetricasSeleccionadas;
                ((DistanciaCombinada)distancia).DistanciasDiscretasSelecc = f.MetricasDiscretasSelecc;
            }
            SOMParameters p = net.somParameters;
            p.alfaMaxValue = (double)numericUpDownAlfaMaxValue.Value;
            p.alfaContinious = chBoxAlfaContinious.Checked;
            p.alfaTimeToChange = (int)numericUpDownAlfaTimeToChange.Value;
            p.alfaValueToChange = (double)numericUpDownAlfaValueToChange.Value;
            p.initialRadius = (double)numericUpDownInitialRadius.Value;
            p.sigmaContinious = chBoxSigmaContinious.Checked;
            p.sigmaTimeToChange = (int)numericUpDownSigmaTimeToChange.Value;
            p.allowSigmaMinorToOne = chBoxAllowSigmaMinorToOne.Checked;
            // The box limits the value to 0 through 3.
            p.selectedFunction = (int)numericUpDownSelectedFunction.Value;
            p.distanciaMD = distancia;
            this.Close();
        }

        /// <summary>Adds a row: the text on the left, the control on the right.</summary>
        private void fila(string texto, Control control)
        {
            // The label sits 3 pixels lower than its control so the text lines up with the
            // control's contents.
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, y + 3);
            label.Text = texto;
            // Every control starts at x 180 and is 120 wide, so it ends at 300, inside the client
            // width of 312.
            control.Location = new Point(180, y);
            control.Width = 120;
            this.Controls.Add(label);
            this.Controls.Add(control);
            y += 26;
        }

        private void InitializeComponent()
        {
            this.numericUpDownAlfaMaxValue.DecimalPlaces = 3;
            this.numericUpDownAlfaMaxValue.Increment = 0.01m;
            this.numericUpDownAlfaTimeToChange.Maximum = 100000000;
            this.numericUpDownAlfaValueToChange.DecimalPlaces = 3;
            this.numericUpDownAlfaValueToChange.Increment = 0.01m;
            this.numericUpDownInitialRadius.DecimalPlaces = 2;
            this.numericUpDownInitialRadius.Maximum = 10000;
            this.numericUpDownSigmaTimeToChange.Maximum = 100000000;
            this.numericUpDownSelectedFunction.Maximum = 3;
            this.comboBoxDistancia.DropDownStyle = ComboBoxStyle.DropDownList;
            fila("Learning rate", this.numericUpDownAlfaMaxValue);
            fila("  continuous (over iterations)", this.chBoxAlfaContinious);
            fila("  else: time to change", this.numericUpDownAlfaTimeToChange);
            fila("  and value after change", this.numericUpDownAlfaValueToChange);
            fila("Initial radius", this.numericUpDownInitialRadius);
            fila("  continuous (over iterations)", this.chBoxSigmaContinious);
            fila("  else: time to change", this.numericUpDownSigmaTimeToChange);
            fila("Allow sigma under 1", this.chBoxAllowSigmaMinorToOne);
            fila("Update function (0-3)", this.numericUpDownSelectedFunction);
            fila("Distance", this.comboBoxDistancia);
            this.btnAccept.Location = new Point(118, y + 8);
            this.btnAccept.Text = "Accept";
            this.btnAccept.Click += new EventHandler(this.btnAccept_Click);
            this.Controls.Add(this.btnAccept);
            this.AcceptButton = this.btnAccept;
            this.ClientSize = new Size(312, y + 44);
            this.Text = "SOM Parameters";
        }
    }
}
