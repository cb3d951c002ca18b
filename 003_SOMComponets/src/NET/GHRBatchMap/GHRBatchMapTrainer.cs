/*
 * Trains a batch self-organising map that can grow finer child layers beneath individual neurons.
 * In each full step, the voronoi lists of every layer are emptied and each sample in X goes to its
 * nearest neuron of the base net. Each base neuron's centroid is then computed, and every parent
 * flagged alive with children pushes its vectors down to its children. New children are grown
 * under neurons that needsToGrow selects, base weights move to a neighbourhood-weighted mean of
 * centroids, and child weights move to a local mean of their own centroids. A run does iter - 1
 * such steps from t_step, then one final pass that also records sample names, optional k-means
 * passes and per-neuron errors through somEval, sharing state through the inherited
 * garderelUserControl.net, X, t_step, i_step and the layers list.
 */
using System;
using System.Collections;
using SOMComponets.garderel;
using SOMComponets.Templates;
using System.Windows.Forms;

//en este caso neurons esta ordenado por columnas como matriz que esta traspuesta
namespace SOMComponets.NET.GHRBatchMap
{
    [Serializable]
    public class GHRBatchMapTrainer : SOMTrainer
    {
        /// <summary>
        /// Layer 0 is the base net given at construction, and each later entry is the layer that
        /// grow created beneath the one before it. The children of neuron (i, j) of layer k sit
        /// around (2i, 2j) in layer k + 1. Every entry is cast to GHRBatchMap wherever it is read,
        /// including entry 0, so the base net must also be one.
        /// </summary>
        public ArrayList layers = new ArrayList();
        /// <summary>
        /// Only layers with an index below this value are checked for growth; since growing layer 6
        /// can add layer 7, at most eight layers can exist.
        /// </summary>
        private double maxNoLayers = 7;

        #region constructores
        public GHRBatchMapTrainer()
        {
            algorithm = "GHRBatchMap";
            // This constructor takes the net from the inherited garderelUserControl field, so that
            // field must already be set.
            layers.Add(garderelUserControl.net);
        }

        /// <summary>
        /// Layer 0 comes from glU.net; the training methods still reach the net, X_names and
        /// drawing through the inherited garderelUserControl field.
        /// </summary>
        public GHRBatchMapTrainer(GARDERELUserControl glU)
        {
            algorithm = "GHRBatchMap";
            layers.Add(glU.net);
        }
        #endregion

        #region propagacion

        #region toolstrip
        /// <summary>
        /// Writes to the toolLabelBatch strip label; train passes the current step number,
        /// trainWithOutDraw passes net.iterAllSamples.
        /// </summary>
        private void setToolTextBatch(string text)
        {
            toolLabelBatch.Text = text;
        }

        /// <summary>
        /// Stores the step as t + 1, so the first step shows as 1, and the sample index before
        /// asking the control to redraw.
        /// </summary>
        private void drawNet(int t, int i)
        {
            garderelUserControl.iteracion = t + 1;
            garderelUserControl.datoPresentado = i;
            garderelUserControl.glDraw();
        }
        #endregion

        #region train
        public override void trainWithOutDraw()
        {
            // Replaced at the start of each run, so values from an earlier run are not kept.
            quantizatioError = new ArrayList();
            // Runs steps t_step to iter - 2, so a run can resume where t_step was left; with iter
            // = 50 and t_step = 0 that is steps 0 to 48, and the final pass takes step 49.
            for (int t = t_step; t < garderelUserControl.net.iter -1; t++)//se deja para que la ultima vuelta se haga con todos los datos
            {
                setToolTextBatch(garderelUserControl.net.iterAllSamples + "");
                // Unlike stepAllSamples(t), this step neither passes vectors to child layers nor
                // grows them, does not advance t_step and does not redraw.
                stepAllSamplesWithOutDraw(t);
                calculateError();
            }
            //se hace la ultima vuelta con todos los datos
            stepAllSamplesWithOutDrawLastTime((int)garderelUserControl.net.iter - 1);

            // Optional k-means refinement: each pass moves every neuron that won samples straight
            // onto its centroid, with no neighbourhood smoothing.
            if (doKmeans)
            {
                for (int t = 0; t < doKameasIter; t++)
                {
                    stepAllSamplesAsKMeansWithOutDraw();
                }
            }
            // Per-neuron errors use the activations left by the last pass, which are the k-means
            // ones when doKmeans is set.
            somEval.calculateIndividualsErrors(garderelUserControl.net);
            // Counters go back to zero so the next run starts at step 0 rather than resuming.
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        /// <summary>
        /// One batch pass over the base net only: assignment, centroids, then the neighbourhood
        /// update at time t.
        /// </summary>
        public override void stepAllSamplesWithOutDraw(int t)
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinner(X[i], i);
            }
            calculateXVoronoi();
            actualizaRed(t);
        }

