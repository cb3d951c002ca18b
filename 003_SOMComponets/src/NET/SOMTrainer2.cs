using System.Collections;

namespace SOMComponets.NET
{
    /// <summary>
    /// Online trainer. Samples are presented one at a time in array order, and after each full pass
    /// the quantization error of the whole set is appended to VQE.
    /// </summary>
    public class SOMTrainer2
    {

        #region variables

        private SOMEvaluator somEval = new SOMEvaluator();
        private ArrayList quantizatioError;
        private Net net;

        public double[][] X;
        private int t_step=0;
        private int i_step = 0;
        public bool allSamples = false;
        public bool preparedToTraining = false;

        #endregion

        public SOMTrainer2()
        {
            
        }

        public ArrayList VQE
        {
            get { return quantizatioError; }
        }

        /// <summary>
        /// Clears the pass counter and the Voronoi sets before training. iter counts single sample
        /// presentations, not passes.
        /// </summary>
        public void preparTraning(int iter, bool allSmp)
        {
            allSamples = false;
            allSamples = allSmp;
            net.iterAllSamples = 0;
            preparedToTraining = true;
            net.iter = iter;
            net.reSetVoronios();
        }

        public void trainNext(int t, int i)
        {
            Neuron winner;

            winner = net.getWinner(X[i]);// saco la neurona ganadora
            winner.voronoiVectors.Add(i);// para la neurona ganadora meto el ndato
            winner.voronoiActivations.Add(winner.activacion);// salvo tambien la activacion que tiene este dato en la neurona ganadora
            // The update works on this copy, which holds the winner's weights as they were before
            // the update began.
            Neuron winnerTemporal = new Neuron(winner.w.Length, winner.graphicalPos.x, winner.graphicalPos.y);// creo una neurona temporal que es una copia de la neurona ganadora
            // copio los parametros de la neurona ganadora a la created
            for (int i2 = 0; i2 < winnerTemporal.w.Length; i2++)
            {
                winnerTemporal.w[i2] = winner.w[i2];
            }
            winnerTemporal.getActiva(X[i]);// saco la activacion que tiene el dato actual en la neurona temporal ganadora
            net.actualizaW2(winnerTemporal, X[i], t);//actualizo todas las neuronas de la red con respecto a la neurona ganadora temporal para utilizar un algoritmo en linea

        }
        public void stepAllSamples(int t)
        {
            // i_step is never changed in this class, so every pass starts at the first sample.
            for (int i = i_step; i < X.Length; i++)
            {
                trainNext(t, i);
                t++;
                net.iterOneSample = t;
            }
            
            net.iterAllSamples++;
        }

        public void train()
        {
            quantizatioError = new ArrayList();
            // t counts presentations, so each pass moves it by X.Length. For example, 100 samples
            // with iter 1000 give 10 passes: t = 0, 100, …, 900.
            for (int t = t_step; t < net.iter; t+=X.Length)
            {
                // Cleared every pass so the Voronoi lists hold only this pass's winners.
                net.reSetVoronios();
                stepAllSamples(t);
                calculateError();

            }
            somEval.calculateIndividualsErrors(net);
        }
        private  void calculateError()
        {
            double error=somEval.getQuatizationError(net, X);
            quantizatioError.Add(error);
        }
        
    }
}
