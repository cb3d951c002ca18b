using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Clustering
{
	/// <summary>
	/// Descripción breve de frmKMeans.
	/// </summary>
	public class frmKMeans : System.Windows.Forms.Form
	{
		/// <summary>
		/// Hosts the hard k-means control. The data array is handed to it by the second
		/// constructor.
		/// </summary>
		private Clustering.ctrlKMeans ctrlKMeans1;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmKMeans()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Use this constructor when there is data to cluster. The parameterless one leaves X null,
		/// so Init would fail.
		/// </summary>
		public frmKMeans(double[][] data)
		{	
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// This must happen after InitializeComponent, which creates ctrlKMeans1.
			ctrlKMeans1.X = data;
		}

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from
			// the finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}	

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador, no se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctrlKMeans1 = new Clustering.ctrlKMeans();
			this.SuspendLayout();
			// 
			// ctrlKMeans1
			// 
			this.ctrlKMeans1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.ctrlKMeans1.Location = new System.Drawing.Point(2, 9);
			this.ctrlKMeans1.Name = "ctrlKMeans1";
			this.ctrlKMeans1.Size = new System.Drawing.Size(714, 512);
			this.ctrlKMeans1.TabIndex = 0;
			// 
			// frmKMeans
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(728, 533);
			this.Controls.Add(this.ctrlKMeans1);
			this.Name = "frmKMeans";
			this.Text = "K-Means";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
