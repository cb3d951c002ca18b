/*
 * Fills a scrolling flow panel with one UCtrlMapaComponenteH per component name, each given its
 * own slice of grid data. Later calls for label drawing, label properties, year labels, resizing
 * and PNG export go to every child in panel order. The child controls are the only state these
 * methods share, and the label and export methods cast each child to UCtrlMapaComponenteH, which
 * matches what AddComponentWPFMap adds. Data is drawn only into an empty panel, so callers clear
 * it before drawing again.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentesGraficosWPF.Labels;

namespace ComponentesGraficosWPF
{
    public partial class UCtrPanelComponentesWPF : UserControl
    {   private delegate void RemoveControlsCallback();
        /// <summary>
        /// Set from the Control modifier of the last PreviewKeyDown or KeyDown event and read by
        /// the mouse click handler.
        /// </summary>
        private Boolean ctrlActive;

        public UCtrPanelComponentesWPF()
        {
            InitializeComponent();
        }
        
        //numero de cuadrados horizontal y vertical
       
        public void drawComponents(int numeroDeCuadradosH, int numeroDeCuadradosV, string[] compNames, ArrayList compData)
        {            
            // Runs only on an empty panel, so a second call before clearComponents adds nothing.
            // compData[i] must be a double[][] for the component named compNames[i].
            if (flowLayoutPanel.Controls.Count < 1) 
            {
                for (int i = 0; i < compNames.Length; i++)
                {   
                    AddComponentWPFMap(compNames[i], 
                                      numeroDeCuadradosH, numeroDeCuadradosV,
                                      (double[][])compData[i]);                    
                }
            }   
        }

        public void drawComponents(int numeroDeCuadradosH, int numeroDeCuadradosV, string[] compNames, double[,][] compData)
        {
            if (flowLayoutPanel.Controls.Count < 1)
            {
                for (int i = 0; i < compNames.Length; i++)
                {
                    AddComponentWPFMap(compNames[i],
                                      numeroDeCuadradosH, numeroDeCuadradosV,
                                      Valores(compData, i));
                }
            }
        }


        /// <summary>
        /// Pulls one component out of a grid of per-cell vectors, so that result[i][j] is
        /// datosEntrada[i,j][comp]. For a 3 by 2 grid whose cells hold 4 values each, GetLength(0)
        /// is 3 and GetLength(1) is 2. The result then has 3 arrays of 2 values, and comp must be
        /// below 4.
        /// </summary>
        private double[][] Valores(double[,][] datosEntrada, int comp)
        {
            int filas = datosEntrada.GetLength(1);
            int columnas = datosEntrada.GetLength(0);
            double[][] result = new double[columnas][];
            for (int i = 0; i < columnas; i++)
            {
                result[i] = new double[filas];
                for (int j = 0; j < filas; j++)
                {
                    result[i][j] = datosEntrada[i,j][comp];
                }
            }
            return result;
        }

        public void drawLabels(Boolean drawC)
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++) {
                ((UCtrlMapaComponenteH)(flowLayoutPanel.Controls[i])).drawLabels(drawC);
            }
        }
        public void updateLabelProperties()
        {

            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                ((UCtrlMapaComponenteH)(flowLayoutPanel.Controls[i])).updateLabelProperties();
            }
        }
        public void drawYearsLabels(Boolean drawC)
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                ((UCtrlMapaComponenteH)(flowLayoutPanel.Controls[i])).drawYearsLabels(drawC);
            }
        }


        /// <summary>
        /// The child joins the panel and is refreshed before dibujaMalla gets the horizontal and
        /// vertical square counts as ancho and alto, along with its values.
        /// </summary>
        private void AddComponentWPFMap(String nombreComponente, int ancho, int alto, double[][] valores)
        {
            UCtrlMapaComponenteH e = new UCtrlMapaComponenteH();
            e.NombreComponente = nombreComponente;
            e.Size = new Size(419, 552);
            flowLayoutPanel.Controls.Add(e);
            e.Refresh();
            e.dibujaMalla(ancho, alto, valores);
        }
        
        public void clearComponents()
        {
            // From another thread, the call is passed to the UI thread through
            // clearCrossThreadComponents. That method calls back into this one, where
            // InvokeRequired is then false.
            if (flowLayoutPanel.InvokeRequired)
            {
                RemoveControlsCallback rm = new RemoveControlsCallback(clearCrossThreadComponents);
                this.Invoke(rm, new object[] { });
            }
            else
            {
                // Disposing a child removes it from the panel's Controls, so the loop runs from
                // the end to keep the remaining indexes valid.
                for (int i = flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
                {
                    UserControl e = (UserControl)flowLayoutPanel.Controls[i];
                    e.Dispose();
                }
                flowLayoutPanel.Controls.Clear();
            }
        }
        public void clearCrossThreadComponents()
        {
            clearComponents();
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clearCrossThreadComponents();
        }

        private void flowLayoutPanel_Scroll(object sender, ScrollEventArgs e)
        {
            
        }
        /// <summary>
        /// Adds incremento to both the width and the height of each child: a 419 by 552 map becomes
        /// 429 by 562 with 10, and a negative value shrinks it.
        /// </summary>
        public void modificaTamaño(int incremento)
        {
            for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                flowLayoutPanel.Controls[i].Size = new System.Drawing.Size(flowLayoutPanel.Controls[i].Size.Width+incremento, flowLayoutPanel.Controls[i].Size.Height+incremento);
            }
        }

        /// <summary>
        /// Takes focus when the mouse enters the panel so that keyboard input goes to this control.
        /// </summary>
        private void flowLayoutPanel_MouseEnter(object sender, EventArgs e)
        {
            Focus();
        }

        private void flowLayoutPanel_MouseClick(object sender, MouseEventArgs e)
        {           
            if (ctrlActive) 
            {                
                int delta = e.Delta;
                
            }
                     

        }

        private void flowLayoutPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            
        }

        private void flowLayoutPanel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.ctrlActive = e.Control;
            
        }

        private void UCtrPanelComponentesWPF_KeyDown(object sender, KeyEventArgs e)
        {

            this.ctrlActive = e.Control;
            
            
        }

        private void UCtrPanelComponentesWPF_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (saveFileDialog1.ShowDialog().Equals(DialogResult.OK))
            {
                String path= saveFileDialog1.FileName;
                int punto = path.LastIndexOf('.');
                for (int i = 0; i < flowLayoutPanel.Controls.Count; i++)
                {
                    // Splits the chosen name at its last dot only when that dot comes after the
                    // last backslash. C:\maps\Comp.png gives C:\maps\Comp0.png, C:\maps\Comp1.png
                    // and so on, while a name with no extension gets the index followed by .png.
                    String [] filename = punto > path.LastIndexOf('\\') ? new String[] { path.Substring(0, punto), path.Substring(punto + 1) } : new String[] { path };
                    if (filename.Length == 2)
                    {
                        ((UCtrlMapaComponenteH)flowLayoutPanel.Controls[i]).ExportToPng(filename[0] + i + "." + filename[1]);
                    }
                    else
                        ((UCtrlMapaComponenteH)flowLayoutPanel.Controls[i]).ExportToPng(filename[0] + i + ".png");
                }

            }
        }


        
    }
}
