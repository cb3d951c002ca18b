/*
 * Shows the values in a VoronoiNetInducer's L vector as cell heights and colours on a map control
 * and a WPF map panel, and lists the inducer's matrices in data grids. Data flows from L through
 * makeHighVoronoiMAtrix into inducedHigh (shaped like net.neurons), then through
 * makeColorsVoronoiMAtrix into coloresVI, then through makeColorSmoothVI into coloresSmoothVI.
 * Each step reads the field the previous one filled, so this order must hold; makeSmoothHighVI
 * also reads inducedHigh. The two combo boxes choose what the map colours by and what it raises
 * cells by, and pressing Enter in the factor box re-runs both handlers. The file buttons replace
 * powerMatrixG or L, rerun the chain with factor 1 and redraw the WPF panel.
 */
using System;
using System.Windows.Forms;
using SOMComponets.garderel;
using SOMComponets.NET.VoronoiNet;
using SOMComponets.NET;
using CsGL.OpenGL;
using SOMComponets.Templates;
using SOMComponets.Util;
using SOMViBlioSOM;
using SOMComponets.Controls;


namespace SOMComponets.Forms
{
    public partial class frmVoronoiNetInducer : Form
    {
        #region declaraciones
        /// <summary>
        /// Per-neuron heights taken from L, one row per row of net.neurons. Each
        /// makeHighVoronoiMAtrix call allocates a new array here, so the last caller's factor
        /// decides the contents.
        /// </summary>
        float[][] inducedHigh;
        /// <summary>
        /// Neighbour-averaged copy of inducedHigh, built only by makeSmoothHighVI.
        /// </summary>
        float[][] inducedSmoothHigh;
        /// <summary>
        /// Colours derived from inducedHigh. A null value tells cbColor_SelectedIndexChanged to
        /// build them on demand.
        /// </summary>
        coloresFloat[][] coloresVI;
        /// <summary>
        /// Neighbour-averaged copy of coloresVI. A null value triggers an on-demand build, as for
        /// coloresVI.
        /// </summary>
        coloresFloat[][] coloresSmoothVI;
        /// <summary>
        /// Inducer whose M, G, powerMatrixG, O and L arrays feed every grid and map on the form.
        /// </summary>
        VoronoiNetInducer vi;
        #endregion
        #region constructores
        /// <summary>
        /// Reuses an existing inducer and builds no heights or colours up front. Those are created
        /// later by the combo handlers, the first time a Voronoi view is chosen.
        /// </summary>
        public frmVoronoiNetInducer(VoronoiNetInducer vi_, Net net, double[][] X)
        {
            InitializeComponent();
            vi = vi_;
            garderelUserControlMapa1.X = X;
            garderelUserControlMapa1.net = net;
            // The map starts on U-matrix colours and heights, which need nothing from vi.
            garderelUserControlMapa1.setColorMatrix(mapsType.UMATRIX);
            garderelUserControlMapa1.setHighMatriz(highType.UMATRIX);

            cbColor.Items.Add(mapsType.FRECUENCIA);
            cbColor.Items.Add(mapsType.QE);
            cbColor.Items.Add(mapsType.RGBCOLORS);
            cbColor.Items.Add(mapsType.UMATRIX);
            cbColor.Items.Add(mapsType.VORONOIINDUCEDNET);
            cbColor.Items.Add(mapsType.SMOOTHVORONOIINDUCEDNET);
            cbColor.Items.Add(mapsType.WEIGHTEDUMATRIX);
            // InitializeComponent has already wired SelectedIndexChanged, so setting SelectedItem
            // runs cbColor_SelectedIndexChanged now. The U-matrix branch it takes does not touch
            // vi.L.
            cbColor.SelectedItem = mapsType.UMATRIX;
           

            cbHigh.Items.Add(highType.FRECUENCIA);
            cbHigh.Items.Add(highType.QE);
            cbHigh.Items.Add(highType.UMATRIX);
            cbHigh.Items.Add(highType.VORONOIINDUCEDNET);
            cbHigh.Items.Add(highType.SMOOTHVORONOIINDUCEDNET);
            cbHigh.Items.Add(highType.WEIGHTEDUMATRIX);
            // This likewise runs cbHigh_SelectedIndexChanged, whose default branch also resets
            // FactorToNeuron to 1.
            cbHigh.SelectedItem = highType.UMATRIX;

            
           
          

        }

