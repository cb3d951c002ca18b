namespace SOMComponets.Forms
{
    partial class frmVoronoiNetInducer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageM = new System.Windows.Forms.TabPage();
            this.dataGridViewM = new System.Windows.Forms.DataGridView();
            this.tabPageO = new System.Windows.Forms.TabPage();
            this.dataGridViewO = new System.Windows.Forms.DataGridView();
            this.tabPageG = new System.Windows.Forms.TabPage();
            this.dataGridViewG = new System.Windows.Forms.DataGridView();
            this.tabPagePowG = new System.Windows.Forms.TabPage();
            this.dataGridViewPowG = new System.Windows.Forms.DataGridView();
            this.tabPageL = new System.Windows.Forms.TabPage();
            this.dataGridViewL = new System.Windows.Forms.DataGridView();
            this.tabPageMap = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFactor = new System.Windows.Forms.TextBox();
            this.lbHigh = new System.Windows.Forms.Label();
            this.cbHigh = new System.Windows.Forms.ComboBox();
            this.lbColor = new System.Windows.Forms.Label();
            this.cbColor = new System.Windows.Forms.ComboBox();
            this.garderelUserControlMapa1 = new SOMComponets.garderel.GARDERELUserControlMapa();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.highToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flatNeuronsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Maps = new System.Windows.Forms.TabPage();
            this.uCtrPanelMapasWPF1 = new SOMComponets.Controls.UCtrPanelMapasWPF();
            this.btnOpenG = new System.Windows.Forms.Button();
            this.btnSaveG = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnOpenL = new System.Windows.Forms.Button();
            this.btnShowData = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPageM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewM)).BeginInit();
            this.tabPageO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewO)).BeginInit();
            this.tabPageG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewG)).BeginInit();
            this.tabPagePowG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPowG)).BeginInit();
            this.tabPageL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).BeginInit();
            this.tabPageMap.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.Maps.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageM);
            this.tabControl1.Controls.Add(this.tabPageO);
            this.tabControl1.Controls.Add(this.tabPageG);
            this.tabControl1.Controls.Add(this.tabPagePowG);
            this.tabControl1.Controls.Add(this.tabPageL);
            this.tabControl1.Controls.Add(this.tabPageMap);
            this.tabControl1.Controls.Add(this.Maps);
            this.tabControl1.Location = new System.Drawing.Point(0, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(598, 444);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageM
            // 
            this.tabPageM.Controls.Add(this.dataGridViewM);
            this.tabPageM.Location = new System.Drawing.Point(4, 22);
            this.tabPageM.Name = "tabPageM";
            this.tabPageM.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageM.Size = new System.Drawing.Size(590, 418);
            this.tabPageM.TabIndex = 0;
            this.tabPageM.Text = "M";
            this.tabPageM.UseVisualStyleBackColor = true;
            // 
            // dataGridViewM
            // 
            this.dataGridViewM.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewM.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewM.Name = "dataGridViewM";
            this.dataGridViewM.Size = new System.Drawing.Size(587, 418);
            this.dataGridViewM.TabIndex = 0;
            // 
            // tabPageO
            // 
            this.tabPageO.Controls.Add(this.dataGridViewO);
            this.tabPageO.Location = new System.Drawing.Point(4, 22);
            this.tabPageO.Name = "tabPageO";
            this.tabPageO.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageO.Size = new System.Drawing.Size(590, 418);
            this.tabPageO.TabIndex = 1;
            this.tabPageO.Text = "O";
            this.tabPageO.UseVisualStyleBackColor = true;
            // 
            // dataGridViewO
            // 
            this.dataGridViewO.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewO.Location = new System.Drawing.Point(2, 0);
            this.dataGridViewO.Name = "dataGridViewO";
            this.dataGridViewO.Size = new System.Drawing.Size(587, 418);
            this.dataGridViewO.TabIndex = 1;
            // 
            // tabPageG
            // 
            this.tabPageG.Controls.Add(this.dataGridViewG);
            this.tabPageG.Location = new System.Drawing.Point(4, 22);
            this.tabPageG.Name = "tabPageG";
            this.tabPageG.Size = new System.Drawing.Size(590, 418);
            this.tabPageG.TabIndex = 2;
            this.tabPageG.Text = "G";
            this.tabPageG.UseVisualStyleBackColor = true;
            // 
            // dataGridViewG
            // 
            this.dataGridViewG.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewG.Location = new System.Drawing.Point(2, 0);
            this.dataGridViewG.Name = "dataGridViewG";
            this.dataGridViewG.Size = new System.Drawing.Size(587, 418);
            this.dataGridViewG.TabIndex = 1;
            this.dataGridViewG.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewG_CellContentClick);
            // 
            // tabPagePowG
            // 
            this.tabPagePowG.Controls.Add(this.dataGridViewPowG);
            this.tabPagePowG.Location = new System.Drawing.Point(4, 22);
            this.tabPagePowG.Name = "tabPagePowG";
            this.tabPagePowG.Size = new System.Drawing.Size(590, 418);
            this.tabPagePowG.TabIndex = 3;
            this.tabPagePowG.Text = "Pow G";
            this.tabPagePowG.UseVisualStyleBackColor = true;
            // 
            // dataGridViewPowG
            // 
            this.dataGridViewPowG.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPowG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPowG.Location = new System.Drawing.Point(2, 0);
            this.dataGridViewPowG.Name = "dataGridViewPowG";
            this.dataGridViewPowG.Size = new System.Drawing.Size(587, 418);
            this.dataGridViewPowG.TabIndex = 1;
            // 
            // tabPageL
            // 
            this.tabPageL.Controls.Add(this.dataGridViewL);
            this.tabPageL.Location = new System.Drawing.Point(4, 22);
            this.tabPageL.Name = "tabPageL";
            this.tabPageL.Size = new System.Drawing.Size(590, 418);
            this.tabPageL.TabIndex = 4;
            this.tabPageL.Text = "L";
            this.tabPageL.UseVisualStyleBackColor = true;
            // 
            // dataGridViewL
            // 
            this.dataGridViewL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewL.Location = new System.Drawing.Point(2, 0);
            this.dataGridViewL.Name = "dataGridViewL";
            this.dataGridViewL.Size = new System.Drawing.Size(587, 418);
            this.dataGridViewL.TabIndex = 1;
            // 
            // tabPageMap
            // 
            this.tabPageMap.Controls.Add(this.label1);
            this.tabPageMap.Controls.Add(this.txtFactor);
            this.tabPageMap.Controls.Add(this.lbHigh);
            this.tabPageMap.Controls.Add(this.cbHigh);
            this.tabPageMap.Controls.Add(this.lbColor);
            this.tabPageMap.Controls.Add(this.cbColor);
            this.tabPageMap.Controls.Add(this.garderelUserControlMapa1);
            this.tabPageMap.Location = new System.Drawing.Point(4, 22);
            this.tabPageMap.Name = "tabPageMap";
            this.tabPageMap.Size = new System.Drawing.Size(590, 418);
            this.tabPageMap.TabIndex = 5;
            this.tabPageMap.Text = "Map";
            this.tabPageMap.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(345, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "High Factor";
            // 
            // txtFactor
            // 
            this.txtFactor.AcceptsReturn = true;
            this.txtFactor.Location = new System.Drawing.Point(409, 3);
            this.txtFactor.Name = "txtFactor";
            this.txtFactor.Size = new System.Drawing.Size(55, 20);
            this.txtFactor.TabIndex = 5;
            this.txtFactor.Text = "1";
            this.txtFactor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFactor_KeyPress);
            // 
            // lbHigh
            // 
            this.lbHigh.AutoSize = true;
            this.lbHigh.Location = new System.Drawing.Point(177, 6);
            this.lbHigh.Name = "lbHigh";
            this.lbHigh.Size = new System.Drawing.Size(29, 13);
            this.lbHigh.TabIndex = 4;
            this.lbHigh.Text = "High";
            // 
            // cbHigh
            // 
            this.cbHigh.FormattingEnabled = true;
            this.cbHigh.Location = new System.Drawing.Point(214, 3);
            this.cbHigh.Name = "cbHigh";
            this.cbHigh.Size = new System.Drawing.Size(121, 21);
            this.cbHigh.TabIndex = 3;
            this.cbHigh.SelectedIndexChanged += new System.EventHandler(this.cbHigh_SelectedIndexChanged);
            // 
            // lbColor
            // 
            this.lbColor.AutoSize = true;
            this.lbColor.Location = new System.Drawing.Point(8, 6);
            this.lbColor.Name = "lbColor";
            this.lbColor.Size = new System.Drawing.Size(31, 13);
            this.lbColor.TabIndex = 2;
            this.lbColor.Text = "Color";
            // 
            // cbColor
            // 
            this.cbColor.FormattingEnabled = true;
            this.cbColor.Location = new System.Drawing.Point(45, 3);
            this.cbColor.Name = "cbColor";
            this.cbColor.Size = new System.Drawing.Size(121, 21);
            this.cbColor.TabIndex = 1;
            this.cbColor.SelectedIndexChanged += new System.EventHandler(this.cbColor_SelectedIndexChanged);
            // 
            // garderelUserControlMapa1
            // 
            this.garderelUserControlMapa1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.garderelUserControlMapa1.B_W = true;
            this.garderelUserControlMapa1.ContextMenuStrip = this.contextMenuStrip;
            this.garderelUserControlMapa1.FactorToNeuron = 1F;
            this.garderelUserControlMapa1.Location = new System.Drawing.Point(-1, 30);
            this.garderelUserControlMapa1.Name = "garderelUserControlMapa1";
            this.garderelUserControlMapa1.NoComponent = 0;
            this.garderelUserControlMapa1.Size = new System.Drawing.Size(590, 385);
            this.garderelUserControlMapa1.Surface = false;
            this.garderelUserControlMapa1.TabIndex = 0;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.highToolStripMenuItem,
            this.nodesToolStripMenuItem,
            this.flatNeuronsToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(142, 70);
            // 
            // highToolStripMenuItem
            // 
            this.highToolStripMenuItem.CheckOnClick = true;
            this.highToolStripMenuItem.Name = "highToolStripMenuItem";
            this.highToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.highToolStripMenuItem.Text = "High";
            this.highToolStripMenuItem.Click += new System.EventHandler(this.highToolStripMenuItem_Click);
            // 
            // nodesToolStripMenuItem
            // 
            this.nodesToolStripMenuItem.CheckOnClick = true;
            this.nodesToolStripMenuItem.Name = "nodesToolStripMenuItem";
            this.nodesToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.nodesToolStripMenuItem.Text = "Nodes";
            this.nodesToolStripMenuItem.Click += new System.EventHandler(this.nodesToolStripMenuItem_Click);
            // 
            // flatNeuronsToolStripMenuItem
            // 
            this.flatNeuronsToolStripMenuItem.CheckOnClick = true;
            this.flatNeuronsToolStripMenuItem.Name = "flatNeuronsToolStripMenuItem";
            this.flatNeuronsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.flatNeuronsToolStripMenuItem.Text = "Flat Neurons";
            this.flatNeuronsToolStripMenuItem.Click += new System.EventHandler(this.flatNeuronsToolStripMenuItem_Click);
            // 
            // Maps
            // 
            this.Maps.Controls.Add(this.uCtrPanelMapasWPF1);
            this.Maps.Location = new System.Drawing.Point(4, 22);
            this.Maps.Name = "Maps";
            this.Maps.Size = new System.Drawing.Size(590, 418);
            this.Maps.TabIndex = 6;
            this.Maps.Text = "Maps";
            this.Maps.UseVisualStyleBackColor = true;
            // 
            // uCtrPanelMapasWPF1
            // 
            this.uCtrPanelMapasWPF1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uCtrPanelMapasWPF1.AutoScroll = true;
            this.uCtrPanelMapasWPF1.Location = new System.Drawing.Point(2, 0);
            this.uCtrPanelMapasWPF1.Name = "uCtrPanelMapasWPF1";
            this.uCtrPanelMapasWPF1.Size = new System.Drawing.Size(587, 418);
            this.uCtrPanelMapasWPF1.TabIndex = 2;
            // 
            // btnOpenG
            // 
            this.btnOpenG.Location = new System.Drawing.Point(403, 3);
            this.btnOpenG.Name = "btnOpenG";
            this.btnOpenG.Size = new System.Drawing.Size(52, 23);
            this.btnOpenG.TabIndex = 1;
            this.btnOpenG.Text = "Open G";
            this.btnOpenG.UseVisualStyleBackColor = true;
            this.btnOpenG.Click += new System.EventHandler(this.btnX_Click);
            // 
            // btnSaveG
            // 
            this.btnSaveG.Location = new System.Drawing.Point(343, 3);
            this.btnSaveG.Name = "btnSaveG";
            this.btnSaveG.Size = new System.Drawing.Size(54, 23);
            this.btnSaveG.TabIndex = 2;
            this.btnSaveG.Text = "Save G";
            this.btnSaveG.UseVisualStyleBackColor = true;
            this.btnSaveG.Click += new System.EventHandler(this.btnSaveG_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnOpenL
            // 
            this.btnOpenL.Location = new System.Drawing.Point(285, 3);
            this.btnOpenL.Name = "btnOpenL";
            this.btnOpenL.Size = new System.Drawing.Size(52, 23);
            this.btnOpenL.TabIndex = 3;
            this.btnOpenL.Text = "Open L";
            this.btnOpenL.UseVisualStyleBackColor = true;
            this.btnOpenL.Click += new System.EventHandler(this.btnOpenL_Click);
            // 
            // btnShowData
            // 
            this.btnShowData.AutoSize = true;
            this.btnShowData.Location = new System.Drawing.Point(502, 3);
            this.btnShowData.Name = "btnShowData";
            this.btnShowData.Size = new System.Drawing.Size(83, 23);
            this.btnShowData.TabIndex = 4;
            this.btnShowData.Text = "Show Data";
            this.btnShowData.UseVisualStyleBackColor = true;
            this.btnShowData.Click += new System.EventHandler(this.btnShowData_Click);
            // 
            // frmVoronoiNetInducer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 471);
            this.Controls.Add(this.btnShowData);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOpenL);
            this.Controls.Add(this.btnSaveG);
            this.Controls.Add(this.btnOpenG);
            this.Name = "frmVoronoiNetInducer";
            this.Text = "frmVoronoiNetInducer";
            this.tabControl1.ResumeLayout(false);
            this.tabPageM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewM)).EndInit();
            this.tabPageO.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewO)).EndInit();
            this.tabPageG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewG)).EndInit();
            this.tabPagePowG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPowG)).EndInit();
            this.tabPageL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).EndInit();
            this.tabPageMap.ResumeLayout(false);
            this.tabPageMap.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.Maps.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageM;
        private System.Windows.Forms.TabPage tabPageO;
        private System.Windows.Forms.TabPage tabPageG;
        private System.Windows.Forms.TabPage tabPagePowG;
        private System.Windows.Forms.TabPage tabPageL;
        private System.Windows.Forms.TabPage tabPageMap;
        private System.Windows.Forms.DataGridView dataGridViewM;
        private System.Windows.Forms.DataGridView dataGridViewO;
        private System.Windows.Forms.DataGridView dataGridViewG;
        private System.Windows.Forms.DataGridView dataGridViewPowG;
        private System.Windows.Forms.DataGridView dataGridViewL;
        private SOMComponets.garderel.GARDERELUserControlMapa garderelUserControlMapa1;
        private System.Windows.Forms.Label lbHigh;
        private System.Windows.Forms.ComboBox cbHigh;
        private System.Windows.Forms.Label lbColor;
        private System.Windows.Forms.ComboBox cbColor;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem highToolStripMenuItem;
        private System.Windows.Forms.TextBox txtFactor;
        private System.Windows.Forms.ToolStripMenuItem nodesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flatNeuronsToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage Maps;
        private SOMComponets.Controls.UCtrPanelMapasWPF uCtrPanelMapasWPF1;
        private System.Windows.Forms.Button btnOpenG;
        private System.Windows.Forms.Button btnSaveG;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnOpenL;
        private System.Windows.Forms.Button btnShowData;
    }
}
