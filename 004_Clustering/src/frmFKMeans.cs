using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Clustering
{
	/// <summary>
	/// Descripción breve de frmFKMeans.
	/// </summary>
	public class frmFKMeans : System.Windows.Forms.Form
	{
		/// <summary>
		/// Hosts the fuzzy clustering control. The data array is handed to it by the second
		/// constructor.
		/// </summary>
		private Clustering.ctrlFKMeans ctrlKMeans1;
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmFKMeans()
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Use this constructor when there is data to cluster. The parameterless one leaves the
		/// control's X null, so pressing Init would fail.
		/// </summary>
		public frmFKMeans(double[][] data)
		{	
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();

			// This must happen after InitializeComponent, because that call is what creates
			// ctrlKMeans1.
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
			this.ctrlKMeans1 = new Clustering.ctrlFKMeans();
			this.SuspendLayout();
			// 
			// ctrlKMeans1
			// 
			this.ctrlKMeans1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.ctrlKMeans1.Location = new System.Drawing.Point(8, 8);
			this.ctrlKMeans1.Name = "ctrlKMeans1";
			this.ctrlKMeans1.Size = new System.Drawing.Size(704, 512);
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