        /// <summary>
        /// Builds a new inducer, then replaces its M, G, powerMatrixG, O and L with the given
        /// arrays. Unlike the other constructor, it builds heights and colours at once and draws
        /// the WPF panel. Neither combo box here offers the smoothed Voronoi entry.
        /// </summary>
        public frmVoronoiNetInducer(Net net, double[][] X, double[][] M, double[][] G, double[][] powerMatrixG, double[] O, double[] L, int powerG,bool buildGWinthD,bool iterateGParam)
        {
            InitializeComponent();

            vi = new VoronoiNetInducer(net, X, powerG, buildGWinthD, iterateGParam);
            vi.M = M;
            vi.G = G;
            vi.powerMatrixG = powerMatrixG;
            vi.O = O;
            vi.L = L;
            // Only the L grid is filled now; the other grids wait for Show Data.
            this.addVectorToDataGrid(this.dataGridViewL, vi.L);
                         

            garderelUserControlMapa1.X = X;
            garderelUserControlMapa1.net = net;
            garderelUserControlMapa1.setColorMatrix(mapsType.UMATRIX);
            garderelUserControlMapa1.setHighMatriz(highType.UMATRIX);


            cbColor.Items.Add(mapsType.FRECUENCIA);
            cbColor.Items.Add(mapsType.QE);
            cbColor.Items.Add(mapsType.RGBCOLORS);
            cbColor.Items.Add(mapsType.UMATRIX);
            cbColor.Items.Add(mapsType.VORONOIINDUCEDNET);
            cbColor.Items.Add(mapsType.WEIGHTEDUMATRIX);
            // As in the other constructor, this selection fires the colour handler before any
            // Voronoi colours exist. That is harmless because U-matrix does not need them.
            cbColor.SelectedItem = mapsType.UMATRIX;

            cbHigh.Items.Add(highType.FRECUENCIA);
            cbHigh.Items.Add(highType.QE);
            cbHigh.Items.Add(highType.UMATRIX);
            cbHigh.Items.Add(highType.VORONOIINDUCEDNET);
            cbHigh.Items.Add(highType.WEIGHTEDUMATRIX);
            cbHigh.SelectedItem = highType.UMATRIX;

            // Order matters: colours read inducedHigh, and the smoothed colours read coloresVI.
            makeHighVoronoiMAtrix(vi.L,1);
            makeColorsVoronoiMAtrix();
            makeColorSmoothVI();

            garderelUserControlMapa1.setM(vi.M);

            this.uCtrPanelMapasWPF1.drawMaps(this.garderelUserControlMapa1.net, this.garderelUserControlMapa1.net.somParameters.distanciaMD, this.garderelUserControlMapa1.X, this.coloresVI,this.coloresSmoothVI);

            
        }


        #endregion

        #region propiedades
        /// <summary>
        /// Exposes the colour grid. A non-null value set here is used as is by the
        /// VORONOIINDUCEDNET colour branch, which rebuilds only when the field is null.
        /// </summary>
        public coloresFloat[][] ColoresVI
        {
            get { return coloresVI; }
            set { coloresVI = value; }
        }
        #endregion

        #region metodos