        /// <summary>
        /// Same as stepAllSamplesWithOutDraw except that addToWinnerLastTime also stores each
        /// sample's name in the winner's voronoiLabels.
        /// </summary>
        public void stepAllSamplesWithOutDrawLastTime(int t)
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinnerLastTime(X[i], i);
            }
            calculateXVoronoi();
            actualizaRed(t);
        }

        /// <summary>
        /// Same run as trainWithOutDraw, but each step goes through stepAllSamples(t), which also
        /// feeds, grows and updates the child layers and redraws the control.
        /// </summary>
        public override void train()
        {
            quantizatioError = new ArrayList();
            // stepAllSamples advances t_step on each call, but this loop counts with its own t and
            // its end is fixed by iter, so that does not change the number of steps.
            for (int t = t_step; t < garderelUserControl.net.iter - 1; t++)//se deja para que la ultima vuelta se haga con todos los datos
            {
                setToolTextBatch(t + "");
                stepAllSamples(t);
                calculateError();
            }
            //se hace la ultima vuelta con todos los datos
            stepAllSamplesLastTime((int)garderelUserControl.net.iter - 1);

            if (doKmeans)
            {
                for (int t = 0; t < doKameasIter; t++)
                {
                    stepAllSamplesAsKMeans();
                }
            }
            somEval.calculateIndividualsErrors(garderelUserControl.net);
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        //EXPERIMENTAL
        public override void trainShowingProgessivelyComponents()
        {
            quantizatioError = new ArrayList();
            ArrayList currentComponents = new ArrayList();
            int t = t_step;
            // Integer division shares iter - 1 steps evenly among the ne components; with iter =
            // 101 and ne = 4 each component gets 25 steps, and any remainder is dropped before the
            // final pass at step iter - 1.
            int stepsToDoPerComponent = ((((int)garderelUserControl.net.iter) - 1) / garderelUserControl.net.ne);
            
            // The list holds 0 at first and gains the next index after each stage, so its last
            // entry is the component that stepAllSamples(t, components) filters on: stage 0 uses
            // component 0, stage 1 component 1 and so on.
            currentComponents.Add(0);
            for (int i = 0; i < garderelUserControl.net.ne; i++)
            {
                // Returns t advanced by the steps done, so the next stage continues the same sigma
                // schedule.
                t = stepAllSamplesWithThisComponents(stepsToDoPerComponent, t, currentComponents);
                currentComponents.Add(currentComponents.Count);
            }
                //se hace la ultima vuelta con todos los datos
                stepAllSamplesLastTime((int)garderelUserControl.net.iter - 1);

            if (doKmeans)
            {
                for (int j = 0; j < doKameasIter; j++)
                {
                    stepAllSamplesAsKMeans();
                }
            }
            somEval.calculateIndividualsErrors(garderelUserControl.net);
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        //EXPERIMENTAL
        private int stepAllSamplesWithThisComponents(int stepsToDo, int t, ArrayList components)
        {   
            for (int i = 0; i < stepsToDo; i++ )
            {
                stepAllSamples(t, components);
                t++;
            }
            return t;
        }
        #endregion

        #region steps

        /// <summary>
        /// Full step of train: every layer's lists are emptied first, only base neurons compete for
        /// samples, and lower layers get their vectors solely through passVoronoisToChildren and
        /// the growth step.
        /// </summary>
        public override void stepAllSamples(int t)
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinner(X[i], i);
            }
            calculateXVoronoi();
            // Must follow the base assignment, since each parent hands on the vectors it has just
            // won.
            passVoronoisToChildren();
            // Growth runs after vectors are passed down, so stdG for a child layer comes from this
            // step's activations, and new children receive their parent's vectors in the same
            // step.
            evaluateGrowingEachNeuronInEachLayer();
            // Only the base net gets the neighbourhood update; lower layers are updated next from
            // their own centroids.
            actualizaRed(t);
            updateLowerLayers(t);

            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        private void evaluateGrowingEachNeuronInEachLayer()
        {
            // The count is taken once, so a layer that grow adds during this loop is first checked
            // in the next step.
            int noLayers = layers.Count;
            for (int layer = 0; layer < noLayers; layer++)
            {
                if (layer < maxNoLayers)
                {
                    evaluateGrowingEachNearon(layer);
                }
            }
        }

        private void evaluateGrowingEachNearon(int layer)
        {
            GHRBatchMap currentLayer = (GHRBatchMap)layers[layer];
            // stdG is computed once per layer, before any neuron of that layer grows, and is the
            // threshold passed for every neuron of it.
            double stdG = calculatedstG(layer);
            for (int i = 0; i < currentLayer.ns; i++)
            {
                for (int j = 0; j < currentLayer.ns; j++)
                {
                    if (needsToGrow((GHRBatchMapNeuron)currentLayer.neurons[i][j], layer, stdG))
                    {
                        // Odd rows are handled as the next even row. For example, row 3 is treated
                        // as row 4, whose child centre is row 8. The last row of a map with an even
                        // side has no next row, so it does not grow.
                        if (i % 2 == 0)
                        {
                            grow(layer, i, j);
                        }
                        else if (i + 1 < currentLayer.ns)
                        {
                            grow(layer, i + 1, j);
                            ((GHRBatchMapNeuron)currentLayer.neurons[i][j]).HasGrown = true;
                            // The odd-row neuron's own vectors are also shared among those
                            // children, and it is marked grown so needsToGrow rejects it
                            // afterwards.
                            competeChildrenForVornoi(((GHRBatchMapNeuron)currentLayer.neurons[i][j]).voronoiVectors, i + 1, j, layer + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the seven children of neuron (i, j), sets their weights from the parent and its
        /// neighbours, marks the parent grown and hands its vectors to them.
        /// </summary>
        private void grow(int currentlayerIndex, int i, int j)
        {
            GHRBatchMap nextLayerDaughter;
            // A new layer is appended only when this layer is the deepest one; otherwise the
            // existing next layer is reused and only the child slots are replaced.
            if( layers.Count == (currentlayerIndex+1))
            {
                // The new layer is built from the current one through the GHRBatchMap constructor
                // that takes a layer.
                nextLayerDaughter = new GHRBatchMap((GHRBatchMap)layers[currentlayerIndex]);
                layers.Add(nextLayerDaughter);
            }
            GHRBatchMap presentLayer = (GHRBatchMap)layers[currentlayerIndex];
            GHRBatchMap previousLayer = (GHRBatchMap)layers[currentlayerIndex + 1];

            // Children are centred on (2i, 2j); for parent (2, 3) the centre is (4, 6) and the
            // other six are (5, 6), (5, 5), (4, 5), (4, 7), (3, 6) and (3, 7), the same offsets
            // competeChildrenForVornoi and updateNeuronOnLowerLayer use.
            int previousI = 2 * i;
            int previousJ = 2 * j;

            int previousI_xxx = previousI + 1;
            int previousI_XXX = previousI - 1;

            int previousJ_xx_ = previousJ + 1;
            int previousJ_xx__ = previousJ - 1;

            int presentI_XX_ = i + 1;
            int presentI_XX__ = i - 1;

            int presentJ_XX_ = j + 1;
            int presentJ_XX__ = j - 1;

            //elemento para grow en las layers
            if (previousI_xxx < previousLayer.neurons.Length)
            {
                if (previousJ < previousLayer.neurons[previousI_xxx].Length)
                {
                    // Each child slot inside the next layer's grid gets a new neuron, replacing
                    // whatever was there; slots past the edges are skipped.
                    previousLayer.neurons[previousI_xxx][previousJ] = new GHRBatchMapNeuron(garderelUserControl.net.ne, previousI_xxx, previousJ, 0);
                }
                if (previousJ_xx__ >= 0)
                {
                    previousLayer.neurons[previousI_xxx][previousJ_xx__] = new GHRBatchMapNeuron(garderelUserControl.net.ne, previousI_xxx, previousJ_xx__, 0);
                }
            }

            if (previousI < previousLayer.neurons.Length)
            {
                if (previousJ_xx__ >= 0)
                {
                    previousLayer.neurons[previousI][previousJ_xx__] = new GHRBatchMapNeuron(garderelUserControl.net.ne, previousI, previousJ_xx__, 0);
                }
                if (previousJ_xx_ < previousLayer.neurons[previousI].Length)
                {
                    previousLayer.neurons[previousI][previousJ_xx_] = new GHRBatchMapNeuron(garderelUserControl.net.ne, previousI, previousJ_xx_, 0);
                }
                if (previousJ < previousLayer.neurons[previousI].Length)
                {
                    previousLayer.neurons[previousI][previousJ] = new GHRBatchMapNeuron(garderelUserControl.net.ne, previousI, previousJ, 0);
                }
            }

            if (previousI_XXX >= 0)
            {
                // Any exception from this one assignment is ignored, so the (2i - 1, 2j + 1) child
                // below is still tried.
                try
                {
                    if (previousJ < previousLayer.neurons[previousI_XXX].Length)
                    {
                        previousLayer.neurons[previousI_XXX][previousJ] = new GHRBatchMapNeuron(garderelUserControl.net.ne, previousI_XXX, previousJ, 0);
                    }
                }
                catch { }
                if (previousJ_xx_ < previousLayer.neurons[previousI_XXX].Length)
                {
                    previousLayer.neurons[previousI_XXX][previousJ_xx_] = new GHRBatchMapNeuron(garderelUserControl.net.ne, previousI_XXX, previousJ_xx_, 0);
                }
            }

            // Weights are set per component v. The centre child copies the parent, and every other
            // child takes the mean of the parent and the parent-layer neighbour in the matching
            // direction; a parent value of 0.2 and a right-hand neighbour value of 0.6 give 0.4 to
            // child (2i, 2j + 1).
            for (int v = 0; v < garderelUserControl.net.ne; v++)
            {
                // The row-below pair is set only if both the child row and the parent row below
                // exist; a child whose matching parent neighbour is missing keeps the weights its
                // constructor gave it.
                if (previousI_xxx < previousLayer.neurons.Length && presentI_XX_ < presentLayer.neurons.Length)
                {
                    if (previousJ < previousLayer.neurons[previousI_xxx].Length)
                    {
                        previousLayer.neurons[previousI_xxx][previousJ].w[v] = (presentLayer.neurons[i][j].w[v] + presentLayer.neurons[presentI_XX_][j].w[v])/2;
                    }
                    if (previousJ_xx__ >= 0 && presentI_XX_ < presentLayer.neurons.Length && presentJ_XX__ >= 0)
                    {
                        previousLayer.neurons[previousI_xxx][previousJ_xx__].w[v] = (presentLayer.neurons[i][j].w[v] + presentLayer.neurons[presentI_XX_][presentJ_XX__].w[v])/2;
                    }
                }
                if (previousI < previousLayer.neurons.Length)
                {
                    if (previousJ_xx__ >= 0 && presentJ_XX__ >= 0)
                    {
                        previousLayer.neurons[previousI][previousJ_xx__].w[v] = (presentLayer.neurons[i][j].w[v] + presentLayer.neurons[i][presentJ_XX__].w[v])/2;
                    }
                    if (previousJ_xx_ < previousLayer.neurons[previousI].Length && presentJ_XX_ < presentLayer.neurons[i].Length)
                    {
                        previousLayer.neurons[previousI][previousJ_xx_].w[v] = (presentLayer.neurons[i][j].w[v] + presentLayer.neurons[i][presentJ_XX_].w[v])/2;
                    }
                    if (previousJ < previousLayer.neurons[previousI].Length)
                    {
                        previousLayer.neurons[previousI][previousJ].w[v] = presentLayer.neurons[i][j].w[v];
                    }

                }

                if (previousI_XXX >= 0 && presentI_XX__ >= 0)
                {
                    if (previousJ < previousLayer.neurons[previousI_XXX].Length)
                    {
                        previousLayer.neurons[previousI_XXX][previousJ].w[v] = (presentLayer.neurons[i][j].w[v] + presentLayer.neurons[presentI_XX__][j].w[v])/2;
                    }
                    if (previousJ_xx_ < previousLayer.neurons[previousI_XXX].Length && presentJ_XX_ < presentLayer.neurons[presentI_XX__].Length)
                    {
                        previousLayer.neurons[previousI_XXX][previousJ_xx_].w[v] = (presentLayer.neurons[i][j].w[v] + presentLayer.neurons[presentI_XX__][presentJ_XX_].w[v])/2;
                    }
                }

                ((GHRBatchMapNeuron)presentLayer.neurons[i][j]).HasGrown = true;
            }
            // The parent's current vectors are shared among the new children at once, so they hold
            // data before updateLowerLayers runs in this step.
            if (i % 2 == 0)
            {//using a reference
                competeChildrenForVornoi(((GHRBatchMapNeuron)presentLayer.neurons[i][j]).voronoiVectors, i, j, currentlayerIndex + 1);
            }
            else
            {//using a reference
                competeChildrenForVornoi(((GHRBatchMapNeuron)presentLayer.neurons[i][j]).voronoiVectors, i + 1, j, currentlayerIndex + 1);
            }
        }

        /// <summary>
        /// A neuron already marked HasGrown, or not alive, never grows; otherwise the answer comes
        /// from comparing its voronoi elements with stdG.
        /// </summary>
        private bool needsToGrow(GHRBatchMapNeuron neuron, int layer, double stdG)
        {
            bool toGrow = false;
            if (neuron.HasGrown)
            {
                return toGrow;
            }
            if (neuron.IsAlive)
            {
                if (neuron.areVoronoiElementsFarFromMeanThanThis(stdG))
                {
                    return true;
                }
                if (isthereAnAoutlier(neuron))
                {
                    return true;
                }
                
            }
            return toGrow;
        }

        private bool areThereTooManyDistinctData(GHRBatchMapNeuron neuron)
        {
            bool reallocate = false;

            return reallocate;
        }
        
        private bool isthereAnAoutlier(GHRBatchMapNeuron neuron)
        {
            bool isThere = false;

            return isThere;
        }

        /// <summary>
        /// ALERTA:: SUPONGO QUE LOS ELEMENTOS EN LOS VORONOIS ESTAN DESNORMALIZADOS
        /// </summary>
        /// <returns></returns>
        private double calculatedstG(int layer)
        {
            GHRBatchMap lay = (GHRBatchMap)layers[layer];
            double sum = 0;
            double sumSquare = 0;
            int num = 0;
            for (int i = 0; i < lay.ns; i++)
            {
                for (int j = 0; j < lay.ns; j++)
                {
                    for (int k = 0; k < lay.neurons[i][j].voronoiActivations.Count; k++)
                    {
                        sumSquare += Math.Pow((double)lay.neurons[i][j].voronoiActivations[k],2);
                        sum += (double)lay.neurons[i][j].voronoiActivations[k];
                        num++;
                    }
                }
            }
            // Half the population standard deviation of every stored activation in the layer, from
            // mean of squares minus squared mean; activations 1 and 3 give mean 2, mean of squares
            // 5, variance 1 and result 0.5. With no stored activations num is 0 and the result is
            // NaN.
            return Math.Sqrt((sumSquare / num) - Math.Pow((sum/ num),2))/2;
        }
        
        private void passVoronoisToChildren()
        {
            // Layers are walked from the top down, so vectors that reach layer l + 1 in this call
            // are passed on to layer l + 2 within the same call.
            for (int layer = 0; layer < layers.Count - 1; layer++)
            {
                passToTheNextLayer(layer);
            }
        }

        private void passToTheNextLayer(int fromLayer)
        {
            GHRBatchMap currentLayer = (GHRBatchMap)layers[fromLayer];
            for (int i = 0; i < currentLayer.ns; i++)
            {
                for (int j = 0; j < currentLayer.ns; j++)
                {
                    // Only parents flagged alive with children hand on their vectors; odd rows use
                    // the children of row i + 1, so rows 3 and 4 both feed the group centred on
                    // row 8.
                    if (((GHRBatchMapNeuron)currentLayer.neurons[i][j]).IsAliveANDhasChildren)
                    {
                        if (i % 2 == 0)
                        {//using a refference
                            competeChildrenForVornoi(((GHRBatchMapNeuron)currentLayer.neurons[i][j]).voronoiVectors, i, j, (int)(fromLayer + 1));
                        }
                        else
                        {//using a refference
                            competeChildrenForVornoi(((GHRBatchMapNeuron)currentLayer.neurons[i][j]).voronoiVectors, i + 1, j, (int)(fromLayer + 1));
                        }
                    }
                }
            }
        }

        private void competeChildrenForVornoi(ArrayList voronoi, int i, int j, int toLayer)
        {

            // Each vector goes to the nearest of up to seven children around (2i, 2j) in toLayer;
            // the centre is indexed without a bounds check, so it must exist, while the others are
            // tried only inside the grid.
            GHRBatchMap Layer = (GHRBatchMap)layers[toLayer];
            for (int v = 0; v < voronoi.Count; v++)
            {
                int I = 2 * i;
                int J = 2 * j;
                int I_XXX = I + 1;
                int I_xxx = I - 1;
                int J_XX_ = J + 1;
                int J_xx__ = J - 1;
                double[] vor = (double[])voronoi[v];//data vector

                GHRBatchMapNeuron toMove = (GHRBatchMapNeuron)Layer.neurons[I][J];
                // The centre is the first candidate, and since every later comparison is a strict
                // less-than, a tie keeps the earlier candidate; after each winning getActiva call
                // the distance is read back from that neuron's activacion field.
                double minor = ((GHRBatchMapNeuron)Layer.neurons[I][J]).getActiva(vor, garderelUserControl.net.somParameters.distanciaMD);

                if (I_XXX < Layer.neurons.Length)
                {
                    if (((GHRBatchMapNeuron)Layer.neurons[I_XXX][J]).getActiva(vor, garderelUserControl.net.somParameters.distanciaMD) < minor)
                    {
                        toMove = (GHRBatchMapNeuron)Layer.neurons[I_XXX][J];
                        minor = toMove.activacion;
                    }
                    if (J_xx__ >= 0)
                    {
                        if (((GHRBatchMapNeuron)Layer.neurons[I_XXX][J_xx__]).getActiva(vor, garderelUserControl.net.somParameters.distanciaMD) < minor)
                        {
                            toMove = (GHRBatchMapNeuron)Layer.neurons[I_XXX][J_xx__];
                            minor = toMove.activacion;
                        }
                    }
                }
                if (J_xx__ >= 0)
                {
                    if (((GHRBatchMapNeuron)Layer.neurons[I][J_xx__]).getActiva(vor, garderelUserControl.net.somParameters.distanciaMD) < minor)
                    {
                        toMove = (GHRBatchMapNeuron)Layer.neurons[I][J_xx__];
                        minor = toMove.activacion;
                    }
                }

                if (J_XX_ < Layer.neurons[I].Length)
                {
                    if (((GHRBatchMapNeuron)Layer.neurons[I][J_XX_]).getActiva(vor, garderelUserControl.net.somParameters.distanciaMD) < minor)
                    {
                        toMove = (GHRBatchMapNeuron)Layer.neurons[I][J_XX_];
                        minor = toMove.activacion;
                    }
                }
                
                if (I_xxx >= 0)
                {
                    if (((GHRBatchMapNeuron)Layer.neurons[I_xxx][J]).getActiva(vor, garderelUserControl.net.somParameters.distanciaMD) < minor)
                    {
                        toMove = (GHRBatchMapNeuron)Layer.neurons[I_xxx][J];
                        minor = toMove.activacion;
                    }
                    if (J_XX_ < Layer.neurons[I_xxx].Length && J_XX_ < Layer.neurons[I_xxx].Length)
                    {
                        if (((GHRBatchMapNeuron)Layer.neurons[I_xxx][J_XX_]).getActiva(vor, garderelUserControl.net.somParameters.distanciaMD) < minor)
                        {
                            toMove = (GHRBatchMapNeuron)Layer.neurons[I_xxx][J_XX_];
                            minor = toMove.activacion;
                        }
                    }
                }
                toMove.voronoiVectors.Add(vor);//i add the pointer to the vector, jjust for space purposes
                toMove.voronoiChanged = true;
                // Vector and distance are appended together, keeping voronoiVectors and
                // voronoiActivations the same length and order.
                toMove.voronoiActivations.Add(minor);
            }
        }

        /// <summary>
        /// Batch step on the base net using only samples that are non-zero in the component given
        /// by the last entry of components; no child passing or growth happens here.
        /// </summary>
        public override void stepAllSamples(int t, ArrayList components)
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                // With components {0, 1} the test is X[i][1] != 0; samples failing it win nothing
                // this step, and neurons left empty are skipped as sources by
                // actualizaGHRBatchMapNeurona.
                if (X[i][components.Count - 1] != 0)
                {
                    addToWinner(X[i], i, components);
                }
            }
            calculateXVoronoi();
            actualizaRed(t);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        /// <summary>
        /// Final pass: every sample takes part and its name is stored in the winner's
        /// voronoiLabels; child layers are neither fed nor grown.
        /// </summary>
        public void stepAllSamplesLastTime(int t)
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinnerLastTime(X[i], i);
            }
            calculateXVoronoi();
            actualizaRed(t);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        /// <summary>
        /// Same batch step as stepOneSample, timed by t_step, which it then advances; child layers
        /// only have their lists emptied.
        /// </summary>
        public override void stepAllSamples()
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinner(X[i], i);
            }
            calculateXVoronoi();
            actualizaRed(t_step);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        /// <summary>
        /// K-means pass: winners are found as in the final pass, but each neuron with vectors is
        /// moved onto its centroid instead of the neighbourhood update; t_step still advances.
        /// </summary>
        private void stepAllSamplesAsKMeans()
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinnerLastTime(X[i], i);
            }
            calculateXVoronoi();
            upDateRedAsKameans();
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        private void stepAllSamplesAsKMeansWithOutDraw()
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinnerLastTime(X[i], i);
            }
            calculateXVoronoi();
            upDateRedAsKameans();
            i_step = 0;
            t_step++;
        }
        

        /// <summary>
        /// Runs a whole batch pass over all samples at time t_step, the same work as
        /// stepAllSamples().
        /// </summary>
        public override void stepOneSample()
        {
            cleanVoronois();
            for (int i = 0; i < X.Length; i++)
            {
                addToWinner(X[i], i);
            }
            calculateXVoronoi();
            actualizaRed(t_step);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        /// <summary>
        /// Centroids are computed here only for the base net; child layers compute theirs inside
        /// updateNeuronOnLowerLayer.
        /// </summary>
        private void calculateXVoronoi()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    ((GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j]).calculaCnetroideVoronoi();
                }
            }
        }

        private void distanciaDiscreta(int i, int j)
        {

        }
        #endregion

        #region operaciones en matix
        /// <summary>
        /// Must run before each assignment pass, since winners append to these lists; null slots in
        /// a layer are skipped.
        /// </summary>
        private void cleanVoronois()
        {
            for (int l = 0; l < layers.Count; l++)
            {
                GHRBatchMap currentLayer = (GHRBatchMap)layers[l];
                for (int i = 0; i < currentLayer.ns; i++)
                {
                    for (int j = 0; j < currentLayer.ns; j++)
                    {
                        if (currentLayer.neurons[i][j] != null)
                        {
                            currentLayer.neurons[i][j].voronoiVectors.Clear();
                            currentLayer.neurons[i][j].voronoiActivations.Clear();
                        }
                    }
                }
            }
        }
        #endregion

        #region lowerLayerUpdate
        /// <summary>
        /// Updates every neuron flagged isDaughter in layers 1 and below, scanning each row's
        /// actual length rather than ns.
        /// </summary>
        private void updateLowerLayers(int t)
        {
            for (int l = 1; l < layers.Count; l++)
            {
                GHRBatchMap currentLayer = (GHRBatchMap)layers[l];
                for (int i = 0; i < currentLayer.neurons.Length; i++)
                {
                    for (int j = 0; j < currentLayer.neurons[i].Length; j++)
                    {
                        //esto es para actualizar las neuronas
                        if (((GHRBatchMapNeuron)currentLayer.neurons[i][j]).isDaughter)
                        {
                            updateNeuronOnLowerLayer(i, j, currentLayer);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the weights to a weighted mean of the neuron's own centroid and those of daughter
        /// neighbours at (i + 1, j), (i + 1, j - 1), (i - 1, j), (i - 1, j + 1), (i, j - 1) and (i,
        /// j + 1). Each weight is vector count times kronecCompound, so the two diagonal ones
        /// always weigh 0. Own 4 vectors with centroid 1.0 and right neighbour 2 vectors with
        /// centroid 3.0 give (4 x 1.0 + 1 x 3.0) / 5 = 1.4.
        /// </summary>
        private void updateNeuronOnLowerLayer(int i, int j, GHRBatchMap layer)
        {
            double[] sum = new double[garderelUserControl.net.ne];
            double mult, mult_XXX = 0, mult_XXx = 0, mult_xxX = 0, mult_xxx = 0, mult_Xxx = 0, mult_xXx = 0, mult_xXX = 0;
            // Each neuron's centroid is recalculated right after its count is taken, so the
            // Xvoronoi values summed below reflect this step's vectors.
            mult = layer.neurons[i][j].voronoiVectors.Count * kronecCompound(i, j, i, j);
            ((GHRBatchMapNeuron)layer.neurons[i][j]).calculaCnetroideVoronoi();
            if (i + 1 < layer.neurons.Length)
            {
                if (((GHRBatchMapNeuron)layer.neurons[i + 1][j]).isDaughter)
                {
                    mult_XXx = layer.neurons[i + 1][j].voronoiVectors.Count * kronecCompound(i, j, i + 1, j);
                    ((GHRBatchMapNeuron)layer.neurons[i + 1][j]).calculaCnetroideVoronoi();
                }
                if (j - 1 >= 0)
                {
                    if (((GHRBatchMapNeuron)layer.neurons[i + 1][j - 1]).isDaughter)
                    {
                        mult_XXX = layer.neurons[i + 1][j - 1].voronoiVectors.Count * kronecCompound(i, j, i + 1, j - 1);
                        ((GHRBatchMapNeuron)layer.neurons[i + 1][j - 1]).calculaCnetroideVoronoi();
                    }
                }
            }
            if (i - 1 > -1)
            {
                if (((GHRBatchMapNeuron)layer.neurons[i - 1][j]).isDaughter)
                {
                    mult_xxx = layer.neurons[i - 1][j].voronoiVectors.Count * kronecCompound(i, j, i - 1, j);
                    ((GHRBatchMapNeuron)layer.neurons[i - 1][j]).calculaCnetroideVoronoi();
                }
                if (j + 1 < layer.neurons[i - 1].Length)
                {
                    if (((GHRBatchMapNeuron)layer.neurons[i - 1][j + 1]).isDaughter)
                    {
                        mult_xxX = layer.neurons[i - 1][j + 1].voronoiVectors.Count * kronecCompound(i, j, i - 1, j + 1);
                        ((GHRBatchMapNeuron)layer.neurons[i - 1][j + 1]).calculaCnetroideVoronoi();
                    }
                }
            }
            if (j - 1 > -1)
            {
                if (((GHRBatchMapNeuron)layer.neurons[i][j - 1]).isDaughter)
                {
                    mult_Xxx = layer.neurons[i][j - 1].voronoiVectors.Count * kronecCompound(i, j, i, j - 1);
                    ((GHRBatchMapNeuron)layer.neurons[i][j - 1]).calculaCnetroideVoronoi();
                }
            }
            if (j + 1 < layer.neurons[i].Length)
            {
                if (((GHRBatchMapNeuron)layer.neurons[i][j + 1]).isDaughter)
                {
                    mult_xXX = layer.neurons[i][j + 1].voronoiVectors.Count * kronecCompound(i, j, i, j + 1);
                    ((GHRBatchMapNeuron)layer.neurons[i][j + 1]).calculaCnetroideVoronoi();
                }
            }
            // num is the total weight; when it is 0 the division below is skipped and each
            // component keeps its plain sum.
            double num = mult + mult_XXx + mult_XXX + mult_Xxx + mult_xxx + mult_xxX + mult_xXX;
            for (int k = 0; k < garderelUserControl.net.ne; k++)
            {
                sum[k] = sum[k] + (((GHRBatchMapNeuron)layer.neurons[i][j]).Xvoronoi[k] * mult);
                if (i + 1 < layer.neurons.Length)
                {
                    if (((GHRBatchMapNeuron)layer.neurons[i + 1][j]).isDaughter)
                    {
                        sum[k] = sum[k] + (((GHRBatchMapNeuron)layer.neurons[i + 1][j]).Xvoronoi[k] * mult_XXx);
                    }
                    if (j - 1 >= 0)
                    {
                        if (((GHRBatchMapNeuron)layer.neurons[i + 1][j - 1]).isDaughter)
                        {
                            sum[k] = sum[k] + (((GHRBatchMapNeuron)layer.neurons[i + 1][j - 1]).Xvoronoi[k] * mult_XXX);
                        }
                    }
                }
                if (i - 1 > -1)
                {
                    if (((GHRBatchMapNeuron)layer.neurons[i - 1][j]).isDaughter)
                    {
                        sum[k] = sum[k] + (((GHRBatchMapNeuron)layer.neurons[i - 1][j]).Xvoronoi[k] * mult_xxx);
                    }
                    if (j + 1 < layer.neurons[i - 1].Length)
                    {
                        if (((GHRBatchMapNeuron)layer.neurons[i - 1][j + 1]).isDaughter)
                        {
                            sum[k] = sum[k] + (((GHRBatchMapNeuron)layer.neurons[i - 1][j + 1]).Xvoronoi[k] * mult_xxX);
                        }
                    }
                }
                if (j - 1 > -1)
                {
                    if (((GHRBatchMapNeuron)layer.neurons[i][j - 1]).isDaughter)
                    {
                        sum[k] = sum[k] + (((GHRBatchMapNeuron)layer.neurons[i][j - 1]).Xvoronoi[k] * mult_Xxx);
                    }
                }
                if (j + 1 < layer.neurons[i].Length)
                {
                    if (((GHRBatchMapNeuron)layer.neurons[i][j + 1]).isDaughter)
                    {
                        sum[k] = sum[k] + (((GHRBatchMapNeuron)layer.neurons[i][j + 1]).Xvoronoi[k] * mult_xXX);
                    }
                }
                if (num != 0)
                {
                    sum[k] = sum[k] / num;
                }
            }
            // The neuron gets a new array of length ne rather than having its old one overwritten.
            layer.neurons[i][j].w = sum;
        }

        /// <summary>
        /// Gives 0.5 for a shared row plus 0.5 for a shared column: 1 for the neuron itself, 0.5
        /// for a neighbour in the same row or column, 0 for a diagonal one.
        /// </summary>
        private double kronecCompound(int i, int j, int r, int s)
        {
            double res = 0;
            if (i == r)
            {
                res += 0.5;
            }
            if (j == s)
            {
                res += 0.5;
            }
            return res;
        }
        #endregion

        #region actualizacion
        /// <summary>
        /// Batch neighbourhood update of every base neuron, using the sigma that somParameters
        /// gives for step t and grid size ns.
        /// </summary>
        public void actualizaRed(int t)
        {
            double sigma = garderelUserControl.net.somParameters.getSigma(t, garderelUserControl.net.ns); //	N
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    actualizaGHRBatchMapNeurona((GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j], sigma);
                }
            }
        }

        private void upDateRedAsKameans()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    actualizaGHRBatchMapNeuronaAsKMeans((GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j]);
                }
            }
        }
        
        /// <summary>
        /// New weights are the mean of all non-empty base neurons' centroids, each weighted by its
        /// vector count times a Gaussian of its grid distance to n1. Only others' Xvoronoi, counts
        /// and graphicalPos are read, so writing n1.w in place while actualizaRed walks the grid
        /// leaves the other neurons' results unchanged.
        /// </summary>
        private void actualizaGHRBatchMapNeurona(GHRBatchMapNeuron n1, double sigma)
        {
            double[] sum = new double[n1.w.Length];
            double h = 0.0;
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].voronoiVectors.Count > 0)
                    {
                        double distan = getDiference(n1, (GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j]);
                        // With sigma = 1, n1 itself (d = 0, 3 vectors, centroid 0.2) and one
                        // neuron at d = 2 (1 vector, centroid 1.0, ht about 0.368) give w = (0.6 +
                        // 0.368) / 3.368, about 0.287.
                        double ht = Math.Exp((-distan / (2 * Math.Pow(sigma, 2))));
                        h = h + (garderelUserControl.net.neurons[i][j].voronoiVectors.Count * ht);
                        for (int o = 0; o < ((GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi.Length; o++)
                        {
                            sum[o] = sum[o] + (garderelUserControl.net.neurons[i][j].voronoiVectors.Count * ht * ((GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi[o]);
                        }
                    }
                }
            }
            // normalize tracks the largest new weight; starting from Double.MinValue lets the
            // first weight replace it.
            double normalize = Double.MinValue;
            for (int p = 0; p < sum.Length; p++)
            {
                // If no base neuron holds any vectors, h stays 0 and every weight becomes 0/0,
                // which is NaN.
                n1.w[p] = sum[p] / h;
                if (n1.w[p] > normalize)
                {
                    normalize = n1.w[p];
                }
            }
            // When normalizeBatch is set in GHRBatchMapParameters and the largest weight is not 0,
            // all weights are divided by it; weights 0.5 and 2.0 become 0.25 and 1.0.
            if (normalize != 0 && garderelUserControl.net.somParameters is GHRBatchMapParameters && ((GHRBatchMapParameters)garderelUserControl.net.somParameters).normalizeBatch)
            {
                for (int p = 0; p < n1.w.Length; p++)
                {
                    n1.w[p] = n1.w[p] / normalize;//divides into the most far value to normalize on a scale 0,1 ### just in case that there is a relative distance value
                }
            }
        }
        
        /// <summary>
        /// Moves a neuron that won vectors straight onto its centroid; a neuron with none keeps its
        /// weights.
        /// </summary>
        private void actualizaGHRBatchMapNeuronaAsKMeans(GHRBatchMapNeuron n1)
        {
                    if (n1.voronoiVectors.Count > 0)
                    {
                        for (int k = 0; k < n1.w.Length; k++)
                        {
                            n1.w[k] = n1.Xvoronoi[k];
                        }
                    }
        }
        
        /// <summary>
        /// Grid distance between two neurons, taken from magnitude2 of their graphicalPos
        /// difference and used as d in the Gaussian.
        /// </summary>
        private double getDiference(GHRBatchMapNeuron win, GHRBatchMapNeuron other)
        {
            double distan = (win.graphicalPos - other.graphicalPos).magnitude2();
            return distan;
        }
        #endregion

        #region voronoi
        /// <summary>
        /// Scans the base net row by row from neurons[0][0]; with the strict less-than, the first
        /// neuron in that order wins on equal distances. The distance is read back from activacion
        /// as set by the getActiva call just before.
        /// </summary>
        public void addToWinner(double[] x, int indiceDato)
        {
            double minor = garderelUserControl.net.neurons[0][0].getActiva(x, garderelUserControl.net.somParameters.distanciaMD);
            GHRBatchMapNeuron toMove = (GHRBatchMapNeuron)garderelUserControl.net.neurons[0][0];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].getActiva(x, garderelUserControl.net.somParameters.distanciaMD) < minor)
                    {
                        toMove = (GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j];
                        minor = garderelUserControl.net.neurons[i][j].activacion;
                    }
                }
            }

            toMove.voronoiVectors.Add(x);//i add the pointer to the vector, jjust for space purposes
            toMove.voronoiChanged = true;
            toMove.voronoiActivations.Add(minor);
        }

        /// <summary>
        /// Same search as addToWinner; the component filter is applied by its caller,
        /// stepAllSamples(int, ArrayList).
        /// </summary>
        public void addToWinner(double[] x, int indiceDato, ArrayList components)
        {
            double minor = garderelUserControl.net.neurons[0][0].getActiva(x, garderelUserControl.net.somParameters.distanciaMD);
            GHRBatchMapNeuron toMove = (GHRBatchMapNeuron)garderelUserControl.net.neurons[0][0];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].getActiva(x, garderelUserControl.net.somParameters.distanciaMD) < minor)
                    {
                        toMove = (GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j];
                        minor = garderelUserControl.net.neurons[i][j].activacion;
                    }
                }
            }

            toMove.voronoiVectors.Add(x);//i add the pointer to the vector, jjust for space purposes
            toMove.voronoiChanged = true;
            toMove.voronoiActivations.Add(minor);
        }

        /// <summary>
        /// As addToWinner, but the winner also gets the sample's name from X_names[indiceDato], so
        /// indiceDato must index X_names in step with X.
        /// </summary>
        public void addToWinnerLastTime(double[] x, int indiceDato)
        {
            double minor = garderelUserControl.net.neurons[0][0].getActiva(x, garderelUserControl.net.somParameters.distanciaMD);
            GHRBatchMapNeuron toMove = (GHRBatchMapNeuron)garderelUserControl.net.neurons[0][0];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].getActiva(x, garderelUserControl.net.somParameters.distanciaMD) < minor)
                    {
                        toMove = (GHRBatchMapNeuron)garderelUserControl.net.neurons[i][j];
                        minor = garderelUserControl.net.neurons[i][j].activacion;
                    }
                }
            }

            toMove.voronoiVectors.Add(x);//i add the pointer to the vector, jjust for space purposes
            toMove.voronoiChanged = true;
            toMove.voronoiLabels.Add(garderelUserControl.X_names[indiceDato]);
            toMove.voronoiActivations.Add(minor);
        }
        #endregion
        #endregion
    }
}
