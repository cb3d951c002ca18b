/*
 * A dialog that shows and sets the ArgDistT option of an LInfinito distance. The four list entries
 * map by index to UNO, MEAN, SINGLE and COMPLETE. Ok writes the choice straight into the given
 * object and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MineriaDatos.DistanciaMultidimensional
{
	public class frmDistanceArgsLInfinito : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Button BtnAccept;
		private DistanciaMD distancia;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.BtnAccept = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.comboBox1);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(193, 50);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Selecting Args Distance";
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
															"UNO",
															"MEAN",
															"SINGLE",
															"COMPLETE"});
			this.comboBox1.Location = new System.Drawing.Point(6, 19);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(174, 21);
			this.comboBox1.TabIndex = 2;
			// 
			// BtnAccept
			// 
			this.BtnAccept.Location = new System.Drawing.Point(66, 79);
			this.BtnAccept.Name = "BtnAccept";
			this.BtnAccept.Size = new System.Drawing.Size(75, 23);
			this.BtnAccept.TabIndex = 2;
			this.BtnAccept.Text = "Ok";
			this.BtnAccept.UseVisualStyleBackColor = true;
			this.BtnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
			// 
			// frmDistanceArgsLInfinito
			// 
			this.AcceptButton = this.BtnAccept;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(221, 114);
			this.Controls.Add(this.BtnAccept);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmDistanceArgsLInfinito";
			this.Text = "frmDistanceArgsLInfinito";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public frmDistanceArgsLInfinito()
		{
			InitializeComponent();
		}

		public frmDistanceArgsLInfinito (DistanciaMD distancia_)
		{
			InitializeComponent();
			
			this.distancia = distancia_;
			// The distance passed in must be an LInfinito, or this cast throws.
			switch(((LInfinito)this.distancia).ArgDistT)
			{
				case ArgsDistType.UNO:
					comboBox1.SelectedIndex = 0;
					break;
				case ArgsDistType.MEAN:
					comboBox1.SelectedIndex = 1;
					break;
				case ArgsDistType.SINGLE:
					comboBox1.SelectedIndex = 2;
					break;
				case ArgsDistType.COMPLETE:
					comboBox1.SelectedIndex = 3;
					break;
			}
		}

		private void BtnAccept_Click(object sender, System.EventArgs e)
		{
			// With nothing selected the index is -1, no case matches and the setting is left as it
			// was.
			switch(this.comboBox1.SelectedIndex)
			{
				case 0:
					((LInfinito)this.distancia).ArgDistT = ArgsDistType.UNO;
					break;
				case 1:
					((LInfinito)this.distancia).ArgDistT = ArgsDistType.MEAN;
					break;
				case 2:
					((LInfinito)this.distancia).ArgDistT = ArgsDistType.SINGLE;
					break;
				case 3:
					((LInfinito)this.distancia).ArgDistT = ArgsDistType.COMPLETE;
					break;
			}
			this.Close();
		}		
	}
}