        /// <summary>
        /// Rebuilds inducedHigh from scratch with the same jagged shape as net.neurons. L must have
        /// at least one entry per neuron. The stride is the current row's length, so the mapping is
        /// only a plain row-major one when all rows are equally long.
        /// </summary>
        private void makeHighVoronoiMAtrix(double[] L, int factor)
        {
            inducedHigh = new float[garderelUserControlMapa1.net.neurons.Length][];

            for (int i = 0; i < garderelUserControlMapa1.net.neurons.Length; i++)
            {
                inducedHigh[i] = new float[garderelUserControlMapa1.net.neurons[i].Length];

            }
            for (int i = 0; i < inducedHigh.Length; i++)
            {
                for (int j = 0; j < inducedHigh[i].Length; j++)
                {
                    // L is read as one flat array, row-major, with the row stride taken from the
                    // row length. With 3 columns, cell [1][2] reads L[5]. The factor scales every
                    // height before it is stored as float.
                    inducedHigh[i][j] = (float)(L[(i * inducedHigh[i].Length) + j] * factor);
                }
            }

        }

        /// <summary>
        /// Averages each height with its existing neighbours, then multiplies by factor. The same
        /// row always adds j-1 and j+1. An even column adds row i-1 at j-1, j and j+1 plus row i+1
        /// at j. An odd column adds row i-1 at j plus row i+1 at j-1, j and j+1. That gives at most
        /// 7 cells, fewer at edges. Example: cell [0][0] with [0][1] and [1][0] gives temp 3, so
        /// heights 3, 6 and 9 average to 6, and factor 2 yields 12.
        /// </summary>
        private void makeSmoothHighVI(int factor)
        {
            inducedSmoothHigh = new float[inducedHigh.Length][];



            for (int i = 0; i < inducedHigh.Length; i++)
            {
                inducedSmoothHigh[i] = new float[inducedHigh[i].Length];
                // temp counts how many cells were summed. It is reset to 1 for each cell, counting
                // the cell itself.
                float temp = 0;
                for (int j = 0; j < inducedHigh[i].Length; j++)
                {
                    inducedSmoothHigh[i][j] = inducedHigh[i][j];
                    temp = 1;
                    if (j - 1 >= 0)
                    {
                        inducedSmoothHigh[i][j] += inducedHigh[i][j - 1];
                        temp++;
                    }
                    if (j + 1 < inducedHigh[i].Length)
                    {
                        inducedSmoothHigh[i][j] += inducedHigh[i][j + 1];
                        temp++;
                    }
                    if (j % 2 == 0)
                    {
                        if (i - 1 >= 0)
                        {
                            inducedSmoothHigh[i][j] += inducedHigh[i - 1][j];
                            temp++;
                            if (j + 1 < inducedHigh[i].Length)
                            {
                                inducedSmoothHigh[i][j] += inducedHigh[i - 1][j + 1];
                                temp++;
                            }
                            if (j - 1 >= 0)
                            {
                                inducedSmoothHigh[i][j] += inducedHigh[i - 1][j - 1];
                                temp++;
                            }
                        }
                        if (i + 1 < inducedHigh.Length)
                        {
                            inducedSmoothHigh[i][j] += inducedHigh[i + 1][j];
                            temp++;
                        }

                    }
                    else
                    {
                        if (i - 1 >= 0)
                        {
                            inducedSmoothHigh[i][j] += inducedHigh[i - 1][j];
                            temp++;
                        }
                        if (i + 1 < inducedHigh.Length)
                        {
                            inducedSmoothHigh[i][j] += inducedHigh[i + 1][j];
                            temp++;
                            if (j + 1 < inducedHigh[i].Length)
                            {
                                inducedSmoothHigh[i][j] += inducedHigh[i + 1][j + 1];
                                temp++;
                            }
                            if (j - 1 >= 0)
                            {
                                inducedSmoothHigh[i][j] += inducedHigh[i + 1][j - 1];
                                temp++;
                            }
                        }


                    }
                    // The division comes before the factor, so the factor scales the average once.
                    // Callers build inducedHigh with factor 1 first so the factor is not applied
                    // twice.
                    inducedSmoothHigh[i][j] = (float)inducedSmoothHigh[i][j] / temp * factor;

                }
            }
        }

