/*
 * Trains a self-organizing map one sample at a time on the net held by the user control, and
 * serves as the base class that batch trainers override. preparTraning sets the run length and
 * flags, then train, trainWithOutDraw or trainShowingProgessivelyComponents loop over passes. Each
 * pass presents the rows of X in order through trainNext, which records the winner's Voronoi data
 * and gives a copy of the winner to the net's weight update. t counts sample presentations, i_step
 * marks where the next pass begins, and after each pass the quantization error is appended to
 * quantizatioError.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Concurrent;

using System.Windows.Forms;
using SOMComponets.garderel;

namespace SOMComponets.NET
{      
     [Serializable]
     public class SOMTrainer
    {
        /// <summary>
        /// NonSerialized keeps the control and the label out of binary serialization, so both are
        /// null on a deserialized trainer until they are reassigned.
        /// </summary>
        [NonSerialized]
        public GARDERELUserControl garderelUserControl;
        [NonSerialized]
        public ToolStripStatusLabel toolLabelBatch;

       
        /// <summary>
        /// Each row of X is presented once per pass, and X_names on the control must line up with
        /// it by index.
        /// </summary>
        public double[][] X;

      
        /// <summary>
        /// When this is false, passes redraw the map partway through, at a cadence set by samples.
        /// </summary>
        public bool allSamples;

     
        public int samples;
        public int samplesCount;

        /// <summary>
        /// t_step counts sample presentations across calls, and i_step is the next row of X to
        /// present.
        /// </summary>
        public int t_step;
        public int i_step;
        public bool preparedToTraining;
        public string algorithm="Basic";




        public SOMEvaluator somEval = new SOMEvaluator();


        public ArrayList quantizatioError;

      


        public bool doKmeans = false;
      
        public int doKameasIter = 2;

        public SOMTrainer()
        {
        }


        private void setToolTextBatch(string text)
        {
            if (toolLabelBatch != null)
                toolLabelBatch.Text = text;
        }

        public void setToolLabels(ToolStripStatusLabel toolLBatch)
        {
            toolLabelBatch = toolLBatch;
            
        }
        public ArrayList VQE
        { get { 
             return quantizatioError;
        
            }

        

        }
      
        /// <summary>
        /// Convert.ToInt16 throws OverflowException when sam lies outside the Int16 range; iter is
        /// stored both on the net and as MaxIter in somParameters.
        /// </summary>
        public void preparTraning(int iter, bool allSmp, int sam)
        {
            allSamples = false;
            allSamples = allSmp;
            samples = Convert.ToInt16(sam);
            garderelUserControl.training = true;
            garderelUserControl.net.iterAllSamples = 0;
            garderelUserControl.glDraw();
            preparedToTraining = true;
            garderelUserControl.net.iter = iter;
            garderelUserControl.net.somParameters.MaxIter = iter;
            garderelUserControl.net.reSetVoronios();
        }




        public void trainNext(int t, int i)
        {

            Neuron winner = garderelUserControl.net.getWinner(X[i],garderelUserControl.net.somParameters.distanciaMD);
            winner.voronoiVectors.Add(X[i]);
            winner.voronoiActivations.Add(winner.activacion);
            winner.mapedLabels.Add(garderelUserControl.X_names[i]);


            // The weight update receives this copy, which carries the winner's weights and grid
            // position, rather than the winner itself; the copy's activation is first computed
            // against the same sample.
            Neuron n_aux = new Neuron(winner.w.Length, winner.graphicalPos.x, winner.graphicalPos.y);

            for (int j = 0; j < n_aux.w.Length; j++)
            {

                n_aux.w[j] = winner.w[j];


            }

            n_aux.getActiva(X[i],garderelUserControl.net.somParameters.distanciaMD);
            garderelUserControl.net.actualizaW2(n_aux, X[i], t);

        }

        public void trainNext(int t, int i, ArrayList components)
        {

            // This works like the overload above, with components passed to both the winner search
            // and the activation.
            Neuron winner = garderelUserControl.net.getWinner(X[i], garderelUserControl.net.somParameters.distanciaMD, components);
            winner.voronoiVectors.Add(X[i]);
            winner.voronoiActivations.Add(winner.activacion);
            winner.mapedLabels.Add(garderelUserControl.X_names[i]);


            Neuron n_aux = new Neuron(winner.w.Length, winner.graphicalPos.x, winner.graphicalPos.y);

            for (int j = 0; j < n_aux.w.Length; j++)
            {

                n_aux.w[j] = winner.w[j];


            }

            n_aux.getActiva(X[i], garderelUserControl.net.somParameters.distanciaMD, components);
            garderelUserControl.net.actualizaW2(n_aux, X[i], t);

        }


        /// <summary>
        /// This labels the best-matching neuron without any training; mapVectorIndicator does the
        /// same for a numeric indicator.
        /// </summary>
        public void mapVector(string label, double[] vector)
        {
            Neuron winner = garderelUserControl.net.getWinner(vector);
            winner.mapedLabels.Add(label);
        }
        public void mapVectorIndicator(double indicator, double[] vector)
        {
            Neuron winner = garderelUserControl.net.getWinner(vector);
            winner.mapedIndicator.Add(indicator);
        }

        



      
        private void drawNet(int t, int i)
        {
            garderelUserControl.iteracion = t + 1;
            garderelUserControl.datoPresentado = i;
            garderelUserControl.glDraw();

        }

        



        
        /// <summary>
        /// This presents one sample and wraps i_step: with three rows it cycles 0, 1, 2, 0, while
        /// t_step keeps rising.
        /// </summary>
        public virtual void stepOneSample()
        {



            trainNext(t_step, i_step);
            t_step++;

            if (i_step == X.Length - 1)
                i_step = 0;
            else
                i_step++;

            drawNet(t_step, i_step);


        }
        /// <summary>
        /// This runs the rest of the pass from i_step and then adds X.Length to t_step.
        /// </summary>
        public virtual void stepAllSamples()
        {

            garderelUserControl.net.reSetVoronios();
            stepAllSamples(t_step);

            i_step = 0;
            t_step += X.Length;


        }


        public virtual void stepAllSamples(int t)
        {

            int j = 0;

            // t is a local copy, so the increments here move only the time passed to each update
            // within this pass, not t_step.
            for (int i = i_step; i < X.Length; i++)
            {


                trainNext(t, i);

                if (!allSamples)
                {
                    // Redraw cadence: with samples = 2 the check fires at i = 3, 6, 9, that is,
                    // after four samples and then every three.
                    if (j > samples)
                    {


                        drawNet(t, i);
                        garderelUserControl.glDraw();
                        j = 0;

                    }
                }


                j++;
                t++;

                garderelUserControl.net.iterOneSample = t;
                samplesCount++;
            }
            samplesCount = 0;


            if (t > 0)
            {
                garderelUserControl.glDraw();

            }

           

           // iterAllSamples counts completed passes.
           garderelUserControl.net.iterAllSamples++;


        }


        public virtual void stepAllSamples(int t, ArrayList components)
        {

            int j = 0;

            for (int i = i_step; i < X.Length; i++)
            {
                // Only rows whose entry at the last listed component is non-zero are trained;
                // skipped rows advance neither t nor the redraw counter.
                if (X[i][components.Count-1] != 0)
                {

                    trainNext(t, i, components);

                    if (!allSamples)
                    {
                        if (j > samples)
                        {


                            drawNet(t, i);
                            garderelUserControl.glDraw();
                            j = 0;

                        }
                    }


                    j++;
                    t++;

                    garderelUserControl.net.iterOneSample = t;
                    samplesCount++;

                }
            }
            samplesCount = 0;


            if (t > 0)
            {
                garderelUserControl.glDraw();

            }



            garderelUserControl.net.iterAllSamples++;









        }


        public virtual void stepAllSamplesWithOutDraw(int t)
        {

            for (int i = i_step; i < X.Length; i++)
            {

                
                trainNext(t, i);

               
                t++;

                garderelUserControl.net.iterOneSample = t;
                samplesCount++;
            }
            samplesCount = 0;

            garderelUserControl.net.iterAllSamples++;

           




        }




        public virtual void train()
        {

            quantizatioError = new ArrayList();


            // Each iteration is one pass, so t steps by X.Length: with iter = 1000 and 300 rows,
            // passes start at t = 0, 300, 600 and 900, giving 1200 presentations.
            for (int t = t_step; t < garderelUserControl.net.iter; t = t + X.Length)
            {
                garderelUserControl.net.reSetVoronios();
                setToolTextBatch("" + garderelUserControl.net.iterAllSamples);

                stepAllSamples(t);
                // Later passes start at the first row, even if the first pass began partway
                // through the data.
                i_step = 0;
                calculateError();
            }
            somEval.calculateIndividualsErrors(garderelUserControl.net);
            
            garderelUserControl.training = false;
        }


        public virtual void trainShowingProgessivelyComponents()
        {

            quantizatioError = new ArrayList();
            ArrayList visualization = new ArrayList();

            // Example: iter = 1000 and ne = 4 give 250; with 100 rows, progresine reaches 300
            // after three passes, so component 1 is added and the count restarts.
            int progresine_ = ((int)garderelUserControl.net.iter) / garderelUserControl.net.ne;

            // The list starts with component 0, and each added entry equals the list's length, so
            // it always reads 0, 1, 2, and so on.
            visualization.Add(0);
            int progresine = 0;


            for (int t = t_step; t < garderelUserControl.net.iter; t = t + X.Length)
            {
                garderelUserControl.net.reSetVoronios();
                setToolTextBatch("" + t);

                stepAllSamples(t, visualization);
                i_step = 0;

                progresine += X.Length;

                if (progresine >= progresine_)
                {
                    if (visualization.Count < garderelUserControl.net.ne)
                    {
                        progresine = 0;
                        visualization.Add(visualization.Count);
                    }

                }



               
            }
            // No calculateError runs in this method, so VQE holds an empty list afterwards.
            somEval.calculateIndividualsErrors(garderelUserControl.net);

            garderelUserControl.training = false;
        }

       

        public virtual void trainWithOutDraw()
        {

            quantizatioError = new ArrayList();


            for (int t = t_step; t < garderelUserControl.net.iter; t = t + X.Length)
            {
                garderelUserControl.net.reSetVoronios();
                
                setToolTextBatch("" + garderelUserControl.net.iterAllSamples);

                stepAllSamplesWithOutDraw(t);
                i_step = 0;
                calculateError();
            }
            somEval.calculateIndividualsErrors(garderelUserControl.net);


            garderelUserControl.training = false;
        }




        /// <summary>
        /// quantizatioError must exist before this call; the train methods create a fresh list at
        /// their start.
        /// </summary>
        public void calculateError()
        {
            double error = somEval.getQuatizationError(garderelUserControl.net, X);
            quantizatioError.Add(error);
        }

        

      

        

        
      
    }
}
