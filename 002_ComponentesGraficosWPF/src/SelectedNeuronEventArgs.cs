using System;

namespace ComponentesGraficosWPF
{
    /// <summary>
    /// The neuron the user clicked on a hexagonal grid: I is the column and J the row of the
    /// cell, the same indices as the colour matrix, so net.neurons[I][J] is the neuron.
    /// </summary>
    public class SelectedNeuronEventArgs : EventArgs
    {
        private int i;
        private int j;

        public SelectedNeuronEventArgs(int i, int j)
        {
            this.i = i;
            this.j = j;
        }

        public int I
        {
            get { return i; }
        }

        public int J
        {
            get { return j; }
        }
    }
}