        /// <summary>
        /// Maps each height linearly onto a white-to-blue scale. The lowest value gets R=G=B=1, and
        /// the highest gets R=G=0, B=1. A positive factor used to build inducedHigh scales min and
        /// max alike, so it leaves the colours unchanged.
        /// </summary>
        private void makeColorsVoronoiMAtrix()
        {
            // min starts at 0 rather than at the first height, so with all-positive heights the
            // scale still begins at 0. For example, heights from 2 to 4 give min 0 and range 4, so
            // height 2 maps to aux 0.5 and R=G=0.5.
            float min = 0;
            // max starts at the first cell, so all-negative heights still yield a max taken from
            // the data.
            float max = inducedHigh[0][0];
            coloresVI = new coloresFloat[inducedHigh.Length][];
            for (int i = 0; i < inducedHigh.Length; i++)
            {
                coloresVI[i] = new coloresFloat[inducedHigh[i].Length];
                for (int j = 0; j < inducedHigh[i].Length; j++)
                {
                    if (min > inducedHigh[i][j])
                    {
                        min = inducedHigh[i][j];
                    }
                    else if (max < inducedHigh[i][j])
                        max = inducedHigh[i][j];
                }
            }
            float range = max - min;
            float promedio = (max + min) / 2;

           
            
            
            for (int i = 0; i < inducedHigh.Length; i++)
            {
                for (int j = 0; j < inducedHigh[i].Length; j++)
                {
                    coloresFloat value=new coloresFloat();
                    // aux is the height's position between min and max, from 0 to 1. For example,
                    // min 0, max 4 and height 1 give aux 0.25, which becomes R=G=0.75.
                    float aux = (inducedHigh[i][j] - min) / range;
                    value.R = 1 - aux;
                    value.G = 1 - aux;
                    value.B = 1;
                    coloresVI[i][j] = value;
                }
            }
        }

        /// <summary>
        /// Applies the same parity-dependent neighbour average as makeSmoothHighVI to each colour
        /// channel, with no factor. B stays 1 because every input B is 1. It needs coloresVI to be
        /// built first.
        /// </summary>
        private void makeColorSmoothVI()
        {
            coloresSmoothVI = new coloresFloat[coloresVI.Length][];

            for (int i = 0; i < coloresVI.Length; i++)
			{
                coloresSmoothVI[i] = new coloresFloat[coloresVI[i].Length];

                for (int j = 0; j < coloresVI[i].Length; j++)
                {
                    float temp = 0;
                    coloresFloat value = new coloresFloat();
                    value.R += coloresVI[i][j].R;
                    value.G += coloresVI[i][j].G;
                    value.B += coloresVI[i][j].B;
                    temp++;
                    if (j - 1 >= 0)
                    {
                        value.R += coloresVI[i][j - 1].R;
                        value.G += coloresVI[i][j - 1].G;
                        value.B += coloresVI[i][j - 1].B;
                        temp++;
                    }
                    if (j + 1 < coloresVI[i].Length)
                    {
                        value.R += coloresVI[i][j + 1].R;
                        value.G += coloresVI[i][j + 1].G;
                        value.B += coloresVI[i][j + 1].B;
                        temp++;
                    }
                    if (j % 2 == 0)
                    {
                        if (i - 1 >= 0)
                        {
                            value.R += coloresVI[i - 1][j].R;
                            value.G += coloresVI[i - 1][j].G;
                            value.B += coloresVI[i - 1][j].B;
                            temp++;
                            if (j + 1 < coloresVI[i].Length)
                            {
                                value.R += coloresVI[i - 1][j + 1].R;
                                value.G += coloresVI[i - 1][j + 1].G;
                                value.B += coloresVI[i - 1][j + 1].B;
                                temp++;
                            }
                            if (j - 1 >= 0)
                            {
                                value.R += coloresVI[i - 1][j - 1].R;
                                value.G += coloresVI[i - 1][j - 1].G;
                                value.B += coloresVI[i - 1][j - 1].B;
                                temp++;
                            }
                        }
                        if (i + 1 < coloresVI.Length)
                        {
                            value.R += coloresVI[i + 1][j].R;
                            value.G += coloresVI[i + 1][j].G;
                            value.B += coloresVI[i + 1][j].B;
                            temp++;
                        }

                    }
                    else
                    {
                        if (i - 1 >= 0)
                        {
                            value.R += coloresVI[i - 1][j].R;
                            value.G += coloresVI[i - 1][j].G;
                            value.B += coloresVI[i - 1][j].B;
                            temp++;
                        }
                        if (i + 1 < coloresVI.Length)
                        {
                            value.R += coloresVI[i + 1][j].R;
                            value.G += coloresVI[i + 1][j].G;
                            value.B += coloresVI[i + 1][j].B;
                            temp++;
                            if (j + 1 < coloresVI[i].Length)
                            {
                                value.R += coloresVI[i + 1][j + 1].R;
                                value.G += coloresVI[i + 1][j + 1].G;
                                value.B += coloresVI[i + 1][j + 1].B;
                                temp++;
                            }
                            if (j - 1 >= 0)
                            {
                                value.R += coloresVI[i + 1][j - 1].R;
                                value.G += coloresVI[i + 1][j - 1].G;
                                value.B += coloresVI[i + 1][j - 1].B;
                                temp++;
                            }
                        }


                    }
                    value.R=value.R/temp;
                    value.G = value.G / temp;
                    value.B = value.B / temp;

                    coloresSmoothVI[i][j] = value;
                }
            }
        }

