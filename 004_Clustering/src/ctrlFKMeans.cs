/*
 * Runs fuzzy c-means on the rows in X and draws each cluster on the embedded GARDERELUserControl.
 * Init reads K and m from the text boxes and builds K FCluster objects with random memberships.
 * Each Run iteration does three things: it updates every membership from the current center
 * distances, recomputes the centers and empties the member lists, and gives each row to the
 * cluster where its membership is highest, then redraws. X must be set before Init.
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
	/// Descripción breve de ctrlFKMeans.
	/// </summary>
	public class ctrlFKMeans : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// One handle per cluster index, from Initlista. Zero means none has been made yet, so
		/// drawPoints has nothing to delete.
		/// </summary>
		private uint[] listOfClustersPoints;
		private uint listPoints;

		private FClusterCollection clusters;
		/// <summary>
		/// Data rows, set through frmFKMeans(data) before Init. Rows need at least two coordinates
		/// to be drawn.
		/// </summary>
		public double[][] X;
		public int numClusters;
		/// <summary>
		/// Fuzziness exponent. Memberships use the power 2/(m-1), so m must be above 1.
		/// </summary>
		public double m;
		private SOMComponets.garderel.GARDERELUserControl garderelUserControl;
		private System.Windows.Forms.Button btnInit;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.TextBox txtNumClusters;
		private System.Windows.Forms.GroupBox grpInit;
		private System.Windows.Forms.Label lbK;
		private System.Windows.Forms.GroupBox grpRuning;
		private System.Windows.Forms.Label lbError;
		private System.Windows.Forms.TextBox txtIter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtM;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctrlFKMeans()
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtM = new System.Windows.Forms.TextBox();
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
			this.grpInit.Controls.Add(this.label1);
			this.grpInit.Controls.Add(this.txtM);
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
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(86, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(27, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "m = ";
			// 
			// txtM
			// 
			this.txtM.Location = new System.Drawing.Point(110, 22);
			this.txtM.Name = "txtM";
			this.txtM.Size = new System.Drawing.Size(32, 20);
			this.txtM.TabIndex = 5;
			this.txtM.Text = "1.3";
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
			// ctrlFKMeans
			// 
			this.Controls.Add(this.grpRuning);
			this.Controls.Add(this.grpInit);
			this.Controls.Add(this.garderelUserControl);
			this.Name = "ctrlFKMeans";
			this.Size = new System.Drawing.Size(704, 512);
			this.grpInit.ResumeLayout(false);
			this.grpInit.PerformLayout();
			this.grpRuning.ResumeLayout(false);
			this.grpRuning.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		public void InitKMeans(){
			numClusters = Convert.ToInt16(txtNumClusters.Text);
			// Parsing with the invariant culture lets "1.3" parse whatever the machine's decimal
			// separator is.
			m = Convert.ToDouble(txtM.Text, System.Globalization.CultureInfo.InvariantCulture);
			initClusters();
		}


		private void initClusters(){
			clusters = new FClusterCollection();
			for(int i = 0; i < numClusters; i++){
				// Seeds i+3 give each cluster different random memberships, and repeated Init
				// clicks reproduce the same ones.
				clusters.Add(new FCluster(X, numClusters, m,i+3));
			}
			// Handles from an earlier Init are deleted only if one was made. The fresh zeroed
			// array below tells drawPoints there is nothing old to remove.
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
			}
		} 

		private bool checkConvergence(){
			
			return false;
		}

		private void step(){
			double[][] distancias = getdistanciasClusterDatos();
			for(int indexDato = 0; indexDato < X.Length; indexDato++){
				for(int Cluster_ = 0; Cluster_ < numClusters; Cluster_++){
					double distancia = distancias[Cluster_][indexDato];
					double sumatoria = 0;
					for(int Cluster_j = 0; Cluster_j < numClusters; Cluster_j++){
						// u = 1 / Σj (d/dj)^(2/(m-1)). With m=2 and distances 1 and 3, the nearer
						// cluster gets 1/(1+1/9) = 0.9 and the other 1/(9+1) = 0.1. A row lying
						// exactly on a center gives 0/0 here.
						sumatoria += Math.Pow( (distancia/distancias[Cluster_j][indexDato]), (2/(m-1)) );
					}
					clusters[Cluster_].setB( indexDato, 1/sumatoria );
				}
			}
			// Centers are recomputed from the new memberships before rows are reassigned, because
			// recalculaCentros also empties the member lists that reasignarClusters refills.
			recalculaCentros();
			reasignarClusters();
		}

		private void reasignarClusters(){
			for(int indexDato = 0; indexDato < X.Length; indexDato++){
				double maximo = (double)clusters[0].clusterBelongings[indexDato];
				int pertenece = 0;
				for(int indexCluster = 0; indexCluster < numClusters; indexCluster++){
					// The strict comparison keeps the lowest cluster index on ties.
					if( (double)clusters[indexCluster].clusterBelongings[indexDato] > maximo){
						maximo = (double)clusters[indexCluster].clusterBelongings[indexDato];
						pertenece = indexCluster;
					}
				}
				clusters[pertenece].Add( X[indexDato] );
			}
		}

		private void recalculaCentros(){
			// Clearing after each center update leaves the lists empty, so rows do not pile up
			// across steps.
			for(int indexCluster = 0; indexCluster < numClusters; indexCluster++){
				((FCluster)clusters[indexCluster]).calculaCentro( X, m );
				((FCluster)clusters[indexCluster]).Clear();
			}
		}

		private double[][] getdistanciasClusterDatos(){
			double[][] distancias = new double[numClusters][];
			for(int Cluster_ = 0; Cluster_ < numClusters; Cluster_++){
				// distancias is indexed [cluster][row], which is the order step reads it in.
				distancias[Cluster_] = new double[X.Length];
				for(int indexDato = 0; indexDato < X.Length; indexDato++){
					distancias[Cluster_][indexDato] = ((FCluster)clusters[Cluster_]).euclideanDistance( X[indexDato] );
				}
			}
			return distancias;
		}

		/// <summary>
		/// Returns the sum of squared differences, without a square root.
		/// </summary>
		public double euclideanDistance(double[] dato1, double[] dato2){
			double distancia = 0;
			for(int index = 0; index < dato1.Length; index++){
				distancia += Math.Pow( (dato2[index]-dato1[index]),2 );
			}
			return distancia;
		}

		private void drawClusters(){
			// Cluster i gets color (1-i/K, i/K, 0.5). With K=2 that is (1, 0, 0.5) and (0.5, 0.5,
			// 0.5).
			float delta = 1f / (float)clusters.Count;
			for(int i = 0; i < clusters.Count; i++){
				drawPoints( (FCluster)clusters[i], 1- delta*i, delta*i, .5f, i);
			}
		}	

		private void drawPoints(double[][] points, float R, float G, float B){
			listPoints = garderelUserControl.Initlista();
			// A row with exactly three coordinates is drawn in 3-D. Any other length uses the
			// first two coordinates with z = 0.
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

		private void drawPoints(FCluster cluster, float R, float G, float B, int ik){
			// Check that previous list is dissmised
			if(listOfClustersPoints[ik] != 0)
				garderelUserControl.delLista( listOfClustersPoints[ik] );

			// create it
			uint lista = garderelUserControl.Initlista();
			// save for the list index
			listOfClustersPoints[ik] = lista;
			// The center sphere is still drawn when the cluster has no members.
			if(cluster.Count > 0){
				if(cluster[0].Length == 3){
					for(int i = 0; i < cluster.Count; i++){
						garderelUserControl.drawPoint( new CVector( (float)cluster[i][0], (float)cluster[i][1], (float)cluster[i][2] ), R, G, B );}
				}else{
					for(int i = 0; i < cluster.Count; i++){
						garderelUserControl.drawPoint( new CVector( (float)cluster[i][0], (float)cluster[i][1], 0 ), R, G, B );}
				}
			}
			if( cluster.clusterCenter.Length == 3 ){
				garderelUserControl.drawSphere( new CVector( (float)cluster.clusterCenter[0], (float)cluster.clusterCenter[1], (float)cluster.clusterCenter[2] ),R, G, B, .25 );
			}else{
				garderelUserControl.drawSphere( new CVector( (float)cluster.clusterCenter[0], (float)cluster.clusterCenter[1], 0 ) ,R, G, B, .25);
			}
			garderelUserControl.endLista( listOfClustersPoints[ik] );
			garderelUserControl.Refresh();
		}

		private void btnInit_Click(object sender, System.EventArgs e){
			InitKMeans();
		}

		private void btnRun_Click(object sender, System.EventArgs e){
			// Run does nothing until Init has built the clusters and handles.
			if(clusters == null || listOfClustersPoints == null)
				return;
			Cursor = Cursors.WaitCursor;
			int iter = Convert.ToInt16(txtIter.Text);
			runKM( iter );
			Cursor = Cursors.Default;
		}
	}
}
