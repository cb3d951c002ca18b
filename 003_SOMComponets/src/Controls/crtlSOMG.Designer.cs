namespace SOMComponets.Controls
{
    partial class crtlSOMG
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(crtlSOMG));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonNS = new System.Windows.Forms.ToolStripDropDownButton();
            this.randomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxNS = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.basicSOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.batchSOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fuzzyBatchSOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mGBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gHRBMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonInit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonParameters = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.threadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repaintEveryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxSamplesToRepaint = new System.Windows.Forms.ToolStripTextBox();
            this.rotateDuringTrainingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.kMeansToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxIterOfKMeans = new System.Windows.Forms.ToolStripTextBox();
            this.progresiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonTrain = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBoxIter = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButtonStepSome = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStepAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.s = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBoxLevels = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripComboBoxMultiSOMLevelSelector = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVISIN = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMix = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.txtIncrOrDec = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.contextMenuStripSOM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.blackWhiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rGBModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip2 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelBatch = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelBatchIteration = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageSOM = new System.Windows.Forms.TabPage();
            this.tabControlSoms = new System.Windows.Forms.TabControl();
            this.tabPageLabSOM = new System.Windows.Forms.TabPage();
            this.comboBoxGHRBatchMap = new System.Windows.Forms.ComboBox();
            this.garderelUserControl = new SOMComponets.garderel.GARDERELUserControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbX1 = new System.Windows.Forms.ComboBox();
            this.cbX3 = new System.Windows.Forms.ComboBox();
            this.cbX2 = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tabPageViblio = new System.Windows.Forms.TabPage();
            this.comboBoxAlgoritmos = new System.Windows.Forms.ComboBox();
            this.garderelUserControlVBlio = new SOMComponets.garderel.GARDERELUserControl();
            this.som1 = new MineriaDatos.AlgoritmosEntrenamiento.SOM();
            this.tabPageErros = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.garderelUserControlGraphVC = new SOMComponets.garderel.GARDERELUserControlGraph();
            this.listBoxVQ = new System.Windows.Forms.ListBox();
            this.garderelUserControlVEQ = new SOMComponets.garderel.GARDERELUserControlUM();
            this.tabPageComponents = new System.Windows.Forms.TabPage();
            this.usrCtrlMaps = new usrCtrlMaps();
            this.tabPageUM = new System.Windows.Forms.TabPage();
            this.usrCtrlMapWithSelectionOption1 = new usrCtrlMapWithSelectionOption();
            this.tabPageMaps2 = new System.Windows.Forms.TabPage();
            this.uCtrPanelMapasWPF = new UCtrPanelMapasWPF();
            this.tabPageComponentes2 = new System.Windows.Forms.TabPage();
            this.uCtrPanelComponentesWPF = new UCtrPanelComponentesWPF();
            this.tabPageNetData = new System.Windows.Forms.TabPage();
            this.SaveNetData = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.btnSaveW = new System.Windows.Forms.Button();
            this.btnUpdateSelecMap = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridViewAsociatedFeatures = new System.Windows.Forms.DataGridView();
            this.dataGridViewW = new System.Windows.Forms.DataGridView();
            this.columnW = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataGridViewAsociatedLabels = new System.Windows.Forms.DataGridView();
            this.DataGridColumnLabels = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uCtrlMapaNeuronSelector = new ComponentesGraficosWPF.UCtrlMapa();
            this.tabPageClustering = new System.Windows.Forms.TabPage();
            this.uCtrlClusteringMap = new ComponentesGraficosWPF.UCtrlMapa();
            this.uCtrlClustering1 = new MineriaDatos.AlgoritmosClustering.UCtrlClustering();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxNumComp = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStripSOM.SuspendLayout();
            this.statusStrip2.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageSOM.SuspendLayout();
            this.tabControlSoms.SuspendLayout();
            this.tabPageLabSOM.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageViblio.SuspendLayout();
            this.tabPageErros.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageComponents.SuspendLayout();
            this.tabPageUM.SuspendLayout();
            this.tabPageMaps2.SuspendLayout();
            this.tabPageComponentes2.SuspendLayout();
            this.tabPageNetData.SuspendLayout();
            this.SaveNetData.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAsociatedFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewW)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAsociatedLabels)).BeginInit();
            this.tabPageClustering.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonNS,
            this.toolStripTextBoxNS,
            this.toolStripSplitButton1,
            this.toolStripButtonInit,
            this.toolStripButtonParameters,
            this.toolStripSeparator1,
            this.toolStripDropDownButton1,
            this.toolStripButtonTrain,
            this.toolStripTextBoxIter,
            this.toolStripButtonStepSome,
            this.toolStripButtonStepAll,
            this.toolStripSeparator2,
            this.s,
            this.toolStripSeparator3,
            this.toolStripButton2,
            this.toolStripTextBoxLevels,
            this.toolStripComboBoxMultiSOMLevelSelector,
            this.toolStripSeparator5,
            this.toolStripButton3,
            this.toolStripButtonVISIN,
            this.toolStripSeparator4,
            this.toolStripButton1,
            this.toolStripButtonMix,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripButton6,
            this.txtIncrOrDec});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(819, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonNS
            // 
            this.toolStripDropDownButtonNS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonNS.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.randomToolStripMenuItem});
            this.toolStripDropDownButtonNS.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonNS.Image")));
            this.toolStripDropDownButtonNS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonNS.Name = "toolStripDropDownButtonNS";
            this.toolStripDropDownButtonNS.Size = new System.Drawing.Size(38, 22);
            this.toolStripDropDownButtonNS.Text = "ON";
            // 
            // randomToolStripMenuItem
            // 
            this.randomToolStripMenuItem.Checked = true;
            this.randomToolStripMenuItem.CheckOnClick = true;
            this.randomToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.randomToolStripMenuItem.Name = "randomToolStripMenuItem";
            this.randomToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.randomToolStripMenuItem.Text = "Random";
            // 
            // toolStripTextBoxNS
            // 
            this.toolStripTextBoxNS.Name = "toolStripTextBoxNS";
            this.toolStripTextBoxNS.Size = new System.Drawing.Size(35, 25);
            this.toolStripTextBoxNS.Text = "20";
            this.toolStripTextBoxNS.ToolTipText = "Size of squared map";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.basicSOMToolStripMenuItem,
            this.batchSOMToolStripMenuItem,
            this.fuzzyBatchSOMToolStripMenuItem,
            this.iBatchToolStripMenuItem,
            this.mGBatchToolStripMenuItem,
            this.gHRBMToolStripMenuItem});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(49, 22);
            this.toolStripSplitButton1.Text = "Type";
            // 
            // basicSOMToolStripMenuItem
            // 
            this.basicSOMToolStripMenuItem.CheckOnClick = true;
            this.basicSOMToolStripMenuItem.Name = "basicSOMToolStripMenuItem";
            this.basicSOMToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.basicSOMToolStripMenuItem.Tag = "";
            this.basicSOMToolStripMenuItem.Text = "Basic SOM";
            this.basicSOMToolStripMenuItem.Click += new System.EventHandler(this.basicSOMToolStripMenuItem_Click);
            // 
            // batchSOMToolStripMenuItem
            // 
            this.batchSOMToolStripMenuItem.Checked = true;
            this.batchSOMToolStripMenuItem.CheckOnClick = true;
            this.batchSOMToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.batchSOMToolStripMenuItem.Name = "batchSOMToolStripMenuItem";
            this.batchSOMToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.batchSOMToolStripMenuItem.Tag = "";
            this.batchSOMToolStripMenuItem.Text = "Batch SOM";
            this.batchSOMToolStripMenuItem.Click += new System.EventHandler(this.batchSOMToolStripMenuItem_Click);
            // 
            // fuzzyBatchSOMToolStripMenuItem
            // 
            this.fuzzyBatchSOMToolStripMenuItem.CheckOnClick = true;
            this.fuzzyBatchSOMToolStripMenuItem.Name = "fuzzyBatchSOMToolStripMenuItem";
            this.fuzzyBatchSOMToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.fuzzyBatchSOMToolStripMenuItem.Text = "Fuzzy Batch SOM";
            this.fuzzyBatchSOMToolStripMenuItem.Click += new System.EventHandler(this.fuzzyBatchSOMToolStripMenuItem_Click);
            // 
            // iBatchToolStripMenuItem
            // 
            this.iBatchToolStripMenuItem.CheckOnClick = true;
            this.iBatchToolStripMenuItem.Name = "iBatchToolStripMenuItem";
            this.iBatchToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.iBatchToolStripMenuItem.Text = "IBatch";
            this.iBatchToolStripMenuItem.Click += new System.EventHandler(this.iBatchToolStripMenuItem_Click);
            // 
            // mGBatchToolStripMenuItem
            // 
            this.mGBatchToolStripMenuItem.CheckOnClick = true;
            this.mGBatchToolStripMenuItem.Name = "mGBatchToolStripMenuItem";
            this.mGBatchToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.mGBatchToolStripMenuItem.Text = "MGBatch";
            this.mGBatchToolStripMenuItem.Click += new System.EventHandler(this.mGBatchToolStripMenuItem_Click);
            // 
            // gHRBMToolStripMenuItem
            // 
            this.gHRBMToolStripMenuItem.CheckOnClick = true;
            this.gHRBMToolStripMenuItem.Name = "gHRBMToolStripMenuItem";
            this.gHRBMToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.gHRBMToolStripMenuItem.Text = "GHRBMap";
            this.gHRBMToolStripMenuItem.Click += new System.EventHandler(this.gHRBMToolStripMenuItem_Click);
            // 
            // toolStripButtonInit
            // 
            this.toolStripButtonInit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInit.Image = global::SOMComponets.Properties.Resources.NewDocumentHS;
            this.toolStripButtonInit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonInit.Name = "toolStripButtonInit";
            this.toolStripButtonInit.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonInit.Text = "Init the Net";
            this.toolStripButtonInit.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.toolStripButtonInit.ToolTipText = "Init Net";
            this.toolStripButtonInit.Click += new System.EventHandler(this.toolStripButtonInit_Click);
            // 
            // toolStripButtonParameters
            // 
            this.toolStripButtonParameters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonParameters.Image = global::SOMComponets.Properties.Resources.settings_16;
            this.toolStripButtonParameters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonParameters.Name = "toolStripButtonParameters";
            this.toolStripButtonParameters.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonParameters.Text = "Configure Training Parameters";
            this.toolStripButtonParameters.ToolTipText = "SOM Parameters";
            this.toolStripButtonParameters.Click += new System.EventHandler(this.toolStripButtonParameters_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.threadToolStripMenuItem,
            this.repaintEveryToolStripMenuItem,
            this.rotateDuringTrainingToolStripMenuItem1,
            this.kMeansToolStripMenuItem,
            this.progresiveToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(64, 22);
            this.toolStripDropDownButton1.Text = "Training";
            this.toolStripDropDownButton1.ToolTipText = "Training Options";
            // 
            // threadToolStripMenuItem
            // 
            this.threadToolStripMenuItem.CheckOnClick = true;
            this.threadToolStripMenuItem.Name = "threadToolStripMenuItem";
            this.threadToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.threadToolStripMenuItem.Text = "Create new Thread";
            this.threadToolStripMenuItem.ToolTipText = "If you mant a new thread for training. This will not draw the evolution.";
            // 
            // repaintEveryToolStripMenuItem
            // 
            this.repaintEveryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxSamplesToRepaint});
            this.repaintEveryToolStripMenuItem.Name = "repaintEveryToolStripMenuItem";
            this.repaintEveryToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.repaintEveryToolStripMenuItem.Text = "Repaint every";
            // 
            // toolStripTextBoxSamplesToRepaint
            // 
            this.toolStripTextBoxSamplesToRepaint.Name = "toolStripTextBoxSamplesToRepaint";
            this.toolStripTextBoxSamplesToRepaint.Size = new System.Drawing.Size(100, 23);
            this.toolStripTextBoxSamplesToRepaint.Text = "1000";
            this.toolStripTextBoxSamplesToRepaint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxSamplesToRepaint_KeyPress);
            // 
            // rotateDuringTrainingToolStripMenuItem1
            // 
            this.rotateDuringTrainingToolStripMenuItem1.CheckOnClick = true;
            this.rotateDuringTrainingToolStripMenuItem1.Name = "rotateDuringTrainingToolStripMenuItem1";
            this.rotateDuringTrainingToolStripMenuItem1.Size = new System.Drawing.Size(258, 22);
            this.rotateDuringTrainingToolStripMenuItem1.Text = "Rotate During Training";
            this.rotateDuringTrainingToolStripMenuItem1.Click += new System.EventHandler(this.rotateDuringTrainingToolStripMenuItem1_Click);
            // 
            // kMeansToolStripMenuItem
            // 
            this.kMeansToolStripMenuItem.CheckOnClick = true;
            this.kMeansToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxIterOfKMeans});
            this.kMeansToolStripMenuItem.Name = "kMeansToolStripMenuItem";
            this.kMeansToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.kMeansToolStripMenuItem.Text = "K-Means";
            this.kMeansToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.kMeansToolStripMenuItem_CheckStateChanged);
            // 
            // toolStripTextBoxIterOfKMeans
            // 
            this.toolStripTextBoxIterOfKMeans.Name = "toolStripTextBoxIterOfKMeans";
            this.toolStripTextBoxIterOfKMeans.Size = new System.Drawing.Size(100, 23);
            this.toolStripTextBoxIterOfKMeans.Text = "2";
            this.toolStripTextBoxIterOfKMeans.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxIterOfKMeans_KeyPress);
            // 
            // progresiveToolStripMenuItem
            // 
            this.progresiveToolStripMenuItem.CheckOnClick = true;
            this.progresiveToolStripMenuItem.Name = "progresiveToolStripMenuItem";
            this.progresiveToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
            this.progresiveToolStripMenuItem.Text = "Vector Componentes Progressively";
            // 
            // toolStripButtonTrain
            // 
            this.toolStripButtonTrain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonTrain.Image = global::SOMComponets.Properties.Resources.PlayHS;
            this.toolStripButtonTrain.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonTrain.Name = "toolStripButtonTrain";
            this.toolStripButtonTrain.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonTrain.Text = "Run all iterations";
            this.toolStripButtonTrain.ToolTipText = "Train";
            this.toolStripButtonTrain.Click += new System.EventHandler(this.toolStripButtonTrain_Click);
            // 
            // toolStripTextBoxIter
            // 
            this.toolStripTextBoxIter.Name = "toolStripTextBoxIter";
            this.toolStripTextBoxIter.Size = new System.Drawing.Size(50, 25);
            this.toolStripTextBoxIter.Text = "50";
            this.toolStripTextBoxIter.ToolTipText = "Total Iterations";
            // 
            // toolStripButtonStepSome
            // 
            this.toolStripButtonStepSome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStepSome.Image = global::SOMComponets.Properties.Resources.Adel2;
            this.toolStripButtonStepSome.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStepSome.Name = "toolStripButtonStepSome";
            this.toolStripButtonStepSome.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStepSome.Text = "Step of: ";
            this.toolStripButtonStepSome.Click += new System.EventHandler(this.toolStripButtonStepSome_Click);
            // 
            // toolStripButtonStepAll
            // 
            this.toolStripButtonStepAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonStepAll.Image = global::SOMComponets.Properties.Resources.Adel;
            this.toolStripButtonStepAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStepAll.Name = "toolStripButtonStepAll";
            this.toolStripButtonStepAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonStepAll.Text = "Batch Step";
            this.toolStripButtonStepAll.Click += new System.EventHandler(this.toolStripButtonStepAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // s
            // 
            this.s.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.s.Image = ((System.Drawing.Image)(resources.GetObject("s.Image")));
            this.s.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.s.Name = "s";
            this.s.Size = new System.Drawing.Size(73, 22);
            this.s.Text = "Load Labels";
            this.s.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(65, 22);
            this.toolStripButton2.Text = "MultiSOM";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripTextBoxLevels
            // 
            this.toolStripTextBoxLevels.AutoSize = false;
            this.toolStripTextBoxLevels.Name = "toolStripTextBoxLevels";
            this.toolStripTextBoxLevels.Size = new System.Drawing.Size(25, 25);
            this.toolStripTextBoxLevels.Text = "6";
            this.toolStripTextBoxLevels.ToolTipText = "Levels of MultiSOM";
            // 
            // toolStripComboBoxMultiSOMLevelSelector
            // 
            this.toolStripComboBoxMultiSOMLevelSelector.AutoSize = false;
            this.toolStripComboBoxMultiSOMLevelSelector.Name = "toolStripComboBoxMultiSOMLevelSelector";
            this.toolStripComboBoxMultiSOMLevelSelector.Size = new System.Drawing.Size(35, 23);
            this.toolStripComboBoxMultiSOMLevelSelector.ToolTipText = "Level Selector";
            this.toolStripComboBoxMultiSOMLevelSelector.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxMultiSOMLevelSelector_SelectedIndexChanged);
            this.toolStripComboBoxMultiSOMLevelSelector.Click += new System.EventHandler(this.toolStripComboBoxMultiSOMLevelSelector_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "IV";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButtonVISIN
            // 
            this.toolStripButtonVISIN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonVISIN.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonVISIN.Image")));
            this.toolStripButtonVISIN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonVISIN.Name = "toolStripButtonVISIN";
            this.toolStripButtonVISIN.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonVISIN.Text = "vi";
            this.toolStripButtonVISIN.Click += new System.EventHandler(this.toolStripButtonVISIN_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.ToolTipText = "Save Image";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonMix
            // 
            this.toolStripButtonMix.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonMix.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonMix.Image")));
            this.toolStripButtonMix.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMix.Name = "toolStripButtonMix";
            this.toolStripButtonMix.Size = new System.Drawing.Size(30, 22);
            this.toolStripButtonMix.Text = "Mix";
            this.toolStripButtonMix.ToolTipText = "Mix Data";
            this.toolStripButtonMix.Click += new System.EventHandler(this.toolStripButtonMix_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new System.Drawing.Size(41, 22);
            this.toolStripButton4.Text = "Move";
            this.toolStripButton4.ToolTipText = "Move to make ir Hexadecimal";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click_1);
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton5.Text = "+";
            this.toolStripButton5.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton6.Text = "-";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // txtIncrOrDec
            // 
            this.txtIncrOrDec.Name = "txtIncrOrDec";
            this.txtIncrOrDec.Size = new System.Drawing.Size(25, 25);
            this.txtIncrOrDec.Text = "10";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripProgressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 469);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(847, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            this.statusStrip1.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Ready";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // contextMenuStripSOM
            // 
            this.contextMenuStripSOM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.blackWhiteToolStripMenuItem,
            this.rGBModeToolStripMenuItem,
            this.labelsToolStripMenuItem});
            this.contextMenuStripSOM.Name = "contextMenuStripSOM";
            this.contextMenuStripSOM.Size = new System.Drawing.Size(143, 70);
            // 
            // blackWhiteToolStripMenuItem
            // 
            this.blackWhiteToolStripMenuItem.Checked = true;
            this.blackWhiteToolStripMenuItem.CheckOnClick = true;
            this.blackWhiteToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.blackWhiteToolStripMenuItem.Name = "blackWhiteToolStripMenuItem";
            this.blackWhiteToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.blackWhiteToolStripMenuItem.Text = "Black | White";
            this.blackWhiteToolStripMenuItem.ToolTipText = "UnChecked = Black, Checked = White";
            this.blackWhiteToolStripMenuItem.Click += new System.EventHandler(this.blackWhiteToolStripMenuItem_Click);
            // 
            // rGBModeToolStripMenuItem
            // 
            this.rGBModeToolStripMenuItem.CheckOnClick = true;
            this.rGBModeToolStripMenuItem.Name = "rGBModeToolStripMenuItem";
            this.rGBModeToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.rGBModeToolStripMenuItem.Text = "RGB Mode";
            this.rGBModeToolStripMenuItem.Click += new System.EventHandler(this.rGBModeToolStripMenuItem_Click);
            // 
            // labelsToolStripMenuItem
            // 
            this.labelsToolStripMenuItem.CheckOnClick = true;
            this.labelsToolStripMenuItem.Name = "labelsToolStripMenuItem";
            this.labelsToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.labelsToolStripMenuItem.Text = "Labels";
            this.labelsToolStripMenuItem.Click += new System.EventHandler(this.labelsToolStripMenuItem_Click);
            // 
            // statusStrip2
            // 
            this.statusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelBatch,
            this.toolStripStatusLabelBatchIteration});
            this.statusStrip2.Location = new System.Drawing.Point(0, 652);
            this.statusStrip2.Name = "statusStrip2";
            this.statusStrip2.Size = new System.Drawing.Size(819, 22);
            this.statusStrip2.TabIndex = 4;
            this.statusStrip2.Text = "statusStrip2";
            // 
            // toolStripStatusLabelBatch
            // 
            this.toolStripStatusLabelBatch.Name = "toolStripStatusLabelBatch";
            this.toolStripStatusLabelBatch.Size = new System.Drawing.Size(84, 17);
            this.toolStripStatusLabelBatch.Text = "Batch Iteration";
            // 
            // toolStripStatusLabelBatchIteration
            // 
            this.toolStripStatusLabelBatchIteration.AutoSize = false;
            this.toolStripStatusLabelBatchIteration.Name = "toolStripStatusLabelBatchIteration";
            this.toolStripStatusLabelBatchIteration.Size = new System.Drawing.Size(45, 17);
            this.toolStripStatusLabelBatchIteration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "bmp";
            this.saveFileDialog1.FileName = "som";
            this.saveFileDialog1.Title = "Save Image";
            // 
            // openFile
            // 
            this.openFile.FileName = "openFileDialog1";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageSOM);
            this.tabControl.Controls.Add(this.tabPageErros);
            this.tabControl.Controls.Add(this.tabPageComponents);
            this.tabControl.Controls.Add(this.tabPageUM);
            this.tabControl.Controls.Add(this.tabPageMaps2);
            this.tabControl.Controls.Add(this.tabPageComponentes2);
            this.tabControl.Controls.Add(this.tabPageNetData);
            this.tabControl.Controls.Add(this.tabPageClustering);
            this.tabControl.Location = new System.Drawing.Point(3, 51);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(813, 598);
            this.tabControl.TabIndex = 6;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageSOM
            // 
            this.tabPageSOM.Controls.Add(this.tabControlSoms);
            this.tabPageSOM.Location = new System.Drawing.Point(4, 22);
            this.tabPageSOM.Name = "tabPageSOM";
            this.tabPageSOM.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSOM.Size = new System.Drawing.Size(805, 572);
            this.tabPageSOM.TabIndex = 0;
            this.tabPageSOM.Text = "SOM";
            this.tabPageSOM.UseVisualStyleBackColor = true;
            // 
            // tabControlSoms
            // 
            this.tabControlSoms.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlSoms.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlSoms.Controls.Add(this.tabPageLabSOM);
            this.tabControlSoms.Controls.Add(this.tabPageViblio);
            this.tabControlSoms.Location = new System.Drawing.Point(6, 6);
            this.tabControlSoms.Name = "tabControlSoms";
            this.tabControlSoms.SelectedIndex = 0;
            this.tabControlSoms.Size = new System.Drawing.Size(793, 560);
            this.tabControlSoms.TabIndex = 8;
            this.tabControlSoms.SelectedIndexChanged += new System.EventHandler(this.tabControlSoms_SelectedIndexChanged);
            // 
            // tabPageLabSOM
            // 
            this.tabPageLabSOM.Controls.Add(this.comboBoxGHRBatchMap);
            this.tabPageLabSOM.Controls.Add(this.garderelUserControl);
            this.tabPageLabSOM.Controls.Add(this.groupBox2);
            this.tabPageLabSOM.Controls.Add(this.groupBox1);
            this.tabPageLabSOM.Location = new System.Drawing.Point(4, 4);
            this.tabPageLabSOM.Name = "tabPageLabSOM";
            this.tabPageLabSOM.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLabSOM.Size = new System.Drawing.Size(785, 534);
            this.tabPageLabSOM.TabIndex = 0;
            this.tabPageLabSOM.Text = "LabSOM";
            this.tabPageLabSOM.UseVisualStyleBackColor = true;
            // 
            // comboBoxGHRBatchMap
            // 
            this.comboBoxGHRBatchMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxGHRBatchMap.Enabled = false;
            this.comboBoxGHRBatchMap.FormattingEnabled = true;
            this.comboBoxGHRBatchMap.Location = new System.Drawing.Point(630, 198);
            this.comboBoxGHRBatchMap.Name = "comboBoxGHRBatchMap";
            this.comboBoxGHRBatchMap.Size = new System.Drawing.Size(147, 21);
            this.comboBoxGHRBatchMap.TabIndex = 8;
            this.comboBoxGHRBatchMap.SelectedIndexChanged += new System.EventHandler(this.comboBoxGHRBatchMap_SelectedIndexChanged);
            // 
            // garderelUserControl
            // 
            this.garderelUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.garderelUserControl.B_W = true;
            this.garderelUserControl.ContextMenuStrip = this.contextMenuStripSOM;
            this.garderelUserControl.Location = new System.Drawing.Point(3, 3);
            this.garderelUserControl.MoreThan3Components = true;
            this.garderelUserControl.Name = "garderelUserControl";
            this.garderelUserControl.RGBMode = false;
            this.garderelUserControl.RotateDuringTraining = false;
            this.garderelUserControl.Size = new System.Drawing.Size(621, 525);
            this.garderelUserControl.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cbX1);
            this.groupBox2.Controls.Add(this.cbX3);
            this.groupBox2.Controls.Add(this.cbX2);
            this.groupBox2.Location = new System.Drawing.Point(630, 69);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(147, 105);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Components to Draw";
            // 
            // cbX1
            // 
            this.cbX1.Location = new System.Drawing.Point(41, 19);
            this.cbX1.Name = "cbX1";
            this.cbX1.Size = new System.Drawing.Size(64, 21);
            this.cbX1.TabIndex = 3;
            this.cbX1.SelectedIndexChanged += new System.EventHandler(this.cbX1_SelectedIndexChanged);
            // 
            // cbX3
            // 
            this.cbX3.Location = new System.Drawing.Point(41, 73);
            this.cbX3.Name = "cbX3";
            this.cbX3.Size = new System.Drawing.Size(64, 21);
            this.cbX3.TabIndex = 5;
            this.cbX3.SelectedIndexChanged += new System.EventHandler(this.cbX3_SelectedIndexChanged);
            // 
            // cbX2
            // 
            this.cbX2.Location = new System.Drawing.Point(41, 46);
            this.cbX2.Name = "cbX2";
            this.cbX2.Size = new System.Drawing.Size(64, 21);
            this.cbX2.TabIndex = 4;
            this.cbX2.SelectedIndexChanged += new System.EventHandler(this.cbX2_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new System.Drawing.Point(630, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(147, 57);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(30, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Auto Center";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPageViblio
            // 
            this.tabPageViblio.Controls.Add(this.comboBoxAlgoritmos);
            this.tabPageViblio.Controls.Add(this.garderelUserControlVBlio);
            this.tabPageViblio.Controls.Add(this.som1);
            this.tabPageViblio.Location = new System.Drawing.Point(4, 4);
            this.tabPageViblio.Name = "tabPageViblio";
            this.tabPageViblio.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageViblio.Size = new System.Drawing.Size(785, 534);
            this.tabPageViblio.TabIndex = 1;
            this.tabPageViblio.Text = "ViBlioSOM";
            this.tabPageViblio.UseVisualStyleBackColor = true;
            // 
            // comboBoxAlgoritmos
            // 
            this.comboBoxAlgoritmos.FormattingEnabled = true;
            this.comboBoxAlgoritmos.Items.AddRange(new object[] {
            "SOM Básico",
            "Batch SOM",
            "Growing"});
            this.comboBoxAlgoritmos.Location = new System.Drawing.Point(6, 3);
            this.comboBoxAlgoritmos.Name = "comboBoxAlgoritmos";
            this.comboBoxAlgoritmos.Size = new System.Drawing.Size(240, 21);
            this.comboBoxAlgoritmos.TabIndex = 7;
            this.comboBoxAlgoritmos.SelectedIndexChanged += new System.EventHandler(this.comboBoxAlgoritmos_SelectedIndexChanged);
            // 
            // garderelUserControlVBlio
            // 
            this.garderelUserControlVBlio.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.garderelUserControlVBlio.B_W = true;
            this.garderelUserControlVBlio.ContextMenuStrip = this.contextMenuStripSOM;
            this.garderelUserControlVBlio.Location = new System.Drawing.Point(252, 6);
            this.garderelUserControlVBlio.MoreThan3Components = true;
            this.garderelUserControlVBlio.Name = "garderelUserControlVBlio";
            this.garderelUserControlVBlio.RGBMode = false;
            this.garderelUserControlVBlio.RotateDuringTraining = false;
            this.garderelUserControlVBlio.Size = new System.Drawing.Size(527, 522);
            this.garderelUserControlVBlio.TabIndex = 6;
            // 
            // som1
            // 
            this.som1.Estado = -1;
            this.som1.Location = new System.Drawing.Point(6, 30);
            this.som1.Name = "som1";
            this.som1.Size = new System.Drawing.Size(240, 671);
            this.som1.TabIndex = 0;
            this.som1.TipoSOM = 0;
            this.som1.Changed += new MineriaDatos.AlgoritmosEntrenamiento.SOM.ChangedEventHandler(this.som1_Changed);
            // 
            // tabPageErros
            // 
            this.tabPageErros.Controls.Add(this.tableLayoutPanel1);
            this.tabPageErros.Location = new System.Drawing.Point(4, 22);
            this.tabPageErros.Name = "tabPageErros";
            this.tabPageErros.Size = new System.Drawing.Size(805, 572);
            this.tabPageErros.TabIndex = 3;
            this.tabPageErros.Text = "Errors";
            this.tabPageErros.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.garderelUserControlGraphVC, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listBoxVQ, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.garderelUserControlVEQ, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(799, 578);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // garderelUserControlGraphVC
            // 
            this.garderelUserControlGraphVC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.garderelUserControlGraphVC.B_W = true;
            this.garderelUserControlGraphVC.Location = new System.Drawing.Point(3, 3);
            this.garderelUserControlGraphVC.Name = "garderelUserControlGraphVC";
            this.garderelUserControlGraphVC.PointsToDraw = ((System.Collections.ArrayList)(resources.GetObject("garderelUserControlGraphVC.PointsToDraw")));
            this.garderelUserControlGraphVC.Size = new System.Drawing.Size(393, 283);
            this.garderelUserControlGraphVC.TabIndex = 0;
            // 
            // listBoxVQ
            // 
            this.listBoxVQ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxVQ.FormattingEnabled = true;
            this.listBoxVQ.Location = new System.Drawing.Point(402, 3);
            this.listBoxVQ.Name = "listBoxVQ";
            this.listBoxVQ.Size = new System.Drawing.Size(394, 277);
            this.listBoxVQ.TabIndex = 1;
            // 
            // garderelUserControlVEQ
            // 
            this.garderelUserControlVEQ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.garderelUserControlVEQ.B_W = true;
            this.garderelUserControlVEQ.Location = new System.Drawing.Point(3, 292);
            this.garderelUserControlVEQ.Name = "garderelUserControlVEQ";
            this.garderelUserControlVEQ.Size = new System.Drawing.Size(393, 283);
            this.garderelUserControlVEQ.Surface = false;
            this.garderelUserControlVEQ.TabIndex = 2;
            // 
            // tabPageComponents
            // 
            this.tabPageComponents.Controls.Add(this.usrCtrlMaps);
            this.tabPageComponents.Location = new System.Drawing.Point(4, 22);
            this.tabPageComponents.Name = "tabPageComponents";
            this.tabPageComponents.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageComponents.Size = new System.Drawing.Size(805, 572);
            this.tabPageComponents.TabIndex = 1;
            this.tabPageComponents.Text = "Components";
            this.tabPageComponents.UseVisualStyleBackColor = true;
            // 
            // usrCtrlMaps
            // 
            this.usrCtrlMaps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.usrCtrlMaps.Location = new System.Drawing.Point(3, 3);
            this.usrCtrlMaps.Name = "usrCtrlMaps";
            this.usrCtrlMaps.Size = new System.Drawing.Size(799, 578);
            this.usrCtrlMaps.TabIndex = 0;
            // 
            // tabPageUM
            // 
            this.tabPageUM.Controls.Add(this.usrCtrlMapWithSelectionOption1);
            this.tabPageUM.Location = new System.Drawing.Point(4, 22);
            this.tabPageUM.Name = "tabPageUM";
            this.tabPageUM.Size = new System.Drawing.Size(805, 572);
            this.tabPageUM.TabIndex = 2;
            this.tabPageUM.Text = "Maps";
            this.tabPageUM.UseVisualStyleBackColor = true;
            // 
            // usrCtrlMapWithSelectionOption1
            // 
            this.usrCtrlMapWithSelectionOption1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.usrCtrlMapWithSelectionOption1.Location = new System.Drawing.Point(3, 3);
            this.usrCtrlMapWithSelectionOption1.Name = "usrCtrlMapWithSelectionOption1";
            this.usrCtrlMapWithSelectionOption1.Size = new System.Drawing.Size(799, 578);
            this.usrCtrlMapWithSelectionOption1.TabIndex = 0;
            // 
            // tabPageMaps2
            // 
            this.tabPageMaps2.Controls.Add(this.uCtrPanelMapasWPF);
            this.tabPageMaps2.Location = new System.Drawing.Point(4, 22);
            this.tabPageMaps2.Name = "tabPageMaps2";
            this.tabPageMaps2.Size = new System.Drawing.Size(805, 572);
            this.tabPageMaps2.TabIndex = 4;
            this.tabPageMaps2.Text = "Maps_2";
            this.tabPageMaps2.UseVisualStyleBackColor = true;
            // 
            // uCtrPanelMapasWPF
            // 
            this.uCtrPanelMapasWPF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uCtrPanelMapasWPF.AutoScroll = true;
            this.uCtrPanelMapasWPF.Location = new System.Drawing.Point(0, 29);
            this.uCtrPanelMapasWPF.Name = "uCtrPanelMapasWPF";
            this.uCtrPanelMapasWPF.Size = new System.Drawing.Size(802, 529);
            this.uCtrPanelMapasWPF.TabIndex = 1;
            // 
            // tabPageComponentes2
            // 
            this.tabPageComponentes2.Controls.Add(this.uCtrPanelComponentesWPF);
            this.tabPageComponentes2.Location = new System.Drawing.Point(4, 22);
            this.tabPageComponentes2.Name = "tabPageComponentes2";
            this.tabPageComponentes2.Size = new System.Drawing.Size(805, 572);
            this.tabPageComponentes2.TabIndex = 5;
            this.tabPageComponentes2.Text = "Components_2";
            this.tabPageComponentes2.UseVisualStyleBackColor = true;
            // 
            // uCtrPanelComponentesWPF
            // 
            this.uCtrPanelComponentesWPF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uCtrPanelComponentesWPF.Location = new System.Drawing.Point(3, 3);
            this.uCtrPanelComponentesWPF.Name = "uCtrPanelComponentesWPF";
            this.uCtrPanelComponentesWPF.Size = new System.Drawing.Size(799, 555);
            this.uCtrPanelComponentesWPF.TabIndex = 0;
            // 
            // tabPageNetData
            // 
            this.tabPageNetData.Controls.Add(this.SaveNetData);
            this.tabPageNetData.Controls.Add(this.btnUpdateSelecMap);
            this.tabPageNetData.Controls.Add(this.tabControl1);
            this.tabPageNetData.Controls.Add(this.uCtrlMapaNeuronSelector);
            this.tabPageNetData.Location = new System.Drawing.Point(4, 22);
            this.tabPageNetData.Name = "tabPageNetData";
            this.tabPageNetData.Size = new System.Drawing.Size(805, 572);
            this.tabPageNetData.TabIndex = 6;
            this.tabPageNetData.Text = "Net Data";
            this.tabPageNetData.UseVisualStyleBackColor = true;
            // 
            // SaveNetData
            // 
            this.SaveNetData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.SaveNetData.Controls.Add(this.button2);
            this.SaveNetData.Controls.Add(this.btnSaveW);
            this.SaveNetData.Location = new System.Drawing.Point(3, 429);
            this.SaveNetData.Name = "SaveNetData";
            this.SaveNetData.Size = new System.Drawing.Size(342, 129);
            this.SaveNetData.TabIndex = 3;
            this.SaveNetData.TabStop = false;
            this.SaveNetData.Text = "Save net data";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(24, 59);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Save r\'s";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnSaveW
            // 
            this.btnSaveW.Location = new System.Drawing.Point(24, 30);
            this.btnSaveW.Name = "btnSaveW";
            this.btnSaveW.Size = new System.Drawing.Size(75, 23);
            this.btnSaveW.TabIndex = 3;
            this.btnSaveW.Text = "Save W\'s";
            this.btnSaveW.UseVisualStyleBackColor = true;
            this.btnSaveW.Click += new System.EventHandler(this.btnSaveW_Click);
            // 
            // btnUpdateSelecMap
            // 
            this.btnUpdateSelecMap.Location = new System.Drawing.Point(3, 390);
            this.btnUpdateSelecMap.Name = "btnUpdateSelecMap";
            this.btnUpdateSelecMap.Size = new System.Drawing.Size(75, 23);
            this.btnUpdateSelecMap.TabIndex = 2;
            this.btnUpdateSelecMap.Text = "Update Map";
            this.btnUpdateSelecMap.UseVisualStyleBackColor = true;
            this.btnUpdateSelecMap.Click += new System.EventHandler(this.btnUpdateSelecMap_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(351, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(451, 533);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridViewAsociatedFeatures);
            this.tabPage1.Controls.Add(this.dataGridViewW);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(443, 507);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "W";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewAsociatedFeatures
            // 
            this.dataGridViewAsociatedFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewAsociatedFeatures.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAsociatedFeatures.Location = new System.Drawing.Point(289, 6);
            this.dataGridViewAsociatedFeatures.Name = "dataGridViewAsociatedFeatures";
            this.dataGridViewAsociatedFeatures.Size = new System.Drawing.Size(148, 495);
            this.dataGridViewAsociatedFeatures.TabIndex = 2;
            // 
            // dataGridViewW
            // 
            this.dataGridViewW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridViewW.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewW.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnW});
            this.dataGridViewW.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewW.Name = "dataGridViewW";
            this.dataGridViewW.Size = new System.Drawing.Size(277, 495);
            this.dataGridViewW.TabIndex = 0;
            // 
            // columnW
            // 
            this.columnW.HeaderText = "W";
            this.columnW.Name = "columnW";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataGridViewAsociatedLabels);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(443, 507);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Voronoi";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataGridViewAsociatedLabels
            // 
            this.dataGridViewAsociatedLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridViewAsociatedLabels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewAsociatedLabels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataGridColumnLabels});
            this.dataGridViewAsociatedLabels.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewAsociatedLabels.Name = "dataGridViewAsociatedLabels";
            this.dataGridViewAsociatedLabels.Size = new System.Drawing.Size(231, 495);
            this.dataGridViewAsociatedLabels.TabIndex = 0;
            // 
            // DataGridColumnLabels
            // 
            this.DataGridColumnLabels.HeaderText = "Labels";
            this.DataGridColumnLabels.Name = "DataGridColumnLabels";
            // 
            // uCtrlMapaNeuronSelector
            // 
            this.uCtrlMapaNeuronSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uCtrlMapaNeuronSelector.DrawLabels = false;
            this.uCtrlMapaNeuronSelector.DrawYearsLabels = false;
            this.uCtrlMapaNeuronSelector.Location = new System.Drawing.Point(3, 25);
            this.uCtrlMapaNeuronSelector.Name = "uCtrlMapaNeuronSelector";
            this.uCtrlMapaNeuronSelector.NombreMapa = "Mapa";
            this.uCtrlMapaNeuronSelector.Size = new System.Drawing.Size(342, 359);
            this.uCtrlMapaNeuronSelector.TabIndex = 0;
            this.uCtrlMapaNeuronSelector.selectedNeuronEvent += new ComponentesGraficosWPF.UCtrlMapa.SelectedNeuronEventHandler(this.uCtrlMapaNeuronSelector_selectedNeuronEvent);
            // 
            // tabPageClustering
            // 
            this.tabPageClustering.Controls.Add(this.uCtrlClusteringMap);
            this.tabPageClustering.Controls.Add(this.uCtrlClustering1);
            this.tabPageClustering.Location = new System.Drawing.Point(4, 22);
            this.tabPageClustering.Name = "tabPageClustering";
            this.tabPageClustering.Size = new System.Drawing.Size(805, 572);
            this.tabPageClustering.TabIndex = 7;
            this.tabPageClustering.Text = "Clustering";
            this.tabPageClustering.UseVisualStyleBackColor = true;
            // 
            // uCtrlClusteringMap
            // 
            this.uCtrlClusteringMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uCtrlClusteringMap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uCtrlClusteringMap.DrawLabels = false;
            this.uCtrlClusteringMap.DrawYearsLabels = false;
            this.uCtrlClusteringMap.Location = new System.Drawing.Point(225, 12);
            this.uCtrlClusteringMap.Name = "uCtrlClusteringMap";
            this.uCtrlClusteringMap.NombreMapa = "Mapa";
            this.uCtrlClusteringMap.Size = new System.Drawing.Size(577, 557);
            this.uCtrlClusteringMap.TabIndex = 1;
            // 
            // uCtrlClustering1
            // 
            this.uCtrlClustering1.Componentes = null;
            this.uCtrlClustering1.DatosEntrada = null;
            this.uCtrlClustering1.Estado = -1;
            this.uCtrlClustering1.Labels = null;
            this.uCtrlClustering1.LearnedClustering = null;
            this.uCtrlClustering1.Location = new System.Drawing.Point(3, 3);
            this.uCtrlClustering1.M = null;
            this.uCtrlClustering1.Name = "uCtrlClustering1";
            this.uCtrlClustering1.Size = new System.Drawing.Size(216, 153);
            this.uCtrlClustering1.TabIndex = 0;
            this.uCtrlClustering1.Changed += new MineriaDatos.AlgoritmosClustering.UCtrlClustering.ChangedEventHandler(this.uCtrlClustering1_Changed);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Size = new System.Drawing.Size(23, 23);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Enabled = false;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripTextBoxNumComp,
            this.toolStripButton8});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(819, 25);
            this.toolStrip2.TabIndex = 7;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(50, 22);
            this.toolStripLabel1.Text = "# Comp";
            // 
            // toolStripTextBoxNumComp
            // 
            this.toolStripTextBoxNumComp.Name = "toolStripTextBoxNumComp";
            this.toolStripTextBoxNumComp.Size = new System.Drawing.Size(25, 25);
            this.toolStripTextBoxNumComp.Text = "10";
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton8.Image")));
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Size = new System.Drawing.Size(27, 22);
            this.toolStripButton8.Text = "Sig";
            // 
            // crtlSOMG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.statusStrip2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tabControl);
            this.DoubleBuffered = true;
            this.Name = "crtlSOMG";
            this.Size = new System.Drawing.Size(819, 674);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStripSOM.ResumeLayout(false);
            this.statusStrip2.ResumeLayout(false);
            this.statusStrip2.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPageSOM.ResumeLayout(false);
            this.tabControlSoms.ResumeLayout(false);
            this.tabPageLabSOM.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tabPageViblio.ResumeLayout(false);
            this.tabPageErros.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabPageComponents.ResumeLayout(false);
            this.tabPageUM.ResumeLayout(false);
            this.tabPageMaps2.ResumeLayout(false);
            this.tabPageComponentes2.ResumeLayout(false);
            this.tabPageNetData.ResumeLayout(false);
            this.SaveNetData.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAsociatedFeatures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewW)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewAsociatedLabels)).EndInit();
            this.tabPageClustering.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxNS;
        private System.Windows.Forms.ToolStripButton toolStripButtonInit;
        private System.Windows.Forms.ToolStripButton toolStripButtonParameters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxIter;
        private System.Windows.Forms.ToolStripButton toolStripButtonTrain;
        private System.Windows.Forms.ToolStripButton toolStripButtonStepAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonStepSome;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonMix;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSOM;
        private System.Windows.Forms.ToolStripMenuItem blackWhiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rGBModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonNS;
        private System.Windows.Forms.ToolStripMenuItem randomToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem threadToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBatch;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelBatchIteration;
        private System.Windows.Forms.ToolStripMenuItem repaintEveryToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxSamplesToRepaint;
        private System.Windows.Forms.ToolStripMenuItem rotateDuringTrainingToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem basicSOMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchSOMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kMeansToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxIterOfKMeans;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxMultiSOMLevelSelector;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxLevels;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.ToolStripButton s;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageSOM;
        private System.Windows.Forms.TabPage tabPageUM;
        private usrCtrlMapWithSelectionOption usrCtrlMapWithSelectionOption1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox cbX1;
        private System.Windows.Forms.ComboBox cbX3;
        private System.Windows.Forms.ComboBox cbX2;
        private System.Windows.Forms.TabPage tabPageErros;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private garderel.GARDERELUserControlGraph garderelUserControlGraphVC;
        private System.Windows.Forms.ListBox listBoxVQ;
        private garderel.GARDERELUserControlUM garderelUserControlVEQ;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripMenuItem fuzzyBatchSOMToolStripMenuItem;
        private System.Windows.Forms.TabControl tabControlSoms;
        private System.Windows.Forms.TabPage tabPageLabSOM;
        private System.Windows.Forms.TabPage tabPageViblio;
        private garderel.GARDERELUserControl garderelUserControl;
        private garderel.GARDERELUserControl garderelUserControlVBlio;
        private MineriaDatos.AlgoritmosEntrenamiento.SOM som1;
        private System.Windows.Forms.ComboBox comboBoxAlgoritmos;
        private System.Windows.Forms.ToolStripMenuItem iBatchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem labelsToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageComponents;
        private usrCtrlMaps usrCtrlMaps;
        private System.Windows.Forms.TabPage tabPageMaps2;
        private System.Windows.Forms.ToolStripMenuItem mGBatchToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageComponentes2;
        private UCtrPanelComponentesWPF uCtrPanelComponentesWPF;
        private UCtrPanelMapasWPF uCtrPanelMapasWPF;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripTextBox txtIncrOrDec;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxNumComp;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButtonVISIN;
        private System.Windows.Forms.TabPage tabPageNetData;
        private ComponentesGraficosWPF.UCtrlMapa uCtrlMapaNeuronSelector;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridViewW;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnW;
        private System.Windows.Forms.DataGridView dataGridViewAsociatedLabels;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGridColumnLabels;
        private System.Windows.Forms.Button btnUpdateSelecMap;
        private System.Windows.Forms.GroupBox SaveNetData;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnSaveW;
        private System.Windows.Forms.DataGridView dataGridViewAsociatedFeatures;
        private System.Windows.Forms.TabPage tabPageClustering;
        private MineriaDatos.AlgoritmosClustering.UCtrlClustering uCtrlClustering1;
        private ComponentesGraficosWPF.UCtrlMapa uCtrlClusteringMap;
        private System.Windows.Forms.ToolStripMenuItem progresiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gHRBMToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxGHRBatchMap;
    }
}