        /// <summary>
        /// Adds one column per entry of row 0 and one row per matrix row, with headers N0, N1 and
        /// so on. Nothing is cleared first, so each call appends more columns and rows. A matrix
        /// with no rows throws at matrix[0], and no row may be longer than row 0.
        /// </summary>
        private void addMatrixToDataGrid(DataGridView dtView, double[][] matrix)
        {
           
            for (int i = 0; i < matrix[0].Length; i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = "N" + i;
                col.Name = "N" + i;
                dtView.Columns.Add(col);

            }

            // Rows.Add with a count adds that many empty rows in one call, which the index loop
            // below then fills.
            dtView.Rows.Add(matrix.Length);


            for (int i = 0; i < matrix.Length; i++)
            {
                dtView.Rows[i].HeaderCell.Value = "N" + i;
                for (int j = 0; j < matrix[i].Length; j++)
                {
                    dtView.Rows[i].Cells[j].Value = matrix[i][j];
                }

            }
        }

        /// <summary>
        /// Shows the vector as a single row with one column per element, headed N0, N1 and so on.
        /// As with matrices, existing columns and rows are kept and new ones appended.
        /// </summary>
        private void addVectorToDataGrid(DataGridView dtView, double[] vector)
        {
            for (int i = 0; i < vector.Length; i++)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.HeaderText = "N" + i;
                col.Name = "N" + i;
                dtView.Columns.Add(col);

            }
            DataGridViewRow r = new DataGridViewRow();

            dtView.Rows.Add(1);

            
            for (int j = 0; j < vector.Length; j++)
            {
                dtView.Rows[0].Cells[j].Value = vector[j];
            }
        }
        
        /// <summary>
        /// Removes rows only; the columns added by the fill methods stay in place.
        /// </summary>
        private void clearDataGrid(DataGridView dtView)
        {
            dtView.Rows.Clear();
        }
        #endregion

