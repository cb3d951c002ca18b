using System;
using System.Windows.Forms;
using SOMComponets.NET;
using MineriaDatos.DistanciaMultidimensional;
namespace SOMComponets.Forms
{
    /// <summary>
    /// Edits the somParameters of a net in place; Accept writes every value back and closes,
    /// closing the window any other way changes nothing.
    /// </summary>
    public class frmParametersSOM : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpLearningRate;
        private System.Windows.Forms.Label lbAlfaMaxValue;
        private System.Windows.Forms.NumericUpDown numericUpDownAlfaMaxValue;
        private System.Windows.Forms.CheckBox chBoxAlfaContinious;
        private System.Windows.Forms.Label lbAlfaTimeToChange;
        private System.Windows.Forms.NumericUpDown numericUpDownAlfaTimeToChange;
        private System.Windows.Forms.Label lbAlfaValueToChange;
        private System.Windows.Forms.NumericUpDown numericUpDownAlfaValueToChange;
        private System.Windows.Forms.GroupBox grpRadius;
        private System.Windows.Forms.Label lbInitialRadius;
        private System.Windows.Forms.NumericUpDown numericUpDownInitialRadius;
        private System.Windows.Forms.CheckBox chBoxSigmaContinious;
        private System.Windows.Forms.Label lbSigmaTimeToChange;
        private System.Windows.Forms.NumericUpDown numericUpDownSigmaTimeToChange;
        private System.Windows.Forms.CheckBox chBoxAllowSigmaMinorToOne;
        private System.Windows.Forms.Label lbMaxIter;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxIter;
        private System.Windows.Forms.Label lbSelectedFunction;
        private System.Windows.Forms.NumericUpDown numericUpDownSelectedFunction;
        private System.Windows.Forms.Label lbDistancia;
        private System.Windows.Forms.ComboBox comboBoxDistancia;
        private System.Windows.Forms.Button btnAccept;

        private Net net;
        // The singletons of 001 that comboBoxDistancia offers, in the same order as its items.
        private DistanciaMD[] distancias = new DistanciaMD[] {
            Euclidiana.Instancia, Canberra.Instancia, Manhattan.Instancia, Minkowski.Instancia,
            Pearson.Instancia, SeparacionAngular.Instancia, Discreta.Instancia, Infinito.Instancia,
            LInfinito.Instancia, DistanciaCombinada.Instancia };

