using System.ComponentModel;
using System.Windows.Forms;

using CsGL.OpenGL;
using SOMComponets.NET;
using SOMComponets.Util;

using SOMComponets.Templates;
using SOMComponets.NET.MultiSOM;

namespace SOMComponets.garderel
{
    /// <summary>
    /// GARDEREL control wrapping a given trained net, with a multi-level generalisation built on demand.
    /// </summary>
    public class GARDERELUserMultiSOMControl : GARDERELUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public MultiSOM multiSOM;// multi Som

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code|
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        public GARDERELUserMultiSOMControl(Net net_)
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The net is assigned after base construction and replaces whatever net the base held.
            // No initNet call is needed.
            this.net = net_;
        }

        public void makeGeneralization(int levels)
        {
            // Builds the hierarchy from the current net. It must be called again after net
            // changes, because multiSOM is not refreshed on its own.
            multiSOM = new MultiSOM(levels, net);
        }

    }
}
