/*
 * A Windows Forms control that wraps a map control with a "Color" combo box, a "High" combo box
 * and a right-click menu, and forwards each choice to the map before repainting it. The
 * constructor fills both combo boxes; setValues later hands the map its data and a trained Net.
 * Combo changes call setColorMatrix or setHighMatriz on the map and then Refresh, while the menu
 * items toggle display flags, two of them static and so shared by every map. Double-clicking the
 * map opens a separate frmMap window with the current selections.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOMComponets.garderel;
using SOMComponets.Forms;
using SOMComponets.NET;


namespace SOMComponets.Controls
{
    public partial class usrCtrlMapWithSelectionOption : UserControl
    {

        public usrCtrlMapWithSelectionOption()
        {
            InitializeComponent();

            cbColor.Items.Add(mapsType.FRECUENCIA);
            cbColor.Items.Add(mapsType.QE);
            cbColor.Items.Add(mapsType.RGBCOLORS);
            cbColor.Items.Add(mapsType.UMATRIX);
            // Assigning SelectedItem raises SelectedIndexChanged, so the map control receives the
            // UMATRIX color setting here, before setValues has supplied any data or net.
            cbColor.SelectedItem = mapsType.UMATRIX;

            cbHigh.Items.Add(highType.FRECUENCIA);
            cbHigh.Items.Add(highType.QE);
            cbHigh.Items.Add(highType.UMATRIX);
            cbHigh.SelectedItem = highType.UMATRIX; 
        }

        /// <summary>
        /// X is assigned before net, and both map settings are reset to UMATRIX with FactorToNeuron
        /// 1; the current combo box choices are not read, so the combos and the map can show
        /// different modes after this call.
        /// </summary>
        public void setValues(Net net, double[][] X)
        {

            garderelUserControlMapa1.X = X;
            garderelUserControlMapa1.net = net;

            garderelUserControlMapa1.setColorMatrix(mapsType.UMATRIX);
            garderelUserControlMapa1.Refresh();


            garderelUserControlMapa1.setHighMatriz(highType.UMATRIX);
            garderelUserControlMapa1.FactorToNeuron = 1;
            garderelUserControlMapa1.Refresh();

        }
        public Bitmap getMapImage()
        {
            return garderelUserControlMapa1.getImage();
        }

        private void cbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast works because the constructor puts only mapsType values in this combo box.
            mapsType mType = (mapsType)cbColor.SelectedItem;
            this.garderelUserControlMapa1.setColorMatrix(mType);
            this.garderelUserControlMapa1.Refresh();

        }

        private void cbHigh_SelectedIndexChanged(object sender, EventArgs e)
        {
            highType hType = (highType)cbHigh.SelectedItem;
            this.garderelUserControlMapa1.setHighMatriz((highType)cbHigh.SelectedItem);
            // FactorToNeuron goes back to 1 every time the height source changes, as setValues
            // also does.
            this.garderelUserControlMapa1.FactorToNeuron = 1;
            this.garderelUserControlMapa1.Refresh();
        }

        /// <summary>
        /// The item has CheckOnClick set, so Checked already holds the new state when Click runs.
        /// </summary>
        private void highToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // prof is a static member, so this setting applies to every GL control, not only the
            // map in this instance.
            Templates.GLUserControl.prof = highToolStripMenuItem.Checked;
        }

        private void flatNeuronsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flatmap is static on GARDERELUserControlMapa, so every map in the process switches
            // together.
            GARDERELUserControlMapa.Flatmap = flatNeuronsToolStripMenuItem.Checked;
        }

        private void whiteBackGroundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // B_W is the inverse of the menu check: a checked "White BackGround" item turns B_W
            // off.
            this.garderelUserControlMapa1.B_W = !whiteBackGroundToolStripMenuItem.Checked;
        }
        private void showMap(mapsType mapType, highType hType)
        {
            // The new window is given the same X and net that the map control holds, plus the
            // modes currently selected in the two combo boxes.
            frmMap fMap = new frmMap(mapType, hType,  garderelUserControlMapa1.X, garderelUserControlMapa1.net);
            fMap.Show();
        }

        private void garderelUserControlMapa1_DoubleClick(object sender, EventArgs e)
        {
            this.showMap((mapsType)cbColor.SelectedItem, (highType)cbHigh.SelectedItem);
        }
    }
}
