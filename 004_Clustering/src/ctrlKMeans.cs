/*
 * Runs hard k-means on the rows in X and draws each cluster on the embedded GARDERELUserControl.
 * Init builds K Cluster objects with random centers. Each Run iteration clears every cluster,
 * assigns each row to its nearest center and redraws. It then calls checkConvergence, whose read
 * of ClusterMean is what moves every center to its members' mean, so each drawn center is the one
 * used for that iteration's assignment. Per-cluster handles from Initlista let each redraw delete
 * the previous one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SOMComponets.Templates;
using SOMComponets.garderel;
using SOMComponets.Util;

namespace Clustering
{
	/// <summary>
	/// Descripción breve de ctrlKMeans.
	/// </summary>
	public class ctrlKMeans : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// One handle per cluster index. Zero means none has been made yet.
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
		private System.Windows.Forms.TextBox txtIter;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctrlKMeans()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de componentes
		/// <summary> 
		/// Método necesario para admitir el Diseñador. No se puede modificar 
		/// el contenido del método con el editor de código.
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
			this.txtIter = new System.Windows.Forms.TextBox();
			this.grpInit.SuspendLayout();
			this.grpRuning.SuspendLayout();
			this.SuspendLayout();
			// 
			// garderelUserControl
			// 
			this.garderelUserControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.garderelUserControl.B_W = true;
			this.garderelUserControl.Location = new System.Drawing.Point(176, 8);
			this.garderelUserControl.MoreThan3Components = false;
			this.garderelUserControl.Name = "garderelUserControl";
			this.garderelUserControl.RGBMode = false;
			this.garderelUserControl.RotateDuringTraining = false;
			this.garderelUserControl.Size = new System.Drawing.Size(520, 472);
			this.garderelUserControl.TabIndex = 0;
			// 
			// btnInit
			// 
			this.btnInit.Location = new System.Drawing.Point(16, 48);
			this.btnInit.Name = "btnInit";
			this.btnInit.Size = new System.Drawing.Size(75, 23);
			this.btnInit.TabIndex = 1;
			this.btnInit.Text = "Init";
			this.btnInit.Click += new System.EventHandler(this.btnInit_Click);
			// 
			// btnRun
			// 
			this.btnRun.Location = new System.Drawing.Point(16, 56);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(75, 23);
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
			this.lbK.Size = new System.Drawing.Size(26, 13);
			this.lbK.TabIndex = 0;
			this.lbK.Text = "K = ";
			// 
			// grpRuning
			// 
			this.grpRuning.Controls.Add(this.lbError);
			this.grpRuning.Controls.Add(this.txtIter);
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
			this.lbError.Size = new System.Drawing.Size(62, 13);
			this.lbError.TabIndex = 4;
			this.lbError.Text = "Iterations = ";
			// 
			// txtIter
			// 
			this.txtIter.Location = new System.Drawing.Point(80, 24);
			this.txtIter.Name = "txtIter";
			this.txtIter.Size = new System.Drawing.Size(32, 20);
			this.txtIter.TabIndex = 5;
			this.txtIter.Text = "5";
			// 
			// ctrlKMeans
			// 
			this.Controls.Add(this.grpRuning);
			this.Controls.Add(this.grpInit);
			this.Controls.Add(this.garderelUserControl);
			this.Name = "ctrlKMeans";
			this.Size = new System.Drawing.Size(704, 512);
			this.grpInit.ResumeLayout(false);
			this.grpInit.PerformLayout();
			this.grpRuning.ResumeLayout(false);
			this.grpRuning.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		public void InitKMeans(){
			// K is parsed with the current culture. Text outside the short range throws.
			numClusters = Convert.ToInt16(txtNumClusters.Text);
			initClusters();
		}

		private void initClusters(){
			clusters = new ClusterCollection();
			for(int i = 0; i < numClusters; i++){
				// The dimension comes from the first row, and centers start in [-7.5, 7.5) per
				// coordinate. Seeds 0, 10, 20… make every Init start from the same centers.
				clusters.Add(new Cluster(X[0].Length, 15, i*10));
			}
			// Old handles are deleted only when an earlier Init made them.
			if(listOfClustersPoints != null && listOfClustersPoints[0] != 0){
				for(int i = 0; i < listOfClustersPoints.Length; i++)
					garderelUserControl.delLista( listOfClustersPoints[i] );
			}
			listOfClustersPoints = new uint[numClusters];
			drawClusters();
		}
		
		private void runKM(int iter){
			for(int i = 0; i < iter; i++){
				step();
				drawClusters();
				// The returned flag is not used, so every requested iteration runs. The call must
				// stay, though: it is where the centers get updated.
				checkConvergence();
			}
		} 

		private bool checkConvergence(){
			int sum = 0;
			for(int index = 0; index < clusters.Count; index++){
				// The clone is needed because lastClusterMean returns the same array that
				// ClusterMean overwrites in place. Without the copy, the distance would always be
				// zero.
				double[] lastMean = (double[])((double[])clusters[index].lastClusterMean).Clone();
				if( euclideanDistance(lastMean, clusters[index].ClusterMean) < 0.01 ){
					sum++;
				}
			}
			// Returns true only when every center moved less than 0.01.
			if( sum == clusters.Count )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Clear also zeroes each running sum through OnClear, so the next mean uses only this
		/// step's members.
		/// </summary>
		private void step(){
			// each step assigns the data anew
			for(int k = 0; k < clusters.Count; k++)
				clusters[k].Clear();
			// add data to a cluster
			for(int i = 0; i < X.Length; i++){
				// Wich cluster is the nearest
				addToApropiateCluster(X[i]);
			}
		}

		private void addToApropiateCluster(double[] dato){
			double distanciaMinima = ((Cluster)clusters[0]).euclideanDistance(dato);
			int indexDondePertenece = 0;
			for(int i = 1; i < clusters.Count; i++){
				double compara = ((Cluster)clusters[i]).euclideanDistance(dato);
				// The strict < keeps the lower cluster index when distances tie.
				if( compara < distanciaMinima){
					distanciaMinima = compara;
					indexDondePertenece = i;
				}
			}
			clusters[indexDondePertenece].Add(dato);
		}

		/// <summary>
		/// Full Euclidean distance, compared against the 0.01 threshold in checkConvergence.
		/// </summary>
		public double euclideanDistance(double[] dato1, double[] dato2){
			double distancia = 0;
			for(int index = 0; index < dato1.Length; index++){
				distancia += Math.Pow( (dato2[index]-dato1[index]),2 );
			}
			return Math.Sqrt(distancia);
		}

		private void drawClusters(){
			// Cluster i gets color (1-i/K, i/K, 0.5). With K=4, cluster 2 gets (0.5, 0.5, 0.5).
			float delta = 1f / (float)clusters.Count;
			for(int i = 0; i < clusters.Count; i++){
				drawPoints( (Cluster)clusters[i], 1- delta*i, delta*i, .5f, i);
			}
		}	

		private void drawPoints(double[][] points, float R, float G, float B){
			listPoints = garderelUserControl.Initlista();
			// Three coordinates are drawn in 3-D. Otherwise the first two are used with z = 0.
			if(points[0].Length == 3){
				for(int i = 0; i < points.Length; i++){
					garderelUserControl.drawPoint( new CVector( (float)points[i][0], (float)points[i][1], (float)points[i][2] ), R, G, B );
				}
			}else{
				for(int i = 0; i < points.Length; i++){
					garderelUserControl.drawPoint( new CVector( (float)points[i][0], (float)points[i][1], 0 ), R, G, B );
				}
			}
			garderelUserControl.endLista(listPoints);
			garderelUserControl.Refresh();
		}

		private void drawPoints(Cluster cluster, float R, float G, float B, int ik){
			// Check that previous list is dissmised
			if(listOfClustersPoints[ik] != 0)
				garderelUserControl.delLista( listOfClustersPoints[ik] );

			// create it
			uint lista = garderelUserControl.Initlista();
			// save for the list index
			listOfClustersPoints[ik] = lista;
			// A cluster with no members draws only its center.
			if(cluster.Count > 0){
				if(cluster[0].Length == 3){
					for(int i = 0; i < cluster.Count; i++){
						garderelUserControl.drawPoint( new CVector( (float)cluster[i][0], (float)cluster[i][1], (float)cluster[i][2] ), R, G, B );}
				}else{
					for(int i = 0; i < cluster.Count; i++){
						garderelUserControl.drawPoint( new CVector( (float)cluster[i][0], (float)cluster[i][1], 0 ), R, G, B );}
				}
			}
			// The sphere marks _vector, the center that the current assignment used.
			if( cluster._vector.Length == 3 ){
				garderelUserControl.drawSphere( new CVector( (float)cluster._vector[0], (float)cluster._vector[1], (float)cluster._vector[2] ),R, G, B, .25 );
			}else{
				garderelUserControl.drawSphere( new CVector( (float)cluster._vector[0], (float)cluster._vector[1], 0 ) ,R, G, B, .25);
			}
			garderelUserControl.endLista( listOfClustersPoints[ik] );
			garderelUserControl.Refresh();
		}

		private void btnInit_Click(object sender, System.EventArgs e){
			InitKMeans();
		}

		private void btnRun_Click(object sender, System.EventArgs e){
			// Run does nothing before Init.
			if(clusters == null)
				return;
			Cursor = Cursors.WaitCursor;
			int iter = Convert.ToInt16(txtIter.Text);
			runKM( iter );
			Cursor = Cursors.Default;
		}
	}
}
