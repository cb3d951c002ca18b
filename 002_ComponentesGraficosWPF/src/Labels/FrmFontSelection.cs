/*
 * Edits one LabelSet in a modal dialog: the constructor copies the set's font, color, name and
 * draw flag into the controls, and the handlers write back to that same object. Font, color and
 * the draw flag change the set as soon as they are picked, while the name is copied only when Ok
 * is pressed, so Cancel keeps the old name but not the other edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentesGraficosWPF.Labels
{
    public partial class FrmFontSelection : Form
    {
        LabelSet lss;


        public FrmFontSelection()
        {
            InitializeComponent();
        }
        public FrmFontSelection(LabelSet ls)
        {
            InitializeComponent();
            lss = ls;
            lbSample.Font = lss.LabelSetFont;
            lbSample.ForeColor = lss.LabelSetColorFont;
            this.txtLabelSetName.Text = lss.LabelSetName;
            this.chbDraw.Checked = lss.DrawLabelSet;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            lss.LabelSetName = this.txtLabelSetName.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The dialog opens on the set's current font and color, and on any result other than OK
        /// nothing is written back.
        /// </summary>
        private void btnChangeFont_Click(object sender, EventArgs e)
        {
            fontDialog1.Font = lss.LabelSetFont;
            fontDialog1.Color = lss.LabelSetColorFont;
            if (fontDialog1.ShowDialog(this).Equals(System.Windows.Forms.DialogResult.OK))
            {
                lss.LabelSetFont = fontDialog1.Font;
                lss.LabelSetColorFont = fontDialog1.Color;
                lbSample.Font = lss.LabelSetFont;
                lbSample.ForeColor = lss.LabelSetColorFont;
            }
        }

        private void chbDraw_CheckedChanged(object sender, EventArgs e)
        {
            lss.DrawLabelSet = chbDraw.Checked;
        }

      
    }
}
