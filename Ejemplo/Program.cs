/*
 * The program's entry point runs FrmEjemplo, which fills its window with a crtlSOMG and adds a
 * File menu. Each load item opens a file dialog and hands the chosen path to one of the control's
 * load methods. A path given as the first command-line argument is loaded once the form is shown.
 */
using System;
using System.Windows.Forms;
using SOMComponets.Controls;

namespace Ejemplo
{
    /// <summary>
    /// Hospeda crtlSOMG y hace la parte del anfitrión: el menú File llama a sus métodos públicos.
    /// </summary>
    public class FrmEjemplo : Form
    {
        public crtlSOMG som = new crtlSOMG();
        private String archivoInicial;

        public FrmEjemplo(String archivo)
        {
            archivoInicial = archivo;
            Text = "SOM";
            Size = new System.Drawing.Size(1200, 900);
            som.Dock = DockStyle.Fill;
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("File");
            // The method group converts to Action<String>, so abre runs the file dialog and the
            // control decides how to read the file.
            file.DropDownItems.Add("Load data...", null, delegate { abre(som.cargarMAtriz); });
            file.DropDownItems.Add("Load indicators...", null, delegate { abre(som.loadIndicatorsData); });
            file.DropDownItems.Add("Load trained vectors...", null, delegate { abre(som.loadTrainedVEctors); });
            file.DropDownItems.Add("Label settings...", null, delegate { som.editLabelSettings(); });
            menu.Items.Add(file);
            Controls.Add(som);
            // The menu is added after the fill-docked control, so the menu takes its strip at the
            // top and the control fills what remains.
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private void abre(Action<String> carga)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Cancelling the dialog loads nothing.
            if (ofd.ShowDialog(this) == DialogResult.OK)
                carga(ofd.FileName);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Loading here rather than in the constructor waits until the window is on screen.
            if (archivoInicial != null)
                som.cargarMAtriz(archivoInicial);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for common dialogs such as
        /// OpenFileDialog.
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmEjemplo(args.Length > 0 ? args[0] : null));
        }
    }
}
