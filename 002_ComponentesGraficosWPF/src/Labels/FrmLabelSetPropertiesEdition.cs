/*
 * Lists the name of each LabelSet in a MapedLabels collection and opens FrmFontSelection for the
 * one double-clicked. List positions match collection indexes because the names are added in index
 * order.
 */
using System;
using System.Windows.Forms;


namespace ComponentesGraficosWPF.Labels
{
    public partial class FrmLabelSetPropertiesEdition : Form
    {

        MapedLabels mapedLabels;

        public FrmLabelSetPropertiesEdition()
        {
            InitializeComponent();
        }

        public FrmLabelSetPropertiesEdition(MapedLabels mapedL)
        {
            InitializeComponent();
            this.mapedLabels = mapedL;
            for (int i = 0; i < mapedLabels.Count; i++)
            {
                this.listBoxLabelSets.Items.Add(mapedLabels[i].LabelSetName);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void listBoxLabelSets_DoubleClick(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which is not a valid collection index.
            if (this.listBoxLabelSets.SelectedIndex < 0)
                return;
            FrmFontSelection font = new FrmFontSelection(mapedLabels[this.listBoxLabelSets.SelectedIndex]);
            font.ShowDialog();
        }
    }
}
