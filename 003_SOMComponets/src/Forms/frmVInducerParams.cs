/*
 * Dialog that collects the options for a VInducer run: whether to use displacement with
 * compositional growth and its alfa, and whether to iterate G and how many times. The properties
 * read the controls directly, so they must be read after the user closes the dialog but before the
 * form is disposed. By default both boxes are checked, the iteration count is 10 and alfa is 0.85.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace SOMComponets.Forms
{
	/// <summary>
	/// VInducer parameters form
	/// </summary>
	public class frmVInducerParams:Form
	{
		private System.ComponentModel.IContainer components;
		private GroupBox grpIParameters;
		private CheckBox chBoxDesplazamiento;
		private Button btnAccept;
		private Label lbIterationsG;
		private NumericUpDown numericUpDownIterations;
		private CheckBox chBoxIterateG;
		private TextBox txtAlfa;
		private Label lbAlfa;

		/// <summary>
		/// Constructor
		/// </summary>
		public frmVInducerParams()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Property that indicates if a Displacement w/ Compositional Growth should be done
		/// </summary>
		public bool BuildGWinthD
		{
			get { return this.chBoxDesplazamiento.Checked; }
		}

		/// <summary>
		///  Property that indicates if the Z-G basis should be build with an iteration loop for G
		/// </summary>
		public bool IterateG
		{
			get { return this.chBoxIterateG.Checked; }
		}

		/// <summary>
		/// Property that indicates the number of iterations of Z-G loop.
		/// </summary>
		public int iteratiosG
		{
			// Returns the spinner value, which lies between 0 and 100 under the control's default
			// limits.
			get { return (int)this.numericUpDownIterations.Value; }
		}

		/// <summary>
		/// Property that indicates the alfa parameter to do Displacement w/ Compositional Growth
		/// </summary>
		public double Alfa
        {
            // Parsed on every read with the invariant culture, so text that is empty or not a number
            // throws here, not when the dialog closes; the default 0.85 expects a dot decimal
            // separator.
            get { return Double.Parse(this.txtAlfa.Text, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Sets no DialogResult, so closing with this button and closing with the window's close
        /// box end the dialog the same way.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void chBoxDesplazamiento_CheckedChanged(object sender, EventArgs e)
        {
            // Only enables or disables the text box; Alfa still parses txtAlfa whatever the check
            // state is.
            this.txtAlfa.Enabled = this.chBoxDesplazamiento.Checked;
        }

        #region Windows Forms
		/// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.grpIParameters = new System.Windows.Forms.GroupBox();
            this.chBoxIterateG = new System.Windows.Forms.CheckBox();
            this.numericUpDownIterations = new System.Windows.Forms.NumericUpDown();
            this.lbIterationsG = new System.Windows.Forms.Label();
            this.chBoxDesplazamiento = new System.Windows.Forms.CheckBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.lbAlfa = new System.Windows.Forms.Label();
            this.txtAlfa = new System.Windows.Forms.TextBox();
            this.grpIParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIterations)).BeginInit();
            this.SuspendLayout();
            // 
            // grpIParameters
            // 
            this.grpIParameters.Controls.Add(this.txtAlfa);
            this.grpIParameters.Controls.Add(this.lbAlfa);
            this.grpIParameters.Controls.Add(this.chBoxIterateG);
            this.grpIParameters.Controls.Add(this.numericUpDownIterations);
            this.grpIParameters.Controls.Add(this.lbIterationsG);
            this.grpIParameters.Controls.Add(this.chBoxDesplazamiento);
            this.grpIParameters.Location = new System.Drawing.Point(12, 12);
            this.grpIParameters.Name = "grpIParameters";
            this.grpIParameters.Size = new System.Drawing.Size(179, 146);
            this.grpIParameters.TabIndex = 0;
            this.grpIParameters.TabStop = false;
            // 
            // chBoxIterateG
            // 
            this.chBoxIterateG.AutoSize = true;
            this.chBoxIterateG.Checked = true;
            this.chBoxIterateG.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxIterateG.Location = new System.Drawing.Point(32, 80);
            this.chBoxIterateG.Name = "chBoxIterateG";
            this.chBoxIterateG.Size = new System.Drawing.Size(67, 17);
            this.chBoxIterateG.TabIndex = 3;
            this.chBoxIterateG.Text = "Iterate G";
            this.chBoxIterateG.UseVisualStyleBackColor = true;
            // 
            // numericUpDownIterations
            // 
            this.numericUpDownIterations.Location = new System.Drawing.Point(88, 116);
            this.numericUpDownIterations.Name = "numericUpDownIterations";
            this.numericUpDownIterations.Size = new System.Drawing.Size(59, 20);
            this.numericUpDownIterations.TabIndex = 2;
            this.numericUpDownIterations.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lbIterationsG
            // 
            this.lbIterationsG.AutoSize = true;
            this.lbIterationsG.Location = new System.Drawing.Point(32, 120);
            this.lbIterationsG.Name = "lbIterationsG";
            this.lbIterationsG.Size = new System.Drawing.Size(50, 13);
            this.lbIterationsG.TabIndex = 2;
            this.lbIterationsG.Text = "Iterations";
            // 
            // chBoxDesplazamiento
            // 
            this.chBoxDesplazamiento.AutoSize = true;
            this.chBoxDesplazamiento.Checked = true;
            this.chBoxDesplazamiento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBoxDesplazamiento.Location = new System.Drawing.Point(32, 19);
            this.chBoxDesplazamiento.Name = "chBoxDesplazamiento";
            this.chBoxDesplazamiento.Size = new System.Drawing.Size(115, 17);
            this.chBoxDesplazamiento.TabIndex = 0;
            this.chBoxDesplazamiento.Text = "With Displacement";
            this.chBoxDesplazamiento.UseVisualStyleBackColor = true;
            this.chBoxDesplazamiento.CheckedChanged += new System.EventHandler(this.chBoxDesplazamiento_CheckedChanged);
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(68, 164);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // lbAlfa
            // 
            this.lbAlfa.AutoSize = true;
            this.lbAlfa.Location = new System.Drawing.Point(32, 48);
            this.lbAlfa.Name = "lbAlfa";
            this.lbAlfa.Size = new System.Drawing.Size(25, 13);
            this.lbAlfa.TabIndex = 4;
            this.lbAlfa.Text = "Alfa";
            // 
            // txtAlfa
            // 
            this.txtAlfa.Location = new System.Drawing.Point(88, 45);
            this.txtAlfa.Name = "txtAlfa";
            this.txtAlfa.Size = new System.Drawing.Size(59, 20);
            this.txtAlfa.TabIndex = 5;
            this.txtAlfa.Text = "0.85";
            // 
            // frmVInducerParams
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 219);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.grpIParameters);
            this.Name = "frmVInducerParams";
            this.Text = "VI Parameters";
            this.grpIParameters.ResumeLayout(false);
            this.grpIParameters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownIterations)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
