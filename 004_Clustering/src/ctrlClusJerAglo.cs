/*
 * A Windows Forms control that groups the rows of X by repeated nearest-cluster assignment and
 * draws each group in its own colour in a 3D view. Init builds one cluster per data row, each
 * seeded with that row, and deletes any display lists from an earlier drawing. Run then repeatedly
 * empties every cluster, assigns each row to the cluster with the smallest euclideanDistance, and
 * redraws, until every cluster's mean moves less than 0.01. X must be set before Init, and Run
 * does nothing until Init has created the clusters.
 */
namespace Clustering
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using SOMComponets.garderel;
	using SOMComponets.Util;

	/// <summary>
	/// Summary description for ctrlClusJerAglo.
	/// </summary>
	public class ctrlClusJerAglo : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Display-list ids from Initlista, indexed by cluster; a zero entry means that cluster has
		/// no list yet.
		/// </summary>
		private uint[] listOfClustersPoints;
		private uint listPoints;
		private ClusterCollection clusters;
		public double[][] X;
		public int numClusters;

		private SOMComponets.garderel.GARDERELUserControl garderelUserControl;
		private System.Windows.Forms.Button btnInit;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.TextBox txtNumClusters;
		private System.Windows.Forms.GroupBox grpInit;
		private System.Windows.Forms.Label lbK;
		private System.Windows.Forms.GroupBox grpRuning;
		private System.Windows.Forms.Label lbError;
		private System.Windows.Forms.TextBox textBox1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctrlClusJerAglo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.garderelUserControl = new SOMComponets.garderel.GARDERELUserControl();
			this.btnInit = new System.Windows.Forms.Button();
			this.btnRun = new System.Windows.Forms.Button();
			this.txtNumClusters = new System.Windows.Forms.TextBox();
			this.grpInit = new System.Windows.Forms.GroupBox();
			this.lbK = new System.Windows.Forms.Label();
			this.grpRuning = new System.Windows.Forms.GroupBox();
			this.lbError = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.grpInit.SuspendLayout();
			this.grpRuning.SuspendLayout();
			this.SuspendLayout();
			// 
			// garderelUserControl
			// 
			this.garderelUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.garderelUserControl.Location = new System.Drawing.Point(176, 8);
			this.garderelUserControl.Name = "garderelUserControl";
			this.garderelUserControl.Size = new System.Drawing.Size(520, 472);
			this.garderelUserControl.TabIndex = 0;
			// 
			// btnInit
			// 
			this.btnInit.Location = new System.Drawing.Point(16, 48);
			this.btnInit.Name = "btnInit";
			this.btnInit.TabIndex = 1;
			this.btnInit.Text = "Init";
			this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
			// 
			// btnRun
			// 
			this.btnRun.Location = new System.Drawing.Point(16, 56);
			this.btnRun.Name = "btnRun";
			this.btnRun.TabIndex = 2;
			this.btnRun.Text = "Run";
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// txtNumClusters
			// 
			this.txtNumClusters.Location = new System.Drawing.Point(40, 22);
			this.txtNumClusters.Name = "txtNumClusters";
			this.txtNumClusters.Size = new System.Drawing.Size(32, 20);
			this.txtNumClusters.TabIndex = 3;
			this.txtNumClusters.Text = "2";
			// 
			// grpInit
			// 
			this.grpInit.Controls.Add(this.lbK);
			this.grpInit.Controls.Add(this.txtNumClusters);
			this.grpInit.Controls.Add(this.btnInit);
			this.grpInit.Location = new System.Drawing.Point(8, 8);
			this.grpInit.Name = "grpInit";
			this.grpInit.Size = new System.Drawing.Size(160, 88);
			this.grpInit.TabIndex = 4;
			this.grpInit.TabStop = false;
			this.grpInit.Text = "Initialize";
			// 
			// lbK
			// 
			this.lbK.AutoSize = true;
			this.lbK.Location = new System.Drawing.Point(16, 24);
			this.lbK.Name = "lbK";
			this.lbK.Size = new System.Drawing.Size(24, 16);
			this.lbK.TabIndex = 0;
			this.lbK.Text = "K = ";
			// 
			// grpRuning
			// 
			this.grpRuning.Controls.Add(this.lbError);
			this.grpRuning.Controls.Add(this.textBox1);
			this.grpRuning.Controls.Add(this.btnRun);
			this.grpRuning.Location = new System.Drawing.Point(8, 104);
			this.grpRuning.Name = "grpRuning";
			this.grpRuning.Size = new System.Drawing.Size(160, 100);
			this.grpRuning.TabIndex = 5;
			this.grpRuning.TabStop = false;
			this.grpRuning.Text = "Runing";
			// 
			// lbError
			// 
			this.lbError.AutoSize = true;
			this.lbError.Location = new System.Drawing.Point(16, 24);
			this.lbError.Name = "lbError";
			this.lbError.Size = new System.Drawing.Size(42, 16);
			this.lbError.TabIndex = 4;
			this.lbError.Text = "Error = ";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(80, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(32, 20);
			this.textBox1.TabIndex = 5;
			this.textBox1.Text = "0.001";
			// 
			// ctrlKMeans
			// 
			this.Controls.Add(this.grpRuning);
			this.Controls.Add(this.grpInit);
			this.Controls.Add(this.garderelUserControl);
			this.Name = "ctrlKMeans";
			this.Size = new System.Drawing.Size(704, 512);
			this.grpInit.ResumeLayout(false);
			this.grpRuning.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void initClusters()
		{
			clusters = new ClusterCollection();
			for (int i = 0; i < X.Length; i++) 
			{
				Cluster cluster = new Cluster(X[0].Length, 15, i * 10);
				cluster.Add(X[i]);
				clusters.Add(cluster);
			}

			// Old lists are deleted only when the array exists and its first entry is nonzero,
			// which means an earlier drawing has happened.
			if (listOfClustersPoints != null && listOfClustersPoints[0] != 0)
			{
				for (int i = 0; i < listOfClustersPoints.Length; i++)
				{
					garderelUserControl.delLista(listOfClustersPoints[i]);
				}
			}
			// Sized after the clusters are built so drawPoints can index it by cluster number; the
			// new entries are zero, so the first draw deletes nothing.
			listOfClustersPoints = new uint[clusters.Count];
			drawClusters();
		}

		private void runKM()
		{
			step();
			drawClusters();
			// Convergence is only tested after a step, so at least one reassignment always runs.
			while (!checkConvergence())
			{	
				step();
				drawClusters();
			}
			drawClusters();
		}

		private bool checkConvergence()
		{
			int convergence = 0;
			for (int i = 0; i < clusters.Count; i++) 
			{
				double[] anteriorMean = (double[])clusters[i].lastClusterMean.Clone();
				// euclideanDistance returns a sum of squares with no root, so the threshold
				// applies to squared movement: a mean moving from (0,0) to (0.05,0.05) gives 0.005
				// and counts as converged.
				if (euclideanDistance(anteriorMean, clusters[i].ClusterMean) < 0.01)
				{
					convergence++;
				}
			}
			if (convergence == clusters.Count)
				return true;
			return false;
		}

		private void step()
		{
			// each step assigns the data anew
			for (int k = 0; k < clusters.Count; k++)
				clusters[k].Clear();
			// Every cluster has just been emptied, so after this loop each row sits in exactly one
			// cluster.
			for (int i = 0; i < X.Length; i++) 
			{
				addToApropiateCluster(X[i]);
			}
		}

		private void addToApropiateCluster(double[] dato)
		{
			//Calculo de la distancia euclideana con los correspondientes vectores de los clusters
			double min = clusters[0].euclideanDistance(dato);
			int num = 0;
			for (int i = 1; i < clusters.Count; i++) 
			{
				double d = clusters[i].euclideanDistance(dato);
				// Strict less-than keeps the lowest index on ties; distances 4, 4 and 9 send the
				// row to cluster 0.
				if (d < min)
				{
					min = d;
					num = i;
				}
			}
			//Se añade el cluster a aquel cuyo euclideanDistance respecto a sus "vectores" sea menor
			clusters[num].Add(dato);
		}

		/// <summary>
		/// The loop runs over dato1's length, so dato2 must be at least that long.
		/// </summary>
		public double euclideanDistance(double[] dato1, double[] dato2)
		{
			double distance = 0;
			for (int i = 0; i < dato1.Length; i++)
			{
				distance += System.Math.Pow((dato2[i] - dato1[i]), 2);
			}
			return distance;
		}

		private void drawClusters()
		{
			// Red falls and green rises with the cluster index; with 4 clusters the step is 0.25,
			// so cluster 2 gets R = 0.5, G = 0.5, B = 0.5.
			float primerColor = 1 / (float)clusters.Count;
			for (int i = 0; i < clusters.Count; i++)
			{
				drawPoints(clusters[i], 1 - (primerColor * i),primerColor * i, .5f, i);
			}
		}		

		private void drawPoints(double[][] points, float R, float G, float B)
		{
			listPoints = garderelUserControl.Initlista();
			// A row of exactly three values is drawn in 3D; any other length uses its first two
			// values with z set to 0.
			if (points[0].Length == 3)
			{
				for (int i = 0; i < points.Length; i++)
				{
					garderelUserControl.drawPoint(new CVector((float)points[i][0], (float)points[i][1], (float)points[i][2]), R, G, B); 
				}
			}else
			{
				for (int i = 0; i < points.Length; i++)
				{
					garderelUserControl.drawPoint(new CVector((float)points[i][0], (float)points[i][1], 0), R, G, B); 
				}
			}
			garderelUserControl.endLista(listPoints);
			garderelUserControl.Refresh();
		}

		private void drawPoints(Cluster cluster, float R, float G, float B, int ik)
		{
			// The cluster's previous list is deleted before a new one is opened, so redrawing each
			// step replaces the old picture instead of stacking on it.
			if (listOfClustersPoints[ik] != 0)
				garderelUserControl.delLista(listOfClustersPoints[ik]);

			uint lista = garderelUserControl.Initlista();
			listOfClustersPoints[ik] = lista;
			
			if (cluster.Count > 0)
			{
				if (cluster[0].Length == 3)
				{
					for (int i = 0; i < cluster.Count; i++)
					{
						garderelUserControl.drawPoint(new CVector((float)cluster[i][0], (float)cluster[i][1], (float)cluster[i][2]), R, G, B); 
					}
				}else
				{
					for (int i = 0; i < cluster.Count; i++)
					{
						garderelUserControl.drawPoint(new CVector((float)cluster[i][0], (float)cluster[i][1], 0), R, G, B); 
					}
				}
			}
			
			// The sphere drawn at _vector follows the same rule: three values give a 3D position,
			// any other length is flattened to z = 0.
			if (cluster._vector.Length == 3)
			{
				garderelUserControl.drawSphere(new CVector((float)cluster._vector[0], (float)cluster._vector[1], (float)cluster._vector[2]), R, G, B);
			}else
			{
				garderelUserControl.drawSphere(new CVector((float)cluster._vector[0], (float)cluster._vector[1], 0), R, G, B);
			}
			garderelUserControl.endLista(listOfClustersPoints[ik]);
			garderelUserControl.Refresh();
		}

		private void btnInit_Click(object sender, System.EventArgs e)
		{
			initClusters();
		}

		private void btnRun_Click(object sender, System.EventArgs e)
		{
			if(clusters == null)
				return;
			// The run is synchronous on the UI thread, so the wait cursor stays until convergence.
			this.Cursor = Cursors.WaitCursor;
			runKM();
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// CollectionBase wrapper whose indexer casts each stored item back to Cluster.
	/// </summary>
	[Serializable]
	public class ClusterCollection : System.Collections.CollectionBase
	{
		
		public virtual void Add(Cluster cluster) 
		{ 
			this.List.Add(cluster); 
		} 
		public virtual Cluster this[int Index] 
		{ 
			get { return (Cluster)this.List[Index]; }
		}
	}

}
