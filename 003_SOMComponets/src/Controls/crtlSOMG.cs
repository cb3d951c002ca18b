/*
 * A Windows Forms user control for building, training and inspecting self-organizing maps. Data
 * comes in through setPoints, the Data property or cargarMAtriz and is stored in X. X is shared
 * with the LabSOM display control, which owns the current net, and with the active SOMTrainer.
 * init reads the map size and the checked algorithm from the toolbar, builds the net and a
 * matching trainer, and links the trainer to the display. train then runs it and induces the Mapas
 * object. The tab handlers fill the other views from garderelUserControl.net when their tab is
 * opened, so data must be loaded before init, and init must run before training or opening the net
 * views.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SOMComponets.Util;
using SOMComponets.NET;
using SOMComponets.Forms;
using SOMComponets.NET.MultiSOM;
using SOMComponets.NET.Mapas;
using System.Collections;
using MineriaDatos.AlgoritmosEntrenamiento;
using ComponentesGraficosWPF.Labels;
using SOMComponets.NET.GHRBatchMap;

namespace SOMComponets.Controls
{
    public partial class crtlSOMG : UserControl
    {
        /// <summary>
        /// Id of the point list now held by garderelUserControl. A value of 0 means no list has
        /// been built yet, so drawPoints and drawPointsND skip the delete on their first call.
        /// </summary>
        private uint listPoints = 0;
        /// <summary>
        /// Same role as listPoints, but for the list drawn on garderelUserControlVBlio by
        /// drawPointsND2.
        /// </summary>
        private uint listPointsViBlioSOM = 0;

        /// <summary>
        /// Data rows. X[0].Length is taken as the dimension of every row throughout the control, so
        /// an empty array makes most readers throw.
        /// </summary>
        private double[][] X;
        /// <summary>
        /// Names of the components. setPoints fills them as "X0".."Xn-1", while cargarMAtriz takes
        /// them from the file. init copies them into net.ComponentNames.
        /// </summary>
        public String[] componentNames;
        private String[] dataNames;//etiquetas verticales y horizonales, son de la misma cardinalidak que el conjunto
        /// <summary>
        /// Repaint count parsed with Convert.ToInt16 from the "Repaint every" box. A non-zero value
        /// forces per-sample training in preparTrain.
        /// </summary>
        int samples;

        /// <summary>
        /// Built by the MultiSOM button from the current net. The level combo reads its maps list
        /// by index.
        /// </summary>
        private MultiSOM multiSOM;
        /// <summary>
        /// Built after train finishes. The Net Data, Maps_2 and Clustering handlers also create it
        /// when it is still null.
        /// </summary>
        private Mapas mapas;
        /// <summary>
        /// Filled only after a GHRBatchMap training. Index k matches item "Layerk" in
        /// comboBoxGHRBatchMap.
        /// </summary>
        private ArrayList layersOfGHRBatchMap;

        /// <summary>
        /// Default trainer until init replaces it with the type chosen in the Type menu.
        /// </summary>
        SOMTrainer somTrainer = new SOMTrainer();
        /// <summary>
        /// Copied into each net created by init or som1_Changed, and passed to som1 in
        /// drawPointsND2.
        /// </summary>
        public String dataStruncture="none";

        /// <summary>
        /// The three component indices drawn as x, y and z. It starts as the first three and is
        /// changed by the cbX combos or the coordinate dialog.
        /// </summary>
        int[] coordToGraph = { 0, 1, 2 };

        public crtlSOMG()
        {
            // The trainer's status label is linked after InitializeComponent has created it. Only
            // the label is linked here; the display link is made by linkSOMTrainerWithControls
            // once init creates a trainer.
            InitializeComponent();
            somTrainer.setToolLabels(toolStripStatusLabelBatchIteration);
        }

        /// <summary>
        /// Loads new points and redraws them. With a net present, the dimension check runs first,
        /// and if the user declines nothing changes. Only this branch can call init when initNet is
        /// true. Without a net, null input is ignored and no net is created.
        /// </summary>
        public void setPoints(double[][] puntos, bool initNet)
        {
            if (SOMNet != null)
            {
                if (validateDimension(puntos))
                {
                    dataGenerator dg = new dataGenerator();
                    X = dg.revuelve(puntos);
                    // X refers to the caller's array itself, not a copy. The same reference is
                    // given to the display control and, below, to the trainer.
                    X = puntos;
                    garderelUserControl.X = X;

                    //nombres de las n coordenadas a manejar
                    componentNames = new String[X[0].Length];
                    // One generated name per column. For example, 4-column data gives X0, X1, X2
                    // and X3.
                    for (int i = 0; i < X[0].Length; i++)
                        componentNames[i] = "X" + i;
                    ///////////////////////////////////
                    //nombres de las m etiquetas creadas m>=d
                    somTrainer.X = X;
                    // One generated name per row, so the row count m is at least the number of
                    // names d.
                    dataNames = new String[X.Length];
                    for (int i = 0; i < X.Length; i++)
                        dataNames[i] = "x" + i;

                    garderelUserControl.X_names = dataNames;

                    if (initNet)
                    {
                        // init must follow the X assignment because it reads X[0].Length for the
                        // net dimension and hands X to the new trainer.
                        init();
                    }

                    // The component combos are refilled only for more than 3 components. With 3 or
                    // fewer they keep their previous items.
                    if (puntos[0].Length > 3)
                    {
                        fillCombosAndSelected();
                    }


                    // Redraws using the components in coordToGraph and refreshes the ViBlio copy.
                    drawPointsND();
                }
            }
            else
            {
                // No net exists yet, so there is no dimension check and no init. The trainer still
                // receives X so a later init finds it.
                if (puntos != null)
                {
                    dataGenerator dg = new dataGenerator();
                    X = dg.revuelve(puntos);
                    X = puntos;
                    garderelUserControl.X = X;
                    //nombres de las n coordenadas a manejar
                    componentNames = new String[X[0].Length];
                    for (int i = 0; i < X[0].Length; i++)
                        componentNames[i] = "X" + i;
                    ///////////////////////////////////
                    //nombres de las m etiquetas creadas m>=d
                    dataNames = new String[X.Length];
                    for (int i = 0; i < X.Length; i++)
                        dataNames[i] = "x" + i;

                    garderelUserControl.X_names = dataNames;
                    somTrainer.X = X;

                    if (puntos[0].Length > 3)
                    {
                        fillCombosAndSelected();
                    }

                    drawPointsND();
                }
            }
        }

        /// <summary>
        /// Returns true when there is no net or when the column count equals net.ne. On a mismatch
        /// the user is asked, and only a Yes returns true.
        /// </summary>
        private bool validateDimension(double[][] puntos)
        {
            if (SOMNet != null && puntos[0].Length != SOMNet.ne)
            {
                DialogResult res = MessageBox.Show(this, "The data's dimension is diferent of the net's. If you continue I have to create another SOM with the data's dimension, ¿Do you want to continue?", "Diferente dimension", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res.Equals(DialogResult.Yes))
                {
                    return true;
                }
                else
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the trainer's quantization error list. The Errors tab draws it as a graph and
        /// lists it in listBoxVQ.
        /// </summary>
        public ArrayList getVQE()
        {
            return somTrainer.VQE;
        }

        /// <summary>
        /// Same result as the SOMNet getter: the net held by the LabSOM display control.
        /// </summary>
        public Net getNet()
        {
            return garderelUserControl.net;
        }

        /// <summary>
        /// Indices at or above TabCount are ignored. A valid index triggers
        /// tabControl_SelectedIndexChanged, which fills the chosen view.
        /// </summary>
        public void selectTab(int s)
        {
            if (s < tabControl.TabCount)
            {
                tabControl.SelectedIndex = s;
            }
        }

        /// <summary>
        /// Has no backing field of its own. Setting it replaces the net drawn by
        /// garderelUserControl, so every method that reads garderelUserControl.net sees the new
        /// value.
        /// </summary>
        public Net SOMNet
        {
            set
            {
                garderelUserControl.net = value;
            }
            get
            {
                return garderelUserControl.net;
            }
        }

        public void setNet(Net net_)
        {
            this.garderelUserControl.net = net_;
        }

        /// <summary>
        /// The setter pushes the array to X, the display control and the trainer. Points are drawn
        /// with drawPoints, which uses whole rows rather than coordToGraph. Assigning null clears
        /// the three holders, but the previous point list is neither deleted nor redrawn.
        /// </summary>
        public double[][] Data
        {
            set
            {
                X = value;
                garderelUserControl.X = value;
                somTrainer.X = value;
                if (value != null)
                {
                    drawPoints();
                    sincronizeNE();                    
                }
            }
            get { return X; }
        }

        public Mapas Mapas
        {
            get { return mapas; }
            set { mapas = value; }
        }

        /// <summary>
        /// Replaces the trainer without linking it. linkSOMTrainerWithControls connects the display
        /// control and the status label.
        /// </summary>
        public void setSOMTrainer(SOMTrainer SOMTrainer_)
        {
            this.somTrainer = SOMTrainer_;

        }

        public SOMTrainer SOMTrainer
        {
            get
            {
                return somTrainer;
            }
        }

        /// <summary>
        /// Every trainer built by init passes through here, so each one draws on
        /// garderelUserControl and reports its iteration to the status bar.
        /// </summary>
        public void linkSOMTrainerWithControls()
        {
            somTrainer.garderelUserControl = garderelUserControl;
            somTrainer.setToolLabels(toolStripStatusLabelBatchIteration);
        }

        /// <summary>
        /// Checks, in order, that data is loaded, that a net exists, and that the net dimension ne
        /// equals the row length. The first failing check shows its warning and returns false.
        /// </summary>
        private bool validateContext()
        {
            if (X != null)
            {
                if (garderelUserControl.net != null)
                {
                    if (garderelUserControl.net.ne == X[0].Length)
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("The dimension of reference vectors and the data does not correspond", "Validating", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("The net have not been initialized", "Validating", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                MessageBox.Show("There is not data loaded", "Validating", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

        }

        /// <summary>
        /// Replaces the displayed point list. The old list is deleted, a new list is opened, every
        /// row is drawn as a CVector of its full length, and the list is closed. The new id is
        /// stored so the next call can delete it.
        /// </summary>
        private void drawPoints()
        {
            //delete the list builded before
            if (listPoints != 0)
                garderelUserControl.delLista(listPoints);

            //create a new list for the annimation and more
            uint listPoints_ = garderelUserControl.Initlista();
            for (int i = 0; i < X.Length; i++)
            {

                CVector p = new CVector(X[i]);
                garderelUserControl.drawPoint(p);
            }
            garderelUserControl.endLista(listPoints_);            
            garderelUserControl.Refresh();

            // The id is saved only after endLista, so a later call deletes a complete list.
            listPoints = listPoints_;
        }

        private void toolStripButtonInit_Click(object sender, EventArgs e)
        {
            if (X != null)
            {
                // Rebuilds the net and trainer from the current toolbar settings. Any earlier
                // training is discarded.
                init();
            }
            else
            {
                MessageBox.Show("You must load or Generate data first", "Data Needed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        private void sincronizeNE()
        {
        }

        /// <summary>
        /// Creates a square net of side ns with ne components through the display control, then
        /// offsets it into a hexagonal layout. It then creates the trainer matching getSOMType.
        /// Each branch gives the trainer X and links it to the controls. Finally the net receives
        /// the data structure and component names, which may be null if no data was ever loaded.
        /// </summary>
        private void init()
        {
            double a = Convert.ToDouble(toolStripTextBoxNS.Text);

            // Without data the net defaults to 3 components.
            int ne = 3;//default dimension of 
            if (X != null)
            {
                ne = X[0].Length;//get the dimension of values
            }

            // The default text "20" gives a 20 by 20 grid. Non-numeric text makes Convert.ToInt32
            // throw a FormatException.
            int ns = Convert.ToInt32(toolStripTextBoxNS.Text);
            int type_SOM = getSOMType();

            garderelUserControl.initNet(ne, ns, randomToolStripMenuItem.Checked, type_SOM);
            // Runs right after initNet so the new neurons get hexagonal graphical positions before
            // anything is drawn.
            hacerHexagonalLaMalla();
            if (type_SOM == 0)
            {
                somTrainer = new SOMTrainer();
                somTrainer.X = X;
                linkSOMTrainerWithControls();
            }
            else if (type_SOM == 1)
            {
                somTrainer = new NET.Batch.BatchSOMTrainer();
                somTrainer.X = X;
                linkSOMTrainerWithControls();
            }
            else if (type_SOM == 2)
            {
                somTrainer = new NET.FBatch.FBatchSOMTrainer();
                somTrainer.X = X;
                linkSOMTrainerWithControls();
            }
            else if (type_SOM == 3)
            {
                // IBatch needs extra parameters. The trainer is built from the dialog's fields
                // once the dialog closes.
                frmIBatchParams f = new frmIBatchParams();
                f.ShowDialog();

                somTrainer = new NET.IBatch.IBatchSOMTrainer(f.iteratiosG, f.buildGWinthD, f.updateWinthVoronois, f.updateWithPowInD);
                somTrainer.X = X;
                linkSOMTrainerWithControls();
            }
            else if (type_SOM == 4)
            {
                somTrainer = new NET.MGBatch.MGBatchSOMTrainer();
                somTrainer.X = X;
                linkSOMTrainerWithControls();
            }
            else if (type_SOM == 5)
            {
                // This trainer receives the display control itself in its constructor, besides the
                // link made below.
                somTrainer = new GHRBatchMapTrainer(garderelUserControl);
                somTrainer.X = X;
                linkSOMTrainerWithControls();
            }
            garderelUserControl.net.dataStruncture = this.dataStruncture;
            garderelUserControl.net.ComponentNames = componentNames;
        }

        /// <summary>
        /// Returns the first checked Type item in menu order, from 0 for Basic to 5 for GHRBMap. If
        /// Basic and Batch are both checked it returns 0. With nothing checked it falls back to 1,
        /// Batch.
        /// </summary>
        private int getSOMType()
        {
            if (this.basicSOMToolStripMenuItem.Checked)
                return 0;
            if (this.batchSOMToolStripMenuItem.Checked)
                return 1;
            if (this.fuzzyBatchSOMToolStripMenuItem.Checked)
                return 2;
            if (this.iBatchToolStripMenuItem.Checked)
                return 3;
            if (this.mGBatchToolStripMenuItem.Checked)
                return 4;
            if (this.gHRBMToolStripMenuItem.Checked)
                return 5;
            return 1;

        }

        private void toolStripButtonParameters_Click(object sender, EventArgs e)
        {
            if (garderelUserControl.net != null)
            {
                // The dialog gets the live net, so parameter changes apply to the next training
                // without another init.
                frmParametersSOM f = new frmParametersSOM(garderelUserControl.net);
                f.ShowDialog(this);
            }
            else
            {
                MessageBox.Show("The net is not initialized", "Null", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Runs training either on the UI thread or on a worker thread, depending on the Training
        /// menu. The GHRBatchMap layer check runs as soon as that call returns. With the thread
        /// option, training may still be running at that point.
        /// </summary>
        private void toolStripButtonTrain_Click(object sender, EventArgs e)
        {
            if (threadToolStripMenuItem.Checked)
            {
                trainAtDiferentThred();
            }
            else
            {
                train();
            }
            // Matches the trainer's algorithm name exactly. Only GHRBatchMapTrainer is cast here.
            if (somTrainer.algorithm.Equals("GHRBatchMap"))
            {
                comboBoxGHRBatchMap.Enabled = true;
                comboBoxGHRBatchMap.Items.Clear();
                // The layers list is kept so the layer combo can later swap garderelUserControl.net to
                // a chosen layer. The index in the combo matches the index in this list.
                layersOfGHRBatchMap = ((GHRBatchMapTrainer)somTrainer).layers;
                for (int i = 0; i < layersOfGHRBatchMap.Count; i++)
                {
                    comboBoxGHRBatchMap.Items.Add("Layer" + i);
                }
            }
        }

        /// <summary>
        /// Validates, prepares with all samples (preparTrain may still override this), and times
        /// the training. The progressive option picks the training variant. The Maps view is then
        /// induced with the net's distance.
        /// </summary>
        private void train()
        {
            if (validateContext())
            {

                preparTrain(true);

                DateTime t1 = DateTime.Now;

                if (progresiveToolStripMenuItem.Checked)
                {
                    somTrainer.trainShowingProgessivelyComponents();
                }
                else
                {
                    somTrainer.train();
                }

                DateTime t2 = DateTime.Now;

                // TimeSpan.Seconds is only the seconds part of the interval, from 0 to 59. For
                // example, a 75-second run shows 15.
                toolStripStatusLabelBatchIteration.Text = "" + (t2 - t1).Seconds;

                //inducción del mapa                
                mapas = new Mapas(garderelUserControl.net, garderelUserControl.net.somParameters.distanciaMD);


                garderelUserControl.Refresh();
            }
        }

        /// <summary>
        /// Starts training on a new thread and returns without waiting for it to finish. The thread
        /// runs either the progressive method or trainWithOutDraw. mapas is assigned from that
        /// thread when it ends.
        /// </summary>
        private void trainAtDiferentThred()
        {
                if (validateContext())
                {
                    preparTrain(true);

                    ThreadStart entrena;

                    if (progresiveToolStripMenuItem.Checked)
                    {
                        entrena = somTrainer.trainShowingProgessivelyComponents;
                    }
                    else
                    {
                        entrena = somTrainer.trainWithOutDraw;
                    }
                    // As in train(), the maps are induced again once the training ends.
                    Thread trThred = new Thread(delegate() { entrena(); mapas = new Mapas(garderelUserControl.net, garderelUserControl.net.somParameters.distanciaMD); });
                    trThred.Start();
                    // Busy-waits only until the thread reports itself alive. The short sleep then
                    // gives it a slice of time before the handler returns.
                    do
                    {
                    }
                    while (!trThred.IsAlive);
                    Thread.Sleep(1);
                }
        }

        private void progresiveToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Advances training by the number of samples in the repaint box. A value of 0 is rejected
        /// with a message. Values above 32767 make Convert.ToInt16 throw an OverflowException.
        /// </summary>
        private void stepOneSample()
        {
            samples = Convert.ToInt16(toolStripTextBoxSamplesToRepaint.Text);
            if (this.samples == 0)
            {
                MessageBox.Show("You must enter the number of samples to repaint");
                return;
            }

            preparTrain(false);
            somTrainer.stepOneSample();
        }

        /// <summary>
        /// Asks for a whole pass. A non-zero repaint count still turns this into a per-sample step
        /// inside preparTrain.
        /// </summary>
        private void stepAllSamples()
        {
            preparTrain(true);
            somTrainer.stepAllSamples();
        }

        /// <summary>
        /// Passes the iteration count and repaint count to the trainer, then sets k-means options
        /// on Batch trainers. With the default "1000" in the repaint box, allSam becomes false
        /// whatever the caller passed. Only "0" keeps the caller's value.
        /// </summary>
        private void preparTrain(bool allSam)
        {
            int iteraciones = Convert.ToInt32(this.toolStripTextBoxIter.Text);
            samples = Convert.ToInt16(this.toolStripTextBoxSamplesToRepaint.Text);
            if (samples != 0)
            {
                allSam = false;
            }
            somTrainer.preparTraning(iteraciones, allSam, samples);
            //if the algorithm used is Batch SoM
            if (somTrainer is NET.Batch.BatchSOMTrainer)
            {
                if (this.kMeansToolStripMenuItem.Checked)
                {
                    // Number of k-means iterations from the submenu box, "2" by default, parsed as
                    // Int16.
                    int k = Convert.ToInt16(this.toolStripTextBoxIterOfKMeans.Text);
                    ((NET.Batch.BatchSOMTrainer)somTrainer).doKameasIter = k;

                    ((NET.Batch.BatchSOMTrainer)somTrainer).doKmeans = true;

                }
                else
                    ((NET.Batch.BatchSOMTrainer)somTrainer).doKmeans = false;
            }
        }

        private void toolStripButtonStepAll_Click(object sender, EventArgs e)
        {
            if (validateContext())
            {
                // Only the menu check mark is cleared here. The display's RotateDuringTraining
                // flag is set in the item's Click handler, and setting Checked from code does not
                // raise Click.
                rotateDuringTrainingToolStripMenuItem1.Checked = false;
                stepAllSamples();
            }

        }

        private void toolStripButtonStepSome_Click(object sender, EventArgs e)
        {
            if (validateContext())
            {
                rotateDuringTrainingToolStripMenuItem1.Checked = false;
                stepOneSample();
            }
        }

        /// <summary>
        /// Reorders X with revuelve and passes it through setPoints without init, so names, combos
        /// and drawings are rebuilt. With a net present, setPoints checks the dimension again.
        /// </summary>
        private void toolStripButtonMix_Click(object sender, EventArgs e)
        {
            if (X != null)
            {
                //procede
                dataGenerator dg = new dataGenerator();
                X = dg.revuelve(X);
                setPoints(X, false);
            }
            else
            {
                MessageBox.Show("There is not data loaded", "Null", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void blackWhiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With CheckOnClick the item already has its new state here. Unchecked means a black
            // background and checked means white, as the tooltip says.
            garderelUserControl.B_W = blackWhiteToolStripMenuItem.Checked;
        }

        private void rGBModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            garderelUserControl.RGBMode = rGBModeToolStripMenuItem.Checked;
            // Redraws the points through setPoints so they use the new color mode.
            setPoints(X, false);
        }

        private void toolStripTextBoxSamplesToRepaint_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter closes the Training drop-down. The typed value is read later by preparTrain.
            if (e.KeyChar == '\r')
            {
                toolStripDropDownButton1.HideDropDown();
            }
        }

        private void rotateDuringTrainingToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            garderelUserControl.RotateDuringTraining = rotateDuringTrainingToolStripMenuItem1.Checked;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {

            // The image is written only when the dialog returns OK. The wait cursor covers the
            // write.
            if (saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {

                this.Cursor = Cursors.WaitCursor;
                garderelUserControl.saveImageGL(saveFileDialog1.FileName);
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Makes the Type items act as a single choice by unchecking every item except the sender.
        /// CheckOnClick has already toggled the sender, so clicking the item that is already
        /// checked leaves none checked, and getSOMType then falls back to Batch. The foreach casts
        /// every drop-down item to ToolStripMenuItem.
        /// </summary>
        private void uncheckNotSelectedAlgorithms(object sender)
        {
            foreach (ToolStripMenuItem tsi in toolStripSplitButton1.DropDownItems)
            {
                if (!tsi.Equals(sender))
                    tsi.Checked = false;
            }
        }

        private void basicSOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uncheckNotSelectedAlgorithms(sender);
            setIter();
        }
        private void batchSOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uncheckNotSelectedAlgorithms(sender);
            setIter();
        }

        private void mGBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uncheckNotSelectedAlgorithms(sender);
            setIter();
        }
        /// <summary>
        /// Basic SOM trains per sample, so it gets 50000 iterations. Every other type gets 50.
        /// </summary>
        private void setIter()
        {
            if (this.basicSOMToolStripMenuItem.Checked)
                toolStripTextBoxIter.Text = "" + 50000;
            else
                toolStripTextBoxIter.Text = "" + 50;
        }

        private void toolStripTextBoxIterOfKMeans_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                toolStripDropDownButton1.HideDropDown();
            }
        }

        /// <summary>
        /// K-means is only used with BatchSOMTrainer. If it is checked while Batch is not, the user
        /// either switches to Batch or k-means is turned off and Basic is checked. Unchecking
        /// k-means inside this handler raises the event again, but the check is then false, so no
        /// second dialog appears.
        /// </summary>
        private void kMeansToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            if (kMeansToolStripMenuItem.Checked && !batchSOMToolStripMenuItem.Checked)
            {
                DialogResult dr = MessageBox.Show("You have chosen k-means refinenment but you have not chosen the Batch SOM, do you want to select it?", "K-Means applys only to Batch SOM", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr.Equals(DialogResult.Yes))
                {
                    batchSOMToolStripMenuItem.Checked = true;
                    // Only Basic is unchecked. Another checked type later in the menu order still
                    // loses to Batch in getSOMType.
                    basicSOMToolStripMenuItem.Checked = false;
                    setIter();
                }
                else
                {
                    kMeansToolStripMenuItem.Checked = false;
                    // Basic is first in getSOMType's order, so it wins even if other types stay
                    // checked.
                    basicSOMToolStripMenuItem.Checked = true;
                    setIter();
                }
            }
            toolStripDropDownButton1.HideDropDown();
        }

        /// <summary>
        /// Builds a MultiSOM with the typed number of levels from the current net. The level combo
        /// is then filled with 0..levels-1; the default "6" gives 0 to 5.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int levels = Convert.ToInt16(toolStripTextBoxLevels.Text);

            multiSOM = new MultiSOM(levels, SOMNet);

            toolStripComboBoxMultiSOMLevelSelector.Items.Clear();
            for (int i = 0; i < levels; i++)
            {
                toolStripComboBoxMultiSOMLevelSelector.Items.Add(i);
            }
            this.Cursor = Cursors.Default;
        }

        private void toolStripComboBoxMultiSOMLevelSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item is the boxed level number. It indexes multiSOM.maps, and that map
            // becomes the displayed net.
            SOMNet = (Net)multiSOM.maps[(int)toolStripComboBoxMultiSOMLevelSelector.SelectedItem];
            
            garderelUserControl.Refresh();

            // Redraws the Components view for the new level, passing 1 where the Components tab
            // passes the "# Comp" value.
            this.usrCtrlMaps.setElemntsAndDraw(Data, SOMNet, 1);
        }

        /// <summary>
        /// Reads the inducer parameters, including Alfa, from a modal dialog. It builds the Voronoi
        /// net on the current net and data, runs the induction, and then shows the result form
        /// without blocking.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {


            this.Cursor = Cursors.WaitCursor;
            frmVInducerParams f = new frmVInducerParams();
            f.ShowDialog();

            NET.VoronoiNet.VoronoiNetInducer vni = new NET.VoronoiNet.VoronoiNetInducer(garderelUserControl.net, garderelUserControl.X, f.iteratiosG, f.BuildGWinthD, f.Alfa, f.IterateG);
            vni.induceVoronioNet();
            frmVoronoiNetInducer frm = new frmVoronoiNetInducer(vni,garderelUserControl.net,garderelUserControl.X);
            frm.Show(this);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Unlike the IV button, this builds the inducer without Alfa and does not call
        /// induceVoronioNet before handing it to the form.
        /// </summary>
        private void toolStripButtonVISIN_Click(object sender, EventArgs e)
        {
             this.Cursor = Cursors.WaitCursor;

            frmVInducerParams f = new frmVInducerParams();
            f.ShowDialog();

            NET.VoronoiNet.VoronoiNetInducer vni = new NET.VoronoiNet.VoronoiNetInducer(garderelUserControl.net, garderelUserControl.X, f.iteratiosG, f.BuildGWinthD, f.IterateG);
            frmVoronoiNetInducer frm = new frmVoronoiNetInducer(vni, garderelUserControl.net, garderelUserControl.X);
            frm.Show(this);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads a matrix file into X along with its column and row labels, refills the combos and
        /// redraws. The trainer's X is not set here; init assigns it when the net is created. Any
        /// exception, including one from drawing, is shown in a message box.
        /// </summary>
        public void cargarMAtriz(String fileName)
        {
            try
            {
                ReadFile rf = new ReadFile();

                X = rf.readM_ReadToEnd(fileName);
                garderelUserControl.X = X;

                componentNames = rf.labels;
                dataNames = rf.dataLabels;
                garderelUserControl.X_names = dataNames;

                // The combos are filled here whatever the component count, unlike in setPoints.
                fillCombosAndSelected();

                drawPointsND();

            }
            catch (Exception e)
            {
                MessageBox.Show("Error in file \n " + e.Message, "File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            GC.Collect();
        }

        /// <summary>
        /// Reads indicator rows and their values from a file, clears the net's previous indicators,
        /// maps the new ones and sets the indicator flag. If there is no net, the resulting
        /// exception is caught and shown as a file error.
        /// </summary>
        public void loadIndicatorsData(String fileName)
        {
            try
            {
                ReadFile rf = new ReadFile();

                double[][] dataIndic = rf.readM_ReadToEndIndicators(fileName);

                double[] indicators = rf.dataIndicators;

                garderelUserControl.net.reSetMapedIndicators();

                garderelUserControl.net.mapIndicators(dataIndic, indicators);

                garderelUserControl.net.indicator = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error in file \n " + e.Message, "File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            GC.Collect();
        }

        /// <summary>
        /// Handler of the "Load Labels" button. loadLabels catches its own errors, so this catch
        /// only covers failures outside it.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            DialogResult res = openFile.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                try
                {
                    loadLabels(openFile.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error in file \n " + ex.Message, "File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Clears the net's labels, then maps each name with the vector at the same index through
        /// the trainer. The two arrays are paired by position.
        /// </summary>
        private void mapLabelsToSOM(String[] lab, double[][] labVec)
        {
            garderelUserControl.net.reSetMapedLabes();
            for (int i = 0; i < lab.Length; i++)
            {
                somTrainer.mapVector(lab[i], labVec[i]);
            }
        }

        /// <summary>
        /// Metodo encargado de cargar labels guardados en el archivo pasado por parametro
        /// </summary>
        /// <param name="fileName">nombre del archivo a cargar texto, en el primer renglón el identificador del objeto seguido de los atributos</param>
        public void loadLabels(String fileName)
        {
            try
            {
                ReadFile rf = new ReadFile();

                double[][] labVec = rf.readM_ReadToEnd(fileName);
                String[] labels = rf.dataLabels;


                garderelUserControl.net.reSetMapedLabes();
                garderelUserControl.net.mapLabels(labVec, labels);

                // Sets are named by their position, so the first set is "Set0" and the next one
                // "Set1".
                MapedLabels.Instancia.Add(new LabelSet(getLabelSets(), "Set" + MapedLabels.Instancia.Count));
                FrmFontSelection ffs = new FrmFontSelection(MapedLabels.Instancia[MapedLabels.Instancia.Count - 1]);
                ffs.ShowDialog(this);

                uCtrPanelMapasWPF.drawLabels(true);
                uCtrPanelComponentesWPF.drawLabels(true);
                this.uCtrlClusteringMap.DrawLabels = true;
                this.uCtrlClusteringMap.DrawLabels = true;
                this.uCtrlMapaNeuronSelector.DrawLabels = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error in file \n " + e.Message, "File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            GC.Collect();
        }

        /// <summary>
        /// Overwrites every neuron's weight vector with vectors read from a file, then maps the
        /// data onto the net and updates the display. It needs both data and a net, and says which
        /// one is missing.
        /// </summary>
        public void loadTrainedVEctors(String fileName)
        {

            try
            {
                if (Data != null && garderelUserControl.net != null)
                {
                    ReadFile rf = new ReadFile();
                    ArrayList vectors = rf.readTrainedVectors(fileName);

                    if (vectors != null)
                    {
                        //recorre los vectores.
                        for (int i = 0; i < garderelUserControl.net.ns; i++)
                        {
                            for (int j = 0; j < garderelUserControl.net.ns; j++)
                            {
                                // Vectors are taken in row-major order. With ns = 20, neuron (2,3)
                                // gets vector 2*20+3 = 43. A file with fewer than ns*ns vectors
                                // makes the ArrayList indexer throw, and the catch reports it.
                                garderelUserControl.net.neurons[i][j].w = (double[])vectors[i * garderelUserControl.net.ns + j];
                            }
                        }

                        //asocia vectores a neuronas
                        garderelUserControl.net.mapData(Data);

                        //dibuja el mapa
                        this.garderelUserControl.Update();

                    }
                }
                else if (Data == null)
                {
                    MessageBox.Show("Firts load data, then create a SOM with the desire size", "Missing data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Firts create a SOM with the desire size", "Missing SOM", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error opening file \n " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds a jagged array shaped like the neuron grid. Each cell holds the neuron's own
        /// mapedLabels list object, not a copy of it.
        /// </summary>
        private ArrayList[][] getLabelSets()
        {
            ArrayList[][] L = new ArrayList[garderelUserControl.net.neurons.Length][];
            for (int i = 0; i < garderelUserControl.net.neurons.Length; i++)
            {
                L[i] = new ArrayList[garderelUserControl.net.neurons[i].Length];
                for (int j = 0; j < garderelUserControl.net.neurons[i].Length; j++)
                {
                    L[i][j] = garderelUserControl.net.neurons[i][j].mapedLabels;
                }
            }
            return L;
        }

        /// <summary>
        /// Invoca a la ventana dedicada a la edicón de la apariencia de las etiquetas
        /// </summary>
        public void editLabelSettings()
        {
            // The dialog edits the shared label sets in place. Both WPF panels then reread their
            // label properties.
            FrmLabelSetPropertiesEdition flsbe = new FrmLabelSetPropertiesEdition(MapedLabels.Instancia);

            flsbe.ShowDialog(this);
            uCtrPanelComponentesWPF.updateLabelProperties();
            uCtrPanelMapasWPF.updateLabelProperties();
        }

        private void agregaComponentesDPF()
        {
            uCtrPanelComponentesWPF.drawComponents(garderelUserControl.net);
        }

        /// <summary>
        /// Draws the WPF maps with the net's distance. If mapas is null it is created first with
        /// the constructor that takes only the net.
        /// </summary>
        private void agregaMapasWPF()
        {
            if (mapas != null)
            {
                uCtrPanelMapasWPF.drawMaps(garderelUserControl.net, garderelUserControl.net.somParameters.distanciaMD, X, mapas);
            }
            else
            {
                mapas = new Mapas(garderelUserControl.net);
                uCtrPanelMapasWPF.drawMaps(garderelUserControl.net, garderelUserControl.net.somParameters.distanciaMD, X, mapas); ;
            }
        }

        /// <summary>
        /// Lets the user pick the three drawn components, given the current choice and the data
        /// dimension. Only an OK result changes coordToGraph and redraws.
        /// </summary>
        private void toolStripButtonComponents_Click(object sender, EventArgs e)
        {
            if (X == null) return;
            frmSeleccionCoordenadas nSC = new frmSeleccionCoordenadas(coordToGraph, X[0].Length);
            if (nSC.ShowDialog(this).Equals(DialogResult.OK))
            {
                this.coordToGraph = nSC.CoordSelected;
                garderelUserControl.coordToGraph = coordToGraph;
                this.drawPointsND();
            }
        }

        /// <summary>
        /// Chooses what to fill by the selected tab's Text, so renaming a tab's text changes which
        /// branch runs. Only the Components branch enables toolStrip2. The Net Data and Clustering
        /// branches leave it in its previous state.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab.Text.ToString().Equals("Components"))
            {
                if (SOMNet != null)
                {
                    toolStrip2.Enabled = true;
                    int num = 1;
                    try
                    {
                        // A non-numeric "# Comp" value leaves num at 1.
                        num = int.Parse(this.toolStripTextBoxNumComp.Text);
                    }
                    catch { }
                    this.usrCtrlMaps.setElemntsAndDraw(this.Data, this.SOMNet, num);
                }
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Maps"))
            {
                this.usrCtrlMapWithSelectionOption1.setValues(this.SOMNet, this.Data);
                toolStrip2.Enabled = false;
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Errors") && (SOMNet != null))
            {
                garderelUserControlGraphVC.PointsToDraw = this.getVQE();
                putVQErros(getVQE());
                garderelUserControlVEQ.X = Data;
                garderelUserControlVEQ.net = SOMNet;
                garderelUserControlVEQ.setMapType(garderel.mapsType.QE);
                toolStrip2.Enabled = false;
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Components_2"))
            {
                agregaComponentesDPF();
                toolStrip2.Enabled = false;
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Maps_2"))
            {
                if (garderelUserControl.net != null)
                {
                    agregaMapasWPF();
                }
                toolStrip2.Enabled = false;
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Net Data"))
            {
                
                addNetData();
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Clustering"))
            {
                addDataToClusterControl();
            }
            else
            {
                toolStrip2.Enabled = false;
            }

        }

        /// <summary>
        /// Collects images in a fixed order: the LabSOM view, the error graph, the selected map,
        /// then the component maps. The array has room for 3 + ne images. Slots the component maps
        /// do not fill stay null.
        /// </summary>
        public Bitmap[] getImages()
        {
            Bitmap[] b = new Bitmap[3 + SOMNet.ne];
            b[0] = garderelUserControl.getImage();
            b[1] = garderelUserControlGraphVC.getImage();
            b[2] = usrCtrlMapWithSelectionOption1.getMapImage();

            Bitmap[] AUX = usrCtrlMaps.getMapImages();

            for (int i = 0; i < AUX.Length; i++)
            {
                b[3 + i] = AUX[i];
            }

            return b;
        }

        /// <summary>
        /// Replaces the list box contents with the error values. A null list leaves the box
        /// unchanged.
        /// </summary>
        private void putVQErros(ArrayList vqE)
        {
            if (vqE != null)
            {
                listBoxVQ.Items.Clear();
                object[] objs = new object[vqE.Count];
                vqE.CopyTo(objs);
                listBoxVQ.Items.AddRange(objs);
            }
        }

        /// <summary>
        /// Rebuilds the point list using only the three components in coordToGraph. A row whose
        /// index fails shows its own message box, once per failing row. Afterwards the ViBlio view
        /// is redrawn as well.
        /// </summary>
        private void drawPointsND()
        {
            if (listPoints != 0)
                garderelUserControl.delLista(listPoints);
            uint p = garderelUserControl.Initlista();
            // q is allocated once and reused for every row. For 2-component rows q[2] is never set
            // and stays 0.
            double[] q = new double[3];
            for (int i = 0; i < X.Length; i++)
            {
                try
                {
                    q[0] = X[i][coordToGraph[0]];
                    q[1] = X[i][coordToGraph[1]];

                    if (X[i].Length > 2)
                    {
                        q[2] = X[i][coordToGraph[2]];
                    } 
                    CVector p1 = new CVector(q);
                    garderelUserControl.drawPoint(p1);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            //no se deberia ocupar el coordToGraph, solo ver la aki
            garderelUserControl.coordToGraph = coordToGraph;
            garderelUserControl.endLista(p);
            garderelUserControl.Refresh();
            listPoints = p;

            drawPointsND2();

           
        }
        /// <summary>
        /// Passes the data and names to som1, then draws the same projection on the ViBlio control.
        /// That drawing is done only for at most 20000 rows. Larger data keeps whatever list was
        /// drawn before.
        /// </summary>
        private void drawPointsND2()
        {
            som1.AgregaComboBox1Item(dataStruncture, X, dataNames, componentNames);
                
            this.garderelUserControlVBlio.X = X;
            if (Data.Length < 20001)
            {
                if (listPointsViBlioSOM != 0)
                    garderelUserControlVBlio.delLista(listPointsViBlioSOM);
                uint p = garderelUserControlVBlio.Initlista();
                double[] q = new double[3];
                for (int i = 0; i < X.Length; i++)
                {
                    q[0] = X[i][coordToGraph[0]];
                    q[1] = X[i][coordToGraph[1]];

                    if (X[i].Length > 2)
                    {
                        q[2] = X[i][coordToGraph[2]];
                    }
                    CVector p1 = new CVector(q);
                    garderelUserControlVBlio.drawPoint(p1);
                }
                garderelUserControlVBlio.endLista(p);
                garderelUserControlVBlio.Refresh();
                listPointsViBlioSOM = p;
            }
        }

        /// <summary>
        /// Refills the three combos with "X0".."Xn-1". Selections are restored from coordToGraph
        /// only for 3 or more components. Each SelectedIndex assignment raises its combo's handler,
        /// which redraws the points.
        /// </summary>
        private void fillCombosAndSelected()
        {
            cbX1.Items.Clear();
            cbX2.Items.Clear();
            cbX3.Items.Clear();

            for (int i = 0; i < Data[0].Length; i++)
            {
                cbX1.Items.Add("X" + i);
                cbX2.Items.Add("X" + i);
                cbX3.Items.Add("X" + i);
            }

            if (Data[0].Length >= 3)
            {
                cbX1.SelectedIndex = coordToGraph[0];
                cbX2.SelectedIndex = coordToGraph[1];
                cbX3.SelectedIndex = coordToGraph[2];
            }
        }

        private void cbX1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Item "X5" trimmed of 'X' gives "5", so coordToGraph[0] becomes 5 and the points are
            // redrawn. cbX2 and cbX3 do the same for y and z.
            coordToGraph[0] = Convert.ToInt16(((String)cbX1.SelectedItem).Trim(new Char[] { 'X' }));
            drawPointsND();
        }

        private void cbX2_SelectedIndexChanged(object sender, EventArgs e)
        {
            coordToGraph[1] = Convert.ToInt16(((String)cbX2.SelectedItem).Trim(new Char[] { 'X' }));
            drawPointsND();
        }

        private void cbX3_SelectedIndexChanged(object sender, EventArgs e)
        {
            coordToGraph[2] = Convert.ToInt16(((String)cbX3.SelectedItem).Trim(new Char[] { 'X' }));
            drawPointsND();
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns the column means, or null without data. For example, rows (1,2) and (3,6) sum to
        /// (4,8), which divided by 2 rows gives (2,4).
        /// </summary>
        private double[] findTheMean()
        {
            if (X != null)
            {
                double[] result = new double[X[0].Length];

                for (int i = 0; i < X.Length; i++)
                {
                    for (int j = 0; j < X[i].Length; j++)
                    {
                        result[j] += X[i][j];
                    }
                }

                for (int i = 0; i < result.Length; i++)
                {
                    result[i] = result[i] / X.Length;
                }

                return result;
            }
            return null;
        }

        private void toolStripButton4_Click_1(object sender, EventArgs e)
        {
            // Applies the hexagonal offset again. x is reassigned, but odd rows gain another 0.5
            // in y on each press, so after init plus one press they sit 1.0 higher.
            hacerHexagonalLaMalla();
        }

        /// <summary>
        /// Lays neurons out hexagonally. Row i is placed at x = i*cos(30°), about i*0.866, so row 3
        /// sits near 2.598. Odd rows have 0.5 added to y, which staggers them. It needs an
        /// initialized net.
        /// </summary>
        private void hacerHexagonalLaMalla()
        {
            float cos = (float)Math.Cos(Math.PI / 6);
            for (int i = 0; i < garderelUserControl.net.neurons.Length; i++)
            {
                for (int j = 0; j < garderelUserControl.net.neurons[i].Length; j++)
                {
                    garderelUserControl.net.neurons[i][j].graphicalPos.x = i * cos;
                    if (i % 2 != 0)
                    {
                        garderelUserControl.net.neurons[i][j].graphicalPos.y += 0.5f;
                    }
                }
            }

        }

        private void fuzzyBatchSOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uncheckNotSelectedAlgorithms(sender);
            setIter();
        }

        private void tabControlSoms_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The main toolbar is enabled only on the LabSOM tab, index 0.
            if (this.tabControlSoms.SelectedIndex == 0)//SOM
                this.toolStrip1.Enabled = true;
            else
                this.toolStrip1.Enabled = false;
        }

        /// <summary>
        /// When som1.Proceso is null, this copies som1's reference vectors into a new net on the
        /// ViBlio control, with side som1.Columnas(). Rows run to som1.Renglones() and columns to
        /// net.ns. That net then becomes the net of the LabSOM view. Otherwise Application.DoEvents
        /// processes pending window messages.
        /// </summary>
        private void som1_Changed(object sender, EventArgs e)
        {
            if (som1.Proceso == null)
            {
                double[,][] v = som1.VectoresReferencia();
                garderelUserControlVBlio.initNet(X[0].Length, som1.Columnas(), false);
                
               garderelUserControlVBlio.net.ComponentNames = componentNames;
                garderelUserControlVBlio.net.dataStruncture=dataStruncture;
                for (int i = 0; i < som1.Renglones(); i++)
                {
                    for (int j = 0; j < garderelUserControlVBlio.net.ns; j++)
                        garderelUserControlVBlio.net.neurons[i][j].w = v[i, j];
                }
                // SOMNet wraps garderelUserControl.net, so both of these lines assign the same
                // target.
                garderelUserControl.net = garderelUserControlVBlio.net;
                 this.SOMNet = garderelUserControlVBlio.net;
            }
            else
                Application.DoEvents();
        }

        private void comboBoxAlgoritmos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is shifted by one, so "SOM Básico" gives 1, "Batch SOM" gives 2 and
            // "Growing" gives 3.
            som1.TipoSOM = comboBoxAlgoritmos.SelectedIndex + 1;
        }

        private void iBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            uncheckNotSelectedAlgorithms(sender);
            setIter();
        }

        private void labelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already applied the new state, so the display follows the check
            // mark.
            garderelUserControl.drawLabels = labelsToolStripMenuItem.Checked;
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // The step in the size box is parsed as Int16. Bad input keeps 10. Only the Maps_2 and
            // Components_2 tabs react.
            int num = 10;
            try
            {
                num = Int16.Parse(txtIncrOrDec.Text);
            }
            catch { }


            if (tabControl.SelectedTab.Text.ToString().Equals("Maps_2"))
            {
                uCtrPanelMapasWPF.modificaTamaño(num);
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Components_2"))
            {
                uCtrPanelComponentesWPF.modificaTamaño(num);
            }
        }

        /// <summary>
        /// Same as the + button, but the parsed step is negated, so "10" shrinks the maps by 10.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            int num = 10;
            try
            {
                num = Int16.Parse(txtIncrOrDec.Text);
            }
            catch { }
            if (tabControl.SelectedTab.Text.ToString().Equals("Maps_2"))
            {
                uCtrPanelMapasWPF.modificaTamaño(-num);
            }
            else if (tabControl.SelectedTab.Text.ToString().Equals("Components_2"))
            {
                uCtrPanelComponentesWPF.modificaTamaño(-num);
            }
        }

        private void toolStripComboBoxMultiSOMLevelSelector_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Representa el agrupamiento aprendido con el nivel de granularidad definido
        /// </summary>
        public MineriaDatos.AlgoritmosClustering.ClusteringAUX LearnedClustering
        {
            set
            {
                uCtrlClustering1.LearnedClustering = value;
                int[] clus = uCtrlClustering1.ClusteringA();
                if (clus != null)
                {
                    showClusterMap(clus);
                }
            }

            get
            {
                return uCtrlClustering1.LearnedClustering;
            }
        }

        /// <summary>
        /// Copies each neuron's weight array reference into an ns by ns array. The control also
        /// receives the component names, the data row names and the net's distance name. Without a
        /// net nothing is sent.
        /// </summary>
        private void addDataToClusterControl()
        {
            if (garderelUserControl.net != null)
            {
                double[,][] valores = new double[garderelUserControl.net.ns, garderelUserControl.net.ns][];
                for (int i = 0; i < garderelUserControl.net.ns; i++)
                {
                    for (int j = 0; j < garderelUserControl.net.ns; j++)
                    {
                        valores[i, j] = garderelUserControl.net.neurons[i][j].w;
                    }
                }

                uCtrlClustering1.DatosEntrada = valores;
                uCtrlClustering1.Componentes = garderelUserControl.net.ComponentNames;
                uCtrlClustering1.Labels = garderelUserControl.X_names;
                uCtrlClustering1.seleccDistancia(garderelUserControl.net.somParameters.distanciaMD.NombreDistancia);
            }
        }

        /// <summary>
        /// Draws the cluster assignment on an ns by ns grid. mapas is created when null, but the
        /// drawing call does not use it.
        /// </summary>
        private void showClusterMap(int[] clustering)
        {
            uCtrlClusteringMap.NombreMapa = "Clustering";
            //si mapas ya
            if (mapas != null)
            {
                uCtrlClusteringMap.dibujaMapaClustering(garderelUserControl.net.ns, garderelUserControl.net.ns, clustering);
            }
            else
            {
                mapas = new Mapas(garderelUserControl.net);
                uCtrlClusteringMap.dibujaMapaClustering(garderelUserControl.net.ns, garderelUserControl.net.ns, clustering);
            }
        }

        /// <summary>
        /// Redraws the cluster map each time the clustering control reports a change that yields an
        /// assignment.
        /// </summary>
        private void uCtrlClustering1_Changed(object sender, EventArgs e)
        {
            int[] clus = uCtrlClustering1.ClusteringA();
            if (clus != null)
                showClusterMap(clus);
        }

        /// <summary>
        /// Draws the U-matrix from mapas, creating it if needed, with the net's minUM and maxUM as
        /// the range. It then shows neuron (0,0) in the grids.
        /// </summary>
        private void addNetData()
        {
            uCtrlMapaNeuronSelector.NombreMapa = "UMatrix";
            //si mapas ya
            if (mapas != null)
            {
                uCtrlMapaNeuronSelector.dibujaUMatrix(garderelUserControl.net.ns, garderelUserControl.net.ns, mapas.ValoresUMatrix, garderelUserControl.net.minUM, garderelUserControl.net.maxUM);
            }
            else
            {
                mapas = new Mapas(garderelUserControl.net);
                uCtrlMapaNeuronSelector.dibujaUMatrix(garderelUserControl.net.ns, garderelUserControl.net.ns, mapas.ValoresUMatrix, garderelUserControl.net.minUM, garderelUserControl.net.maxUM);
            }
            showDataFromThisSelectedNeuron(0, 0);
        }

        /// <summary>
        /// Lists the neuron's weight vector, one row per component, then fills the label and
        /// feature grid for the same neuron.
        /// </summary>
        private void showDataFromThisSelectedNeuron(int i, int j)
        {
            dataGridViewW.Rows.Clear();
            double[] values = garderelUserControl.net.neurons[i][j].w;
            dataGridViewW.Columns[0].Name = "Neuron: " + i + ", " + j;

            for (int d = 0; d < values.Length; d++)
            {
                dataGridViewW.Rows.Add(values[d]);
            }
            //check to see if there's any labels.
            addLabelsAndFeatures(i, j);
        }

        /// <summary>
        /// Fills the feature grid only when the neuron has mapped labels; otherwise the grid is
        /// cleared. The columns, "Label" followed by each component name, are created on first use
        /// only. Later calls reuse them even if the net's component names change.
        /// </summary>
        private void addLabelsAndFeatures(int i, int j)
        {
            if (garderelUserControl.net.neurons[i][j].mapedLabels != null && garderelUserControl.net.neurons[i][j].mapedLabels.Count > 0)
            {
                ArrayList labels = new ArrayList();

                labels.AddRange(garderelUserControl.net.neurons[i][j].mapedLabels);

               


                dataGridViewAsociatedFeatures.Rows.Clear();

                int ne = garderelUserControl.net.ComponentNames.Length;

                if (dataGridViewAsociatedFeatures.Columns.Count == 0)
                {
                    this.dataGridViewAsociatedFeatures.Columns.Add("DataGridColumnLabelName", "Label");
                    for (int c = 0; c < ne; c++)
                    {
                        this.dataGridViewAsociatedFeatures.Columns.Add("DataGridColumn" + garderelUserControl.net.ComponentNames[c], garderelUserControl.net.ComponentNames[c]);
                    }
                }

                ArrayList vectorsQuantized = garderelUserControl.net.neurons[i][j].voronoiVectors;
                if (vectorsQuantized.Count > 0)
                {
                    // One row is added per quantized vector. Labels are matched by position, and
                    // rows beyond the neuron's label list are left without a label.
                    dataGridViewAsociatedFeatures.Rows.Add(vectorsQuantized.Count);
                    for (int l = 0; l < vectorsQuantized.Count; l++)
                    {
                        dataGridViewAsociatedFeatures.Rows[l].Cells[0].Value = l < labels.Count ? labels[l] : null;
                        for (int h = 0; h < ne; h++)
                        {
                            dataGridViewAsociatedFeatures.Rows[l].Cells[h + 1].Value = ((double[])vectorsQuantized[l])[h];
                        }
                    }
                }
            }
            else
            {
                if (dataGridViewAsociatedFeatures.Rows != null)
                    dataGridViewAsociatedFeatures.Rows.Clear();
            }
        }

        private void uCtrlMapaNeuronSelector_selectedNeuronEvent(object sender, ComponentesGraficosWPF.SelectedNeuronEventArgs e)
        {
            // Each click on the U-matrix shows that neuron's weights, labels and Voronoi vectors.
            showDataFromThisSelectedNeuron(e.I, e.J);
        }



        /// <summary>
        /// Always rebuilds mapas from the current net, then redraws the U-matrix so it matches
        /// changed weights.
        /// </summary>
        private void btnUpdateSelecMap_Click(object sender, EventArgs e)
        {
            mapas = new Mapas(garderelUserControl.net);
            uCtrlMapaNeuronSelector.dibujaUMatrix(garderelUserControl.net.ns, garderelUserControl.net.ns, mapas.ValoresUMatrix, garderelUserControl.net.minUM, garderelUserControl.net.maxUM);

        }

        /// <summary>
        /// Saves all weight vectors in row-major order, neuron (i,j) at index i*ns+j. This is the
        /// same order loadTrainedVEctors reads. Afterwards the shared dialog's extension is ".labS"
        /// instead of the designer's "bmp", and the image save sees that.
        /// </summary>
        private void btnSaveW_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = ".txt";
            if (saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                double[][] values = new double[garderelUserControl.net.ns * garderelUserControl.net.ns][];
                int iterator = 0;
                for (int i = 0; i < garderelUserControl.net.ns; i++)
                {
                    for (int j = 0; j < garderelUserControl.net.ns; j++)
                    {
                        values[iterator] = garderelUserControl.net.neurons[i][j].w;
                        iterator++;
                    }
                }

                ReadFile RSP = new ReadFile();
                RSP.savePoints(saveFileDialog1.FileName, values);
            }
            saveFileDialog1.DefaultExt = ".labS";
        }

        /// <summary>
        /// Saves each neuron's graphical position in the same row-major order. It uses
        /// ReadSavePoints, and the dialog's extension stays ".txt" afterwards.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            saveFileDialog1.DefaultExt = ".txt";
            if (saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                double[][] values = new double[garderelUserControl.net.ns * garderelUserControl.net.ns][];
                int iterator = 0;
                for (int i = 0; i < garderelUserControl.net.ns; i++)
                {
                    for (int j = 0; j < garderelUserControl.net.ns; j++)
                    {
                        values[iterator] = garderelUserControl.net.neurons[i][j].graphicalPos.toDoubleArray();
                        iterator++;
                    }
                }

                ReadSavePoints RSP = new ReadSavePoints();
                RSP.savePoints(saveFileDialog1.FileName, values);
            }
        }

        private void gHRBMToolStripMenuItem_Click(object sender, EventArgs e)
        {

            uncheckNotSelectedAlgorithms(sender);
            setIter();
        }

        private void comboBoxGHRBatchMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list exists only after a GHRBatchMap training, so the combo does nothing before
            // then.
            if (layersOfGHRBatchMap != null)
            {
                // Selecting a layer replaces the displayed net with that layer. SOMNet therefore
                // points to the layer too, because it wraps garderelUserControl.net.
                garderelUserControl.net = (SOMComponets.NET.GHRBatchMap.GHRBatchMap)layersOfGHRBatchMap[comboBoxGHRBatchMap.SelectedIndex];
                // Redraws right away with the chosen layer.
                garderelUserControl.glDraw();   
            }

        }


    }
}