        public frmParametersSOM(Net net)
        {
            InitializeComponent();
            this.net = net;
            SOMParameters p = net.somParameters;
            numericUpDownAlfaMaxValue.Value = (decimal)p.alfaMaxValue;
            chBoxAlfaContinious.Checked = p.alfaContinious;
            numericUpDownAlfaTimeToChange.Value = p.alfaTimeToChange;
            numericUpDownAlfaValueToChange.Value = (decimal)p.alfaValueToChange;
            numericUpDownInitialRadius.Value = (decimal)p.initialRadius;
            chBoxSigmaContinious.Checked = p.sigmaContinious;
            numericUpDownSigmaTimeToChange.Value = p.sigmaTimeToChange;
            chBoxAllowSigmaMinorToOne.Checked = p.allowSigmaMinorToOne;
            numericUpDownMaxIter.Value = p.MaxIter;
            numericUpDownSelectedFunction.Value = p.selectedFunction;
            foreach (DistanciaMD d in distancias)
                comboBoxDistancia.Items.Add(d.NombreDistancia);
            // -1 (no item) when the net holds a distance that is not listed; Accept then keeps it.
            comboBoxDistancia.SelectedIndex = Array.IndexOf(distancias, p.distanciaMD);
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            DistanciaMD distancia = net.somParameters.distanciaMD;
            if (comboBoxDistancia.SelectedIndex >= 0)
                distancia = distancias[comboBoxDistancia.SelectedIndex];
            // LInfinito and DistanciaCombinada take their arguments in the dialogs of 001.
            if (distancia is LInfinito)
            {
                new frmDistanceArgsLInfinito(distancia).ShowDialog(this);
            }
            else if (distancia is DistanciaCombinada)
            {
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
            p.MaxIter = (long)numericUpDownMaxIter.Value;
            p.selectedFunction = (int)numericUpDownSelectedFunction.Value;
            p.distanciaMD = distancia;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpLearningRate = new System.Windows.Forms.GroupBox();
            this.lbAlfaMaxValue = new System.Windows.Forms.Label();
            this.numericUpDownAlfaMaxValue = new System.Windows.Forms.NumericUpDown();
            this.chBoxAlfaContinious = new System.Windows.Forms.CheckBox();
            this.lbAlfaTimeToChange = new System.Windows.Forms.Label();
            this.numericUpDownAlfaTimeToChange = new System.Windows.Forms.NumericUpDown();
            this.lbAlfaValueToChange = new System.Windows.Forms.Label();
            this.numericUpDownAlfaValueToChange = new System.Windows.Forms.NumericUpDown();
            this.grpRadius = new System.Windows.Forms.GroupBox();
            this.lbInitialRadius = new System.Windows.Forms.Label();
            this.numericUpDownInitialRadius = new System.Windows.Forms.NumericUpDown();
            this.chBoxSigmaContinious = new System.Windows.Forms.CheckBox();
            this.lbSigmaTimeToChange = new System.Windows.Forms.Label();
            this.numericUpDownSigmaTimeToChange = new System.Windows.Forms.NumericUpDown();
            this.chBoxAllowSigmaMinorToOne = new System.Windows.Forms.CheckBox();
            this.lbMaxIter = new System.Windows.Forms.Label();
            this.numericUpDownMaxIter = new System.Windows.Forms.NumericUpDown();
            this.lbSelectedFunction = new System.Windows.Forms.Label();
            this.numericUpDownSelectedFunction = new System.Windows.Forms.NumericUpDown();
            this.lbDistancia = new System.Windows.Forms.Label();
            this.comboBoxDistancia = new System.Windows.Forms.ComboBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.grpLearningRate.SuspendLayout();
            this.grpRadius.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlfaMaxValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlfaTimeToChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlfaValueToChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInitialRadius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSigmaTimeToChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxIter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedFunction)).BeginInit();
            this.SuspendLayout();
            // 
            // grpLearningRate
            // 
            this.grpLearningRate.Controls.Add(this.lbAlfaMaxValue);
            this.grpLearningRate.Controls.Add(this.numericUpDownAlfaMaxValue);
            this.grpLearningRate.Controls.Add(this.chBoxAlfaContinious);
            this.grpLearningRate.Controls.Add(this.lbAlfaTimeToChange);
            this.grpLearningRate.Controls.Add(this.numericUpDownAlfaTimeToChange);
            this.grpLearningRate.Controls.Add(this.lbAlfaValueToChange);
            this.grpLearningRate.Controls.Add(this.numericUpDownAlfaValueToChange);
            this.grpLearningRate.Location = new System.Drawing.Point(12, 12);
            this.grpLearningRate.Name = "grpLearningRate";
            this.grpLearningRate.Size = new System.Drawing.Size(288, 125);
            this.grpLearningRate.TabIndex = 0;
            this.grpLearningRate.TabStop = false;
            this.grpLearningRate.Text = "Learning rate";
            // 
            // lbAlfaMaxValue
            // 
            this.lbAlfaMaxValue.AutoSize = true;
            this.lbAlfaMaxValue.Location = new System.Drawing.Point(12, 22);
            this.lbAlfaMaxValue.Name = "lbAlfaMaxValue";
            this.lbAlfaMaxValue.Text = "Initial value";
            // 
            // numericUpDownAlfaMaxValue
            // 
            this.numericUpDownAlfaMaxValue.DecimalPlaces = 3;
            this.numericUpDownAlfaMaxValue.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAlfaMaxValue.Location = new System.Drawing.Point(150, 19);
            this.numericUpDownAlfaMaxValue.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownAlfaMaxValue.Name = "numericUpDownAlfaMaxValue";
            this.numericUpDownAlfaMaxValue.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownAlfaMaxValue.TabIndex = 0;
            // 
            // chBoxAlfaContinious
            // 
            this.chBoxAlfaContinious.AutoSize = true;
            this.chBoxAlfaContinious.Location = new System.Drawing.Point(12, 46);
            this.chBoxAlfaContinious.Name = "chBoxAlfaContinious";
            this.chBoxAlfaContinious.TabIndex = 1;
            this.chBoxAlfaContinious.Text = "Continuous (over max. iterations)";
            this.chBoxAlfaContinious.UseVisualStyleBackColor = true;
            // 
            // lbAlfaTimeToChange
            // 
            this.lbAlfaTimeToChange.AutoSize = true;
            this.lbAlfaTimeToChange.Location = new System.Drawing.Point(12, 74);
            this.lbAlfaTimeToChange.Name = "lbAlfaTimeToChange";
            this.lbAlfaTimeToChange.Text = "Time to change";
            // 
            // numericUpDownAlfaTimeToChange
            // 
            this.numericUpDownAlfaTimeToChange.Location = new System.Drawing.Point(150, 71);
            this.numericUpDownAlfaTimeToChange.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDownAlfaTimeToChange.Name = "numericUpDownAlfaTimeToChange";
            this.numericUpDownAlfaTimeToChange.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownAlfaTimeToChange.TabIndex = 2;
            // 
            // lbAlfaValueToChange
            // 
            this.lbAlfaValueToChange.AutoSize = true;
            this.lbAlfaValueToChange.Location = new System.Drawing.Point(12, 100);
            this.lbAlfaValueToChange.Name = "lbAlfaValueToChange";
            this.lbAlfaValueToChange.Text = "Value after change";
            // 
            // numericUpDownAlfaValueToChange
            // 
            this.numericUpDownAlfaValueToChange.DecimalPlaces = 3;
            this.numericUpDownAlfaValueToChange.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDownAlfaValueToChange.Location = new System.Drawing.Point(150, 97);
            this.numericUpDownAlfaValueToChange.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownAlfaValueToChange.Name = "numericUpDownAlfaValueToChange";
            this.numericUpDownAlfaValueToChange.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownAlfaValueToChange.TabIndex = 3;
            // 
            // grpRadius
            // 
            this.grpRadius.Controls.Add(this.lbInitialRadius);
            this.grpRadius.Controls.Add(this.numericUpDownInitialRadius);
            this.grpRadius.Controls.Add(this.chBoxSigmaContinious);
            this.grpRadius.Controls.Add(this.lbSigmaTimeToChange);
            this.grpRadius.Controls.Add(this.numericUpDownSigmaTimeToChange);
            this.grpRadius.Controls.Add(this.chBoxAllowSigmaMinorToOne);
            this.grpRadius.Location = new System.Drawing.Point(12, 143);
            this.grpRadius.Name = "grpRadius";
            this.grpRadius.Size = new System.Drawing.Size(288, 125);
            this.grpRadius.TabIndex = 1;
            this.grpRadius.TabStop = false;
            this.grpRadius.Text = "Radius";
            // 
            // lbInitialRadius
            // 
            this.lbInitialRadius.AutoSize = true;
            this.lbInitialRadius.Location = new System.Drawing.Point(12, 22);
            this.lbInitialRadius.Name = "lbInitialRadius";
            this.lbInitialRadius.Text = "Initial radius";
            // 
            // numericUpDownInitialRadius
            // 
            this.numericUpDownInitialRadius.DecimalPlaces = 2;
            this.numericUpDownInitialRadius.Location = new System.Drawing.Point(150, 19);
            this.numericUpDownInitialRadius.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownInitialRadius.Name = "numericUpDownInitialRadius";
            this.numericUpDownInitialRadius.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownInitialRadius.TabIndex = 0;
            // 
            // chBoxSigmaContinious
            // 
            this.chBoxSigmaContinious.AutoSize = true;
            this.chBoxSigmaContinious.Location = new System.Drawing.Point(12, 46);
            this.chBoxSigmaContinious.Name = "chBoxSigmaContinious";
            this.chBoxSigmaContinious.TabIndex = 1;
            this.chBoxSigmaContinious.Text = "Continuous (over max. iterations)";
            this.chBoxSigmaContinious.UseVisualStyleBackColor = true;
            // 
            // lbSigmaTimeToChange
            // 
            this.lbSigmaTimeToChange.AutoSize = true;
            this.lbSigmaTimeToChange.Location = new System.Drawing.Point(12, 74);
            this.lbSigmaTimeToChange.Name = "lbSigmaTimeToChange";
            this.lbSigmaTimeToChange.Text = "Time to change";
            // 
            // numericUpDownSigmaTimeToChange
            // 
            this.numericUpDownSigmaTimeToChange.Location = new System.Drawing.Point(150, 71);
            this.numericUpDownSigmaTimeToChange.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDownSigmaTimeToChange.Name = "numericUpDownSigmaTimeToChange";
            this.numericUpDownSigmaTimeToChange.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSigmaTimeToChange.TabIndex = 2;
            // 
            // chBoxAllowSigmaMinorToOne
            // 
            this.chBoxAllowSigmaMinorToOne.AutoSize = true;
            this.chBoxAllowSigmaMinorToOne.Location = new System.Drawing.Point(12, 98);
            this.chBoxAllowSigmaMinorToOne.Name = "chBoxAllowSigmaMinorToOne";
            this.chBoxAllowSigmaMinorToOne.TabIndex = 3;
            this.chBoxAllowSigmaMinorToOne.Text = "Allow sigma under 1";
            this.chBoxAllowSigmaMinorToOne.UseVisualStyleBackColor = true;
            // 
            // lbMaxIter
            // 
            this.lbMaxIter.AutoSize = true;
            this.lbMaxIter.Location = new System.Drawing.Point(24, 283);
            this.lbMaxIter.Name = "lbMaxIter";
            this.lbMaxIter.Text = "Max. iterations";
            // 
            // numericUpDownMaxIter
            // 
            this.numericUpDownMaxIter.Location = new System.Drawing.Point(162, 280);
            this.numericUpDownMaxIter.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.numericUpDownMaxIter.Name = "numericUpDownMaxIter";
            this.numericUpDownMaxIter.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownMaxIter.TabIndex = 2;
            // 
            // lbSelectedFunction
            // 
            this.lbSelectedFunction.AutoSize = true;
            this.lbSelectedFunction.Location = new System.Drawing.Point(24, 309);
            this.lbSelectedFunction.Name = "lbSelectedFunction";
            this.lbSelectedFunction.Text = "Update function (0-3)";
            // 
            // numericUpDownSelectedFunction
            // 
            this.numericUpDownSelectedFunction.Location = new System.Drawing.Point(162, 306);
            this.numericUpDownSelectedFunction.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDownSelectedFunction.Name = "numericUpDownSelectedFunction";
            this.numericUpDownSelectedFunction.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSelectedFunction.TabIndex = 3;
            // 
            // lbDistancia
            // 
            this.lbDistancia.AutoSize = true;
            this.lbDistancia.Location = new System.Drawing.Point(24, 335);
            this.lbDistancia.Name = "lbDistancia";
            this.lbDistancia.Text = "Distance";
            // 
            // comboBoxDistancia
            // 
            this.comboBoxDistancia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDistancia.Location = new System.Drawing.Point(162, 332);
            this.comboBoxDistancia.Name = "comboBoxDistancia";
            this.comboBoxDistancia.Size = new System.Drawing.Size(120, 21);
            this.comboBoxDistancia.TabIndex = 4;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(118, 366);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 5;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // frmParametersSOM
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 401);
            this.Controls.Add(this.grpLearningRate);
            this.Controls.Add(this.grpRadius);
            this.Controls.Add(this.lbMaxIter);
            this.Controls.Add(this.numericUpDownMaxIter);
            this.Controls.Add(this.lbSelectedFunction);
            this.Controls.Add(this.numericUpDownSelectedFunction);
            this.Controls.Add(this.lbDistancia);
            this.Controls.Add(this.comboBoxDistancia);
            this.Controls.Add(this.btnAccept);
            this.Name = "frmParametersSOM";
            this.Text = "SOM Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlfaMaxValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlfaTimeToChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAlfaValueToChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInitialRadius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSigmaTimeToChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxIter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSelectedFunction)).EndInit();
            this.grpLearningRate.ResumeLayout(false);
            this.grpLearningRate.PerformLayout();
            this.grpRadius.ResumeLayout(false);
            this.grpRadius.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
