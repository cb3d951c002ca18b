using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Clustering
{
	/// <summary>
	/// Descripción breve de UserControl1.
	/// </summary>
	public class UserControl1 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when disposing explicitly. During finalization other
			// managed objects may already be gone.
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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		/// <summary>
		/// This control has no behaviour of its own beyond the designer container.
		/// </summary>
		public UserControl1()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
	}
}
