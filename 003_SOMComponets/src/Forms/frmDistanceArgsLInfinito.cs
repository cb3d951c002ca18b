/*
 * Dialog that edits the ArgDistT setting of a distance object, which must be an LInfinito because
 * both the constructor and the Ok handler cast it. The constructor shows the current value as a
 * combo index, and Ok writes the chosen index back before closing.
 */
using System;
using System.Windows.Forms;
using MineriaDatos.DistanciaMultidimensional;

namespace SOMComponets.Forms
{
    public partial class frmDistanceArgsLInfinito : Form
    {
        DistanciaMD m_distancia;
        public frmDistanceArgsLInfinito()
        {
            InitializeComponent();
        }
        public frmDistanceArgsLInfinito(DistanciaMD distancia_)
        {
            InitializeComponent();
            m_distancia = distancia_;
            // Combo indices 0 to 3 map to Maximo, Mean, Single and Complete, following the item
            // order set in InitializeComponent; BtnAccept_Click uses the same mapping.
            switch (((LInfinito)m_distancia).ArgDistT)
            {
                case ArgsDistType.Maximo:
                    comboBox1.SelectedIndex = 0;
                    break;
                case ArgsDistType.Mean:
                    comboBox1.SelectedIndex = 1;
                    break;
                case ArgsDistType.Single:
                    comboBox1.SelectedIndex = 2;
                    break;
                case ArgsDistType.Complete:
                    comboBox1.SelectedIndex = 3;
                    break; 
            }
        }

        private void BtnAccept_Click(object sender, EventArgs e)
        {
            switch (comboBox1.SelectedIndex)
            {
                case 0:
                    ((LInfinito)m_distancia).ArgDistT = ArgsDistType.Maximo;
                    break;
                case 1:
                    ((LInfinito)m_distancia).ArgDistT = ArgsDistType.Mean;
                    break;
                case 2:
                    ((LInfinito)m_distancia).ArgDistT = ArgsDistType.Single;
                    break;
                case 3:
                    ((LInfinito)m_distancia).ArgDistT = ArgsDistType.Complete;
                    break;
                // With nothing selected (index -1), the value is left unchanged and the form still
                // closes.
                default:
                    break;
            }
            this.Close();
        }
    }
}
