/*
 * Trains a self-organizing map in batch mode: each pass assigns every sample in X to its
 * best-matching neuron, turns each neuron's collected samples into a Voronoi centroid, then
 * rewrites every weight as a neighbourhood-weighted mean of those centroids. The neighbourhood
 * width for the pass comes from getSigma. The train variants run passes for t from t_step up to
 * iter-2, then a labelling pass at iter-1 that also stores sample names. They can then refine with
 * k-means passes that copy centroids straight into weights, and finally reset t_step, i_step and
 * the control's training flag. Within a pass the order cleanVoronois, assignment,
 * calculateXVoronoi, update matters, since the update reads the centroids and Voronoi counts built
 * just before.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CsGL.OpenGL;
using SOMComponets.NET;
using SOMComponets.Util;

namespace SOMComponets.NET.Batch
{
    [Serializable]
    public class BatchSOMTrainer :SOMTrainer
    {
        public BatchSOMTrainer(): base()
        {
            algorithm = "Batch";
        }

        private void setToolTextBatch(string text)
        {
            toolLabelBatch.Text = text;
        }

        /// <summary>
        /// Shows the step as t + 1, so step 0 displays as iteration 1, together with the sample
        /// index, then redraws the control.
        /// </summary>
        private void drawNet(int t, int i)
        {
            garderelUserControl.iteracion = (t + 1);
            garderelUserControl.datoPresentado = i;
            garderelUserControl.glDraw();
        }

        /// <summary>
        /// Same schedule as train but with the non-drawing passes; with iter = 10 and t_step = 0 it
        /// runs passes t = 0..8, then the labelling pass at t = 9.
        /// </summary>
        public override void trainWithOutDraw()
        {
            this.quantizatioError = new ArrayList();
            for (int t = t_step; t < garderelUserControl.net.iter - 1; t++)
            {
                setToolTextBatch("" + (garderelUserControl.net.iterAllSamples));
                stepAllSamplesWithOutDraw(t);
                this.calculateError();
                
            }
            // The final pass uses addToWinnerLastTime so winners also collect sample names; it
            // still applies the neighbourhood update with sigma for step iter-1.
            stepAllSamplesWithOutDrawLastTime((int)garderelUserControl.net.iter - 1);

            if (doKmeans)
            {
                // Each k-means pass reassigns samples and moves every neuron that won any sample
                // onto its centroid, with no neighbourhood term.
                for (int i = 0; i < doKameasIter; i++)
                {
                    this.stepAllSamplesAsKMeansWithOutDraw();
                }
            }

			this.somEval.calculateIndividualsErrors(this.garderelUserControl.net);

            // Reset after the run so a later call starts at step 0 rather than resuming.
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;

        }

        /// <summary>
        /// One batch pass without redrawing; unlike stepAllSamples it leaves t_step and i_step
        /// unchanged, so the caller's loop counter alone drives the sigma schedule.
        /// </summary>
        public override void stepAllSamplesWithOutDraw(int t)
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                addToWinner(X[j], j);//Entrenamiento Discreto
            }
            calculateXVoronoi();
            actualizaRed(t);
        }

        /// <summary>
        /// Like stepAllSamplesWithOutDraw but winners also record names from X_names, so after this
        /// pass voronoiLabels hold the final assignment.
        /// </summary>
        public void stepAllSamplesWithOutDrawLastTime(int t)
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                addToWinnerLastTime(X[j], j);//Entrenamiento Discreto
            }
            calculateXVoronoi();
            actualizaRed(t);
        }

        public override void train()
        {
            this.quantizatioError = new ArrayList();
            // t is local, so although each stepAllSamples call also increments t_step, sigma
            // follows t; the tool text shows the current t.
            for (int t = t_step; t < garderelUserControl.net.iter - 1; t++)
            {
                setToolTextBatch("" + (t));
                stepAllSamples(t);
                this.calculateError();
            }
            
            stepAllSamplesLastTime((int)garderelUserControl.net.iter - 1);

            if (doKmeans)
            {
                for (int i = 0; i < doKameasIter; i++)
                {
                    this.stepAllSamplesAsKMeans();
                }
            }

			this.somEval.calculateIndividualsErrors(this.garderelUserControl.net);
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        /// <summary>
        /// Trains in ne stages, stage k running (iter-1)/ne passes over only the samples whose
        /// component k is nonzero; iter = 101 and ne = 4 give 25 passes per stage on steps 0..99.
        /// Integer division drops any remainder, so iter = 102 still runs 100 staged passes before
        /// the final pass at step 101.
        /// </summary>
        public override void trainShowingProgessivelyComponents()
        {
            this.quantizatioError = new ArrayList();
            ArrayList components = new ArrayList();
            // stepsDone starts at t_step and is advanced by each stage, so the sigma schedule
            // continues across stages instead of restarting.
            int stepsDone = t_step;
            int stepsToDo = ((int)garderelUserControl.net.iter - 1) / garderelUserControl.net.ne;
            // components starts as {0}; after stage k it gains the value k+1, so its Count is k+1
            // during stage k and stepAllSamples filters on X[j][k].
            components.Add(0);

            for (int k = 0; k < garderelUserControl.net.ne; k++)
            {
                stepsDone = stepAllSamplesWithThisComponents(stepsToDo, stepsDone, components);
                components.Add(components.Count);
            }

            stepAllSamplesLastTime((int)garderelUserControl.net.iter - 1);

            if (doKmeans)
            {
                for (int i = 0; i < doKameasIter; i++)
                {
                    this.stepAllSamplesAsKMeans();
                }
            }

            this.somEval.calculateIndividualsErrors(this.garderelUserControl.net);
            t_step = 0;
            i_step = 0;
            garderelUserControl.training = false;
        }

        /// <summary>
        /// Runs stepsToDo passes at consecutive steps from t_ini and returns the next unused step,
        /// e.g. t_ini = 25 and stepsToDo = 25 return 50.
        /// </summary>
        private int stepAllSamplesWithThisComponents(int stepsToDo, int t_ini, ArrayList components)
        {
            for (int i = 0; i < stepsToDo; i++)
            {
                this.stepAllSamples(t_ini, components);
                t_ini += 1;
            }

            return t_ini;
        }



        /// <summary>
        /// Full batch pass at step t followed by a redraw; incrementing t_step keeps stepwise
        /// callers in sync with the passes done.
        /// </summary>
        public override void stepAllSamples(int t)
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                addToWinner(X[j], j);//Entrenamiento Discreto
            }
            calculateXVoronoi();
            actualizaRed(t);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }
        public override void stepAllSamples(int t, ArrayList components)
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                // Only samples whose value at index components.Count - 1 is nonzero join a Voronoi
                // set; a neuron that wins none of the kept samples has an empty set and adds
                // nothing to the neighbourhood mean.
                if (X[j][components.Count - 1] != 0) {
                    addToWinner(X[j], j, components);//Entrenamiento Discreto
                }
            }
            calculateXVoronoi();
            actualizaRed(t);

            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        public void stepAllSamplesLastTime(int t)
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                addToWinnerLastTime(X[j], j);//Entrenamiento Discreto
            }
            calculateXVoronoi();
            actualizaRed(t);

            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        /// <summary>
        /// Uses and advances t_step itself, so repeated calls walk through the sigma schedule one
        /// step at a time.
        /// </summary>
        public override void stepAllSamples()
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                addToWinner(X[j], j);//Entrenamiento Discreto
            }
            calculateXVoronoi();
            actualizaRed(t_step);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }
        /// <summary>
        /// K-means refinement pass: labelling assignment, then weights jump to their centroids; it
        /// still advances t_step, which the caller resets afterwards.
        /// </summary>
        private void stepAllSamplesAsKMeans()
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                addToWinnerLastTime(X[j], j);//Entrenamiento Discreto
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
            for (int j = 0; j < X.Length; j++)
            {
                addToWinnerLastTime(X[j], j);//Entrenamiento Discreto
            }
            calculateXVoronoi();
            upDateRedAsKameans();
            i_step = 0;
            t_step++;
        }
        
        /// <summary>
        /// Despite its name it runs the same full batch pass as stepAllSamples(), over every sample
        /// in X, and then sets i_step back to 0.
        /// </summary>
        public override void stepOneSample()
        {
            cleanVoronois();
            for (int j = 0; j < X.Length; j++)
            {
                addToWinner(X[j], j);//Entrenamiento Discreto
            }
            calculateXVoronoi();
            actualizaRed(t_step);
            i_step = 0;
            t_step++;
            garderelUserControl.glDraw();
        }

        /// <summary>
        /// Must run after all samples are assigned and before actualizaRed or upDateRedAsKameans,
        /// which read the Xvoronoi centroids it computes for each neuron of the ns by ns grid.
        /// </summary>
        private void calculateXVoronoi()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    ((BatchNeuron)garderelUserControl.net.neurons[i][j]).calculaCnetroideVoronoi();
                }
            }
        }

        private void distanciaDiscreta(int i, int j)
        {
        }

        /// <summary>
        /// Also clears the activations and voronoiLabels, so the labels always match the current
        /// Voronoi vectors.
        /// </summary>
        private void cleanVoronois()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    garderelUserControl.net.neurons[i][j].voronoiVectors.Clear();
                    garderelUserControl.net.neurons[i][j].voronoiActivations.Clear();
                    garderelUserControl.net.neurons[i][j].voronoiLabels.Clear();
                }
            }
        }

        public void actualizaRed(int t)
        {
            // sigma is computed once per pass, so every neuron in this pass is updated with the
            // same neighbourhood width.
            double sigma = garderelUserControl.net.somParameters.getSigma(t, garderelUserControl.net.ns);
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    actualizaBatchNeurona((BatchNeuron)garderelUserControl.net.neurons[i][j], sigma);
                }
            }
        }

        private void upDateRedAsKameans()
        {
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    actualizaBatchNeuronaAsKMeans((BatchNeuron)garderelUserControl.net.neurons[i][j]);
                }
            }
        }

        /// <summary>
        /// Sets each weight component to sum(count * h * centroid) / sum(count * h) over neurons
        /// with a nonempty Voronoi set, n1 included, with h = exp(-d / (2 sigma^2)). Example with
        /// sigma = 1: n1 (d = 0, h = 1) holds 3 samples with centroid 2, and one neighbour at d = 1
        /// (h ≈ 0.607) holds 1 sample with centroid 4, giving (6 + 2.43) / 3.61 ≈ 2.34.
        /// </summary>
        private void actualizaBatchNeurona(BatchNeuron n1, double sigma)
        {
            double [] sumator = new double[n1.w.Length];

            double normaSumator = 0;

            int i, j;
            double d, h;
            int k;
			// Starting at Double.MinValue lets any computed weight replace it, so it ends as the
			// largest component of the new weight.
			double max = Double.MinValue;

            for (i = 0; i < garderelUserControl.net.ns; i++)
                for (j = 0; j < garderelUserControl.net.ns; j++)
					if(garderelUserControl.net.neurons[i][j].voronoiVectors.Count>0)
                    {
                        
                        d = getDiference(n1, (BatchNeuron)garderelUserControl.net.neurons[i][j]);
                        h = Math.Exp(-d / (2.0 * Math.Pow(sigma, 2)));

                        normaSumator += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * h;

                        for (k = 0; k < ((BatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi.Length; k++)
                            sumator[k] += garderelUserControl.net.neurons[i][j].voronoiVectors.Count * h * ((BatchNeuron)garderelUserControl.net.neurons[i][j]).Xvoronoi[k];
                    }

            for (int z = 0; z < sumator.Length; ++z) {
                n1.w[z] = sumator[z] / normaSumator;

				if (n1.w [z] > max)
					max = n1.w [z];
			}

			// When normalizeBatch is set on BatchSOMParameters the weight is divided by its
			// largest component, e.g. [2, 4] becomes [0.5, 1]; a largest value of 0 skips the
			// division.
			if (max != 0.0 && garderelUserControl.net.somParameters is BatchSOMParameters && ((BatchSOMParameters) garderelUserControl.net.somParameters).normalizeBatch)
				for (int z = 0; z < n1.w.Length; ++z)
					n1.w [z] = n1.w [z] / max;

        }

        private void actualizaBatchNeuronaAsKMeans(BatchNeuron n1)
        {
			// Neurons that won no samples keep their current weights.
			if(n1.voronoiVectors.Count>0)
				for (int r = 0; r < n1.w.Length; r++)
	                n1.w[r] = n1.Xvoronoi[r];
        }

        /// <summary>
        /// Distance is taken between the neurons' graphicalPos points, not their weights, so the
        /// neighbourhood follows layout position; the result is the d in the Gaussian.
        /// </summary>
        private double getDiference(BatchNeuron win, BatchNeuron other)
        {
            CVector winPoint = win.graphicalPos;
            CVector otherPoint = other.graphicalPos;
            CVector distanceAxis = winPoint - otherPoint;
            return distanceAxis.magnitude2();
        }

        public void addToWinner(double[] x, int indiceDato)
        {

            // Best-matching search scans the ns by ns grid row by row from neuron [0][0]; the
            // strict < keeps the earliest neuron on ties. ma is then read from the winner's
            // activacion field rather than from the value getActiva returned.
            double ma = garderelUserControl.net.neurons[0][0].getActiva(x, garderelUserControl.net.somParameters.distanciaMD);
            BatchNeuron winner = (BatchNeuron) garderelUserControl.net.neurons[0][0];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].getActiva(x, garderelUserControl.net.somParameters.distanciaMD) < ma)
                    {
                        winner = (BatchNeuron)garderelUserControl.net.neurons[i][j];
                        ma = garderelUserControl.net.neurons[i][j].activacion;
                    }

                }
            }
			
			winner.voronoiVectors.Add(x);
			winner.voronoiChanged = true;

            // Kept parallel to voronoiVectors: one activation per assigned sample.
            winner.voronoiActivations.Add(ma);
        }
        /// <summary>
        /// Same winner search as the two-argument addToWinner; the filtering by components is done
        /// by the caller.
        /// </summary>
        public void addToWinner(double[] x, int indiceDato,ArrayList components)
        {

            double ma = garderelUserControl.net.neurons[0][0].getActiva(x, garderelUserControl.net.somParameters.distanciaMD);
            BatchNeuron winner = (BatchNeuron)garderelUserControl.net.neurons[0][0];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].getActiva(x, garderelUserControl.net.somParameters.distanciaMD) < ma)
                    {
                        winner = (BatchNeuron)garderelUserControl.net.neurons[i][j];
                        ma = garderelUserControl.net.neurons[i][j].activacion;
                    }

                }
            }

            winner.voronoiVectors.Add(x);
            winner.voronoiChanged = true;

            winner.voronoiActivations.Add(ma);
        }

        public void addToWinnerLastTime(double[] x, int indiceDato)
        {

            double ma = garderelUserControl.net.neurons[0][0].getActiva(x, garderelUserControl.net.somParameters.distanciaMD);
            BatchNeuron winner = (BatchNeuron)garderelUserControl.net.neurons[0][0];
            for (int i = 0; i < garderelUserControl.net.ns; i++)
            {
                for (int j = 0; j < garderelUserControl.net.ns; j++)
                {
                    if (garderelUserControl.net.neurons[i][j].getActiva(x, garderelUserControl.net.somParameters.distanciaMD) < ma)
                    {
                        winner = (BatchNeuron)garderelUserControl.net.neurons[i][j];
                        ma = garderelUserControl.net.neurons[i][j].activacion;
                    }
                }
            }
			winner.voronoiVectors.Add(x);
			winner.voronoiChanged = true;
			// X_names needs an entry for every sample index in X, since each assigned sample's
			// name is looked up here.
			winner.voronoiLabels.Add(garderelUserControl.X_names[indiceDato]);

            winner.voronoiActivations.Add(ma);
        }
    }
}