        private void dataGridViewG_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Chooses what the map is coloured by. The two Voronoi entries pass a precomputed colour
        /// grid. The weighted U-matrix entry passes heights scaled by the factor as a weight matrix
        /// and then names the type. Every other entry passes the enum straight through.
        /// </summary>
        private void cbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            mapsType temp = (mapsType)cbColor.SelectedItem;
            if (temp == mapsType.VORONOIINDUCEDNET)
            {
                if (coloresVI == null)
                {
                    // An on-demand build uses factor 1 and replaces inducedHigh, discarding any
                    // factor applied to it earlier by the height handler.
                    makeHighVoronoiMAtrix(vi.L, 1);
                    makeColorsVoronoiMAtrix();
                }
                garderelUserControlMapa1.setColorMatrix(coloresVI);
                garderelUserControlMapa1.Refresh();
            }
            else if (temp == mapsType.SMOOTHVORONOIINDUCEDNET)
            {
                if (coloresSmoothVI == null)
                {
                    makeHighVoronoiMAtrix(vi.L, 1);
                    makeColorsVoronoiMAtrix();
                    makeColorSmoothVI();
                }
                garderelUserControlMapa1.setColorMatrix(coloresSmoothVI);
                garderelUserControlMapa1.Refresh();
            }
            else if (temp == mapsType.WEIGHTEDUMATRIX)
            {
                // A bad factor is reported in a message box and the view is left as it was.
                int factor;
                try
                {
                    // Convert.ToInt16 throws FormatException on non-numeric text and
                    // OverflowException outside -32768 to 32767.
                    factor = Convert.ToInt16(txtFactor.Text);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                    return;
                }

                makeHighVoronoiMAtrix(vi.L,factor);
                
                garderelUserControlMapa1.setWeightMatrix(inducedHigh);
                garderelUserControlMapa1.setColorMatrix(temp);
                garderelUserControlMapa1.Refresh();
            }
            else
            {
                garderelUserControlMapa1.setColorMatrix(temp);
                garderelUserControlMapa1.Refresh();
            }
        }

        /// <summary>
        /// Chooses the source for cell heights. Only the VORONOIINDUCEDNET branch sets
        /// FactorToNeuron to the factor, and the default branch resets it to 1. The weighted and
        /// smoothed branches leave it as it was.
        /// </summary>
        private void cbHigh_SelectedIndexChanged(object sender, EventArgs e)
        {
            highType temp = (highType)cbHigh.SelectedItem;
           

            if (temp == highType.VORONOIINDUCEDNET)
            {
                try
                {
                    int factor = Convert.ToInt16(txtFactor.Text);
                    makeHighVoronoiMAtrix(vi.L,factor);
                    garderelUserControlMapa1.FactorToNeuron = factor;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.ToString());
                }

                garderelUserControlMapa1.setHighMatriz(inducedHigh);
               
            }
            else if (temp == highType.WEIGHTEDUMATRIX)
            {
                // Parse or build errors here are dropped silently. The map still switches to the
                // weighted U-matrix, using the weight matrix set before.
                try
                {
                    int factor = Convert.ToInt16(txtFactor.Text);

                    makeHighVoronoiMAtrix(vi.L, factor);
                    garderelUserControlMapa1.setWeightMatrix(inducedHigh);
                }
                catch (Exception)
                {
                }
                garderelUserControlMapa1.setHighMatriz((highType)cbHigh.SelectedItem);
            }
            else if(temp == highType.SMOOTHVORONOIINDUCEDNET)
            {
                    // A bad factor is reported in a message box and the view is left as it was.
                    int factor;
                    try
                    {
                        factor = Convert.ToInt16(txtFactor.Text);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.ToString());
                        return;
                    }
                    // The base heights are built at factor 1 so that makeSmoothHighVI applies the
                    // factor exactly once.
                    makeHighVoronoiMAtrix(vi.L, 1);
                    makeSmoothHighVI(factor);
                    garderelUserControlMapa1.setHighMatriz(inducedSmoothHigh);
                     
            }
            else
            {
                garderelUserControlMapa1.setHighMatriz((highType)cbHigh.SelectedItem);
                garderelUserControlMapa1.FactorToNeuron = 1;
            }

            // Runs for every branch except the smoothed one's early return on a bad factor.
            garderelUserControlMapa1.Refresh();
        }

        /// <summary>
        /// CheckOnClick toggles Checked before Click is raised, so the new state is copied into the
        /// static GLUserControl.prof, which is shared by all instances.
        /// </summary>
        private void highToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GLUserControl.prof = highToolStripMenuItem.Checked;
        }

        private void txtFactor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                try
                {
                    int factor = Convert.ToInt16(txtFactor.Text);
                    makeHighVoronoiMAtrix(vi.L, factor);
                    cbHigh_SelectedIndexChanged(sender, e);
                    cbColor_SelectedIndexChanged(sender, e);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Unlike Flatmap below, drawGraph is set on this map control only.
        /// </summary>
        private void nodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            garderelUserControlMapa1.drawGraph = nodesToolStripMenuItem.Checked;
        }

        private void flatNeuronsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This sets a static member shared by all GARDERELUserControlMapa instances.
            GARDERELUserControlMapa.Flatmap = flatNeuronsToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Wired to the Open G button. It loads a matrix into powerMatrixG, not into G, and then
        /// calls vi.reBuildL() before reading vi.L. The chain then reruns at factor 1, and the WPF
        /// panel is cleared and redrawn. Cancelling the dialog changes nothing.
        /// </summary>
        private void btnX_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                ReadFile rd = new ReadFile();
                vi.powerMatrixG = rd.readM2(openFileDialog1.FileName);
                vi.reBuildL();
                // Appends to the L grid rather than replacing its contents.
                addVectorToDataGrid(dataGridViewL, vi.L);
                makeHighVoronoiMAtrix(vi.L, 1);
                makeColorsVoronoiMAtrix();
                makeColorSmoothVI();
                
                garderelUserControlMapa1.setM(vi.M);

                this.uCtrPanelMapasWPF1.ClearMaps();
                this.uCtrPanelMapasWPF1.drawMaps(this.garderelUserControlMapa1.net, this.garderelUserControlMapa1.net.somParameters.distanciaMD, this.garderelUserControlMapa1.X, this.coloresVI, this.coloresSmoothVI);

                             

            }
        }

        /// <summary>
        /// Writes vi.G, not powerMatrixG, to the chosen file. Cancelling the dialog writes nothing.
        /// </summary>
        private void btnSaveG_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                (new SOMComponets.Util.ReadSavePoints()).savePoints(saveFileDialog1.FileName, this.vi.G);
            }
        }

        /// <summary>
        /// Replaces L from the chosen file without calling reBuildL, then reruns the chain at
        /// factor 1 and redraws. The new L must have at least one entry per neuron.
        /// </summary>
        private void btnOpenL_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                ReadFile rd = new ReadFile();
                vi.L = rd.readLaL(openFileDialog1.FileName);
               
                makeHighVoronoiMAtrix(vi.L, 1);
                makeColorsVoronoiMAtrix();
                makeColorSmoothVI();

                garderelUserControlMapa1.setM(vi.M);

                this.uCtrPanelMapasWPF1.ClearMaps();
                this.uCtrPanelMapasWPF1.drawMaps(this.garderelUserControlMapa1.net, this.garderelUserControlMapa1.net.somParameters.distanciaMD, this.garderelUserControlMapa1.X, this.coloresVI, this.coloresSmoothVI);

            }
        }

        /// <summary>
        /// Fills all five grids from the inducer's current arrays. Repeated presses append further
        /// columns and rows to each grid.
        /// </summary>
        private void btnShowData_Click(object sender, EventArgs e)
        {
            this.addMatrixToDataGrid(this.dataGridViewM, vi.M);
            this.addMatrixToDataGrid(this.dataGridViewG, vi.G);
            this.addMatrixToDataGrid(this.dataGridViewPowG, vi.powerMatrixG);
            this.addVectorToDataGrid(this.dataGridViewO, vi.O);
            this.addVectorToDataGrid(this.dataGridViewL, vi.L);
        }
    }
}
