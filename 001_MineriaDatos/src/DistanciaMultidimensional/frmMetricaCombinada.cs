/*
 * Lets the user build a weighted combination of distance metrics, where each metric is given the
 * data components it is to be computed over. Each metric the user adds becomes a
 * DistanciaYComponentes entry in metricasSeleccionadas. Entry i always belongs to row i of
 * listBoxMetricasSeleccionadas. Components are assigned by their position in the componentes
 * array. An assigned component moves out of listBoxComponentes, so a component is in either the
 * available list or one metric's list. On OK, frmMetricaCombinada_Closing validates first, then
 * btnAceptar_Click may split discrete metrics into metricasDiscretasSelecc. The caller then reads
 * both lists through the properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace MineriaDatos.DistanciaMultidimensional
{
    public partial class frmMetricaCombinada : Form
    {
        /// <summary>
        /// Holds DistanciaYComponentes entries in the same order as the rows of
        /// listBoxMetricasSeleccionadas, so a row's SelectedIndex indexes this list directly.
        /// </summary>
        private System.Collections.ArrayList metricasSeleccionadas;
        /// <summary>
        /// Filled when an existing combination is loaded, and on OK with checkBoxDis checked, when
        /// the discrete entries are moved here out of metricasSeleccionadas.
        /// </summary>
        private System.Collections.ArrayList metricasDiscretasSelecc;
        /// <summary>
        /// The full component list given to the constructor; ComponentesAsociadas stores positions
        /// into this array, not list box rows.
        /// </summary>
        private object[] componentes;
        /// <summary>
        /// Only feeds the numeric suffix of the metric rows' text.
        /// </summary>
        private int contadorMetricasAgregadas;
       
        /// <summary>
        /// Builds only the controls; the metric lists and the component array are left unset.
        /// </summary>
        public frmMetricaCombinada()
        {
            InitializeComponent();           
        }
       
        /// <summary>
        /// Starts a new combination: every component is available and no metric is chosen.
        /// </summary>
        public frmMetricaCombinada(object[] componentes_)
        {
            InitializeComponent();
            metricasSeleccionadas= new System.Collections.ArrayList();
            metricasDiscretasSelecc = new System.Collections.ArrayList();
            listBoxComponentes.Items.AddRange(componentes_);
            this.componentes = componentes_;
        }

        /// <summary>
        /// Once the controls and componentes are set up, rebuilds the rows from distanciaMD. That
        /// order is needed because the preload removes items from listBoxComponentes and indexes
        /// componentes.
        /// </summary>
        public frmMetricaCombinada(object[] componentes_, DistanciaMD distanciaMD)
        {
            InitializeComponent();
            metricasSeleccionadas = new System.Collections.ArrayList();
            metricasDiscretasSelecc = new System.Collections.ArrayList();
            listBoxComponentes.Items.AddRange(componentes_);
            this.componentes = componentes_;
            seleccionaConestaMetrica(distanciaMD);
        }

        /// <summary>
        /// After OK with checkBoxDis checked, holds only the non-discrete metrics.
        /// </summary>
        public System.Collections.ArrayList MetricasSeleccionadas
        {
            get { return metricasSeleccionadas; }           
        }
        public System.Collections.ArrayList MetricasDiscretasSelecc
        {
            get { return metricasDiscretasSelecc; }
        }

        /// <summary>
        /// Only a distance whose NombreDistancia is "DistanciaCombinada" is loaded; any other
        /// leaves the dialog empty. For each stored metric it adds a row, takes that metric's
        /// components out of the available list and shows them.
        /// </summary>
        void seleccionaConestaMetrica(DistanciaMD distanciaMD)
        {
            if (distanciaMD.NombreDistancia.Equals("DistanciaCombinada"))
            {
                if (((DistanciaCombinada)distanciaMD).MetricasSeleccionadas != null)
                {
                    // A copy is kept, so cancelling the dialog leaves the combination as it was.
                    this.metricasSeleccionadas = new System.Collections.ArrayList(((DistanciaCombinada)distanciaMD).MetricasSeleccionadas);
                    for (int i = 0; i < metricasSeleccionadas.Count; i++)
                    {
                        agregarMetricaListasGraficas(((DistanciaYComponentes)metricasSeleccionadas[i]).NombreDistancia);
                        // The counter also advances inside agregarMetricaListasGraficas, so loaded
                        // rows get even suffixes: Euclidiana and Manhattan load as "Euclidiana0"
                        // and "Manhattan2".
                        contadorMetricasAgregadas++;
                        quitaComponentesDeListagrafica(((DistanciaYComponentes)metricasSeleccionadas[i]).ComponentesAsociadas);
                        ActualizaListaComponentesSeleccionadas();
                    }
                }
                if (((DistanciaCombinada)distanciaMD).DistanciasDiscretasSelecc != null)
                {
                    this.metricasDiscretasSelecc = new System.Collections.ArrayList(((DistanciaCombinada)distanciaMD).DistanciasDiscretasSelecc);
                    // Discrete entries are appended before their rows are added, keeping row i
                    // matched to entry i, with ordinary metrics first and discrete ones after;
                    // selecting each new row refreshes from that index.
                    metricasSeleccionadas.AddRange(((DistanciaCombinada)distanciaMD).DistanciasDiscretasSelecc.ToArray());
                    for (int i = 0; i < metricasDiscretasSelecc.Count; i++)
                    {
                        agregarMetricaListasGraficas(((DistanciaYComponentes)metricasDiscretasSelecc[i]).NombreDistancia);
                        contadorMetricasAgregadas++;
                        quitaComponentesDeListagrafica(((DistanciaYComponentes)metricasDiscretasSelecc[i]).ComponentesAsociadas);
                        ActualizaListaComponentesSeleccionadas();
                    }
                }

            }
        }

        /// <summary>
        /// Each stored position is mapped back through componentes to the item shown in
        /// listBoxComponentes.
        /// </summary>
        void quitaComponentesDeListagrafica(System.Collections.ArrayList compon)
        {
            foreach (int i in compon)
            {
                listBoxComponentes.Items.Remove(componentes[i]);
            }
        }

        void borrarMetrica(int indiceMetrica)
        {
            // With no metric selected there is nothing to delete.
            if (indiceMetrica < 0)
                return;
            // listBoxComponentesSelecc shows the selected row's components, which is the row being
            // deleted when called from the handlers, so those components return to the end of the
            // available list before the row goes.
            listBoxComponentes.Items.AddRange(listBoxComponentesSelecc.Items);
            listBoxMetricasSeleccionadas.Items.RemoveAt(indiceMetrica);
            this.metricasSeleccionadas.RemoveAt(indiceMetrica);
            // Selecting the first remaining row fires SelectedIndexChanged, which refreshes the
            // components and weight label; the direct call below also covers an emptied list,
            // where it clears listBoxComponentesSelecc.
            if (listBoxMetricasSeleccionadas.Items.Count > 0)
            {
                listBoxMetricasSeleccionadas.SelectedIndex = 0;
            }
            ActualizaListaComponentesSeleccionadas();
        }

        /// <summary>
        /// Row k of listBoxComponentesSelecc was built from ComponentesAsociadas[k], so one index
        /// removes the same component from both. The guard also covers indiceMetrica: with no
        /// metric selected, listBoxComponentesSelecc is cleared and has no selection.
        /// </summary>
        void borrarComponenteAsociadaAMetrica(int indiceMetrica, int indiceComponente)
        {
            if (listBoxComponentesSelecc.SelectedIndex >= 0)
            {
                ((DistanciaYComponentes)this.metricasSeleccionadas[indiceMetrica]).ComponentesAsociadas.RemoveAt(indiceComponente);
                listBoxComponentes.Items.Add(listBoxComponentesSelecc.Items[indiceComponente]);
                listBoxComponentesSelecc.Items.RemoveAt(indiceComponente);
                if (listBoxComponentesSelecc.Items.Count > 0)
                {
                    listBoxComponentesSelecc.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Rebuilds the right-hand list from the selected entry's positions, e.g.
        /// ComponentesAsociadas {2, 0} shows componentes[2] then componentes[0]. It indexes
        /// metricasSeleccionadas without a bounds check, so the entry must exist before its row is
        /// selected.
        /// </summary>
        void ActualizaListaComponentesSeleccionadas()
        {
            if (listBoxMetricasSeleccionadas.SelectedIndex >= 0)
            {
                listBoxComponentesSelecc.Items.Clear();
                foreach (int i in ((DistanciaYComponentes)metricasSeleccionadas[listBoxMetricasSeleccionadas.SelectedIndex]).ComponentesAsociadas)
                {
                    listBoxComponentesSelecc.Items.Add(componentes[i]);
                }
            }
            else
            {
                listBoxComponentesSelecc.Items.Clear();
            }
        }

        /// <summary>
        /// The suffix keeps row texts distinct, so setting SelectedItem by text selects the new row
        /// and not an earlier one of the same metric; with the counter at 3, "Canberra" adds and
        /// selects "Canberra3" and the counter becomes 4.
        /// </summary>
        void agregarMetricaListasGraficas(String metrica)
        {
            this.listBoxMetricasSeleccionadas.Items.Add(metrica + contadorMetricasAgregadas);
            this.listBoxMetricasSeleccionadas.SelectedItem = metrica + contadorMetricasAgregadas;
            contadorMetricasAgregadas++;
        }

        private void borrarMétricaSeleccionadaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            borrarMetrica(listBoxMetricasSeleccionadas.SelectedIndex);
        }

        /// <summary>
        /// The entry is added to metricasSeleccionadas before its row, because selecting the row
        /// refreshes from metricasSeleccionadas at that index. Nothing is added once every
        /// component has been assigned.
        /// </summary>
        private void btnAgregarMetricas_Click(object sender, EventArgs e)
        {
            if (listBoxComponentes.Items.Count > 0)
            {
                // The weight is read with the current culture; text that is not a number, such
                // as an empty box, adds nothing.
                double peso;
                if (!Double.TryParse(txtPesoMetrica.Text, out peso))
                {
                    MessageBox.Show("Por favor escriba el peso de la métrica", "Peso no válido",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The cases follow the item order of listBoxMetricas in the designer. With no
                // metric selected, SelectedIndex is -1, no case matches and nothing is added. The
                // stored name is what btnAceptar_Click compares with "Discreta".
                switch (listBoxMetricas.SelectedIndex)
                {
                    case 0:
                        metricasSeleccionadas.Add(new DistanciaYComponentes(
                            Euclidiana.Instancia, peso, "Euclidiana"));
                        agregarMetricaListasGraficas("Euclidiana");
                        break; 
                    case 1:
                        metricasSeleccionadas.Add(new DistanciaYComponentes(
                                Canberra.Instancia, peso, "Canberra"));
                        agregarMetricaListasGraficas("Canberra");
                        break;
                    case 2:
                        metricasSeleccionadas.Add(new DistanciaYComponentes(
                            Manhattan.Instancia, peso, "Manhattan"));
                        agregarMetricaListasGraficas("Manhattan");
                        break;
                    case 3:
                        metricasSeleccionadas.Add(new DistanciaYComponentes(
                            Minkowski.Instancia, peso, "Minkowski"));
                        agregarMetricaListasGraficas("Minkowski");
                        break;
                    case 4:
                        metricasSeleccionadas.Add(new DistanciaYComponentes(
                            Pearson.Instancia, peso, "Pearson"));
                        agregarMetricaListasGraficas("Pearson");
                        break;
                    case 5:
                        // The stored and shown name is "SeparacionAngular", which differs from the
                        // list item text "Separación Angular".
                        metricasSeleccionadas.Add(new DistanciaYComponentes(
                            SeparacionAngular.Instancia, peso, "SeparacionAngular"));
                        agregarMetricaListasGraficas("SeparacionAngular");
                        break;
                    case 6:
                        metricasSeleccionadas.Add(new DistanciaYComponentes(
                            Discreta.Instancia, peso,"Discreta"));
                        agregarMetricaListasGraficas("Discreta");
                        break;
                }
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void listBoxMetricasSeleccionadas_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The comparison is case-sensitive, so only an uppercase S deletes.
            if (e.KeyChar == 'S')
            {
                borrarMetrica(listBoxMetricasSeleccionadas.SelectedIndex);
            }
        }

        /// <summary>
        /// With no row selected the menu does not open, so the weight edit in
        /// toolStripTextBoxPeso_KeyPress can index metricasSeleccionadas by the selected row.
        /// </summary>
        private void contextMenuStripMetricasSeleccionadas_Opening(object sender, CancelEventArgs e)
        {
            if (listBoxMetricasSeleccionadas.SelectedIndex < 0)
            {
                e.Cancel = true;
                return;
            }
            toolStripTextBoxPeso.Text = 
                ((DistanciaYComponentes)metricasSeleccionadas[listBoxMetricasSeleccionadas.SelectedIndex]).Peso.ToString();
        }

        private void toolStripTextBoxPeso_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Text that is not a number leaves the weight as it was.
            double peso;
            // Enter arrives as '\r'. The weight is written into the entry in place; lbPesoVal is
            // refreshed only by listBoxMetricasSeleccionadas_SelectedIndexChanged.
            if (e.KeyChar == '\r' && Double.TryParse(toolStripTextBoxPeso.Text, out peso))
            {
                ((DistanciaYComponentes)metricasSeleccionadas[listBoxMetricasSeleccionadas.SelectedIndex]).Peso
                    = peso;
                contextMenuStripMetricasSeleccionadas.Hide();
            }
        }

        private void toolStripTextBoxPeso_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnAgregarComponentes_Click(object sender, EventArgs e)
        {
            if (listBoxMetricasSeleccionadas.SelectedIndex >= 0)
            {
                // With MultiSimple selection, SelectedIndex is the lowest selected row, so one
                // component is assigned per click.
                if (listBoxComponentes.SelectedIndex >= 0)
                {
                    //Recupera codigo de la componente seleccionada
                    int posicionCodigoCompOriginal= -1;
                    // The position in componentes is stored, not the list box row, because
                    // listBoxComponentes shrinks as components are assigned: with componentes
                    // {"a","b","c"} and "b" taken, "c" sits at row 1 but is stored as 2. Each
                    // element is compared with the selected item's text.
                    for (int j = 0; j < componentes.Length; j++)
                    {
                        if (componentes[j].Equals(listBoxComponentes.SelectedItem.ToString()))
                        {
                            posicionCodigoCompOriginal = j;
                            break;
                        }
                    }

                    //Agrega codigo la componente seleccionada y remueve de le lista de componentes disponibles la componente
                    ((DistanciaYComponentes)metricasSeleccionadas[listBoxMetricasSeleccionadas.SelectedIndex]).ComponentesAsociadas.
                        Add(posicionCodigoCompOriginal);
                    listBoxComponentes.Items.RemoveAt(listBoxComponentes.SelectedIndex);
                    if (listBoxComponentes.Items.Count > 0)
                    {
                        listBoxComponentes.SelectedIndex = 0;
                    }
                    ActualizaListaComponentesSeleccionadas();
                }
                else
                {
                    MessageBox.Show("Por favor seleccione la componente", "Falta seleccionar la componente",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("Por favor seleccione una métrica para agregarle componentes", "Falta seleccionar una métrica",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
               
        }

        /// <summary>
        /// The refresh runs first; the range check only guards the weight lookup and empties the
        /// label when no matching row is selected.
        /// </summary>
        private void listBoxMetricasSeleccionadas_SelectedIndexChanged(object sender, EventArgs e)
        {            
            ActualizaListaComponentesSeleccionadas();
            if (listBoxMetricasSeleccionadas.SelectedIndex < 0 ||
                listBoxMetricasSeleccionadas.SelectedIndex >= metricasSeleccionadas.Count)
            {
                lbPesoVal.Text = "";
                return;
            }
            lbPesoVal.Text = 
                ((DistanciaYComponentes)metricasSeleccionadas[listBoxMetricasSeleccionadas.SelectedIndex]).Peso.ToString();
        }

        private void listBoxComponentesSelecc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 'S')
            {
                borrarComponenteAsociadaAMetrica(listBoxMetricasSeleccionadas.SelectedIndex,listBoxComponentesSelecc.SelectedIndex);
            }
        }

        private void borrarComponenteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            borrarComponenteAsociadaAMetrica(listBoxMetricasSeleccionadas.SelectedIndex, listBoxComponentesSelecc.SelectedIndex);
        }

        /// <summary>
        /// Checks run only when closing with OK; any other result closes unchecked.
        /// </summary>
        private void frmMetricaCombinada_Closing(object sender, CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (listBoxMetricasSeleccionadas.Items.Count > 0)
                {
                    // Metrics exist but some components are unassigned: Yes closes and leaves
                    // those components out, No keeps the dialog open.
                    if (listBoxComponentes.Items.Count > 0)
                    {
                        if (MessageBox.Show("No ha seleccionado todas las componentes, ¿desea proseguir sin considerarlas en el calculo de las distancias?",
                            "Componentes sin asignar", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = false;
                    }
                }
                else
                {
                    // No metric at all: Yes turns the result into Cancel so the caller sees a
                    // cancelled dialog, No keeps the dialog open.
                    if (MessageBox.Show("No ha seleccionado ninguna métrica, ¿Desea cancelar la combinación de métricas?",
                    "Sin selección de métricas", MessageBoxButtons.YesNo, MessageBoxIcon.Question).Equals(DialogResult.Yes))
                    {
                        this.DialogResult = DialogResult.Cancel;
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }            
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // btnAceptar already has DialogResult OK, so this Close goes through the checks in
            // frmMetricaCombinada_Closing, which can still cancel it; the dialog then stays open
            // with its lists as they were.
            this.Close();
            // Also returns when the user gave up an empty combination, since
            // frmMetricaCombinada_Closing then set Cancel.
            if (this.DialogResult != DialogResult.OK)
                return;
            // When checked, discrete metrics are moved out of metricasSeleccionadas into
            // metricasDiscretasSelecc so they can be scaled separately. The Clear stops a reopened
            // combination from listing them twice; unchecked, none is kept apart.
            metricasDiscretasSelecc.Clear();
            if (checkBoxDis.Checked)
            {
                // Discrete entries are gathered first and removed in a second loop, because
                // removing inside the index loop would shift later entries and skip one;
                // [Euclidiana, Discreta, Manhattan] ends as [Euclidiana, Manhattan] here and
                // [Discreta] in metricasDiscretasSelecc.
                for (int i = 0; i < metricasSeleccionadas.Count; i++)
                {
                    if (((DistanciaYComponentes)metricasSeleccionadas[i]).NombreDistancia.Equals("Discreta"))
                    {
                        metricasDiscretasSelecc.Add(metricasSeleccionadas[i]);
                    }
                }
                for (int i = 0; i < metricasDiscretasSelecc.Count; i++)
                {
                    metricasSeleccionadas.Remove(metricasDiscretasSelecc[i]);
                }
            }
        }

        /// <summary>
        /// btnCancelar carries DialogResult Cancel, so frmMetricaCombinada_Closing does no checks.
        /// </summary>
        private void btnCancelar_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same removal as the S key and the context menu item on listBoxComponentesSelecc.
        /// </summary>
        private void btnQuitarComponente_Click(object sender, EventArgs e)
        {
            borrarComponenteAsociadaAMetrica(listBoxMetricasSeleccionadas.SelectedIndex, listBoxComponentesSelecc.SelectedIndex);
        }

        /// <summary>
        /// Same deletion as the S key and the context menu item on listBoxMetricasSeleccionadas.
        /// </summary>
        private void btnBorrarMetrica_Click(object sender, EventArgs e)
        {
            borrarMetrica(listBoxMetricasSeleccionadas.SelectedIndex);
        }
    }
}
