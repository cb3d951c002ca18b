/*
 * Shows one map per weight component of a network in a scrolling flow panel, each inside a
 * usrCtrlComponent whose GARDERELUserControlMapa gets the shared data array, the net and its
 * component index. The first draw creates the maps. Later draws only hand the new net to the
 * existing maps and repaint them. clearComponents disposes every map, hopping to the UI thread
 * when needed, and getMapImages collects one bitmap per map in panel order.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

using CsGL.OpenGL;

using SOMComponets.garderel;
using SOMComponets.NET;
using SOMComponets.NET.Mapas;

namespace SOMComponets.Controls
{
	public class usrCtrlMaps : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Data vectors handed to each map when it is created.
		/// </summary>
		double[][] X;
		Net net;
		
		/// <summary>
		/// Parameterless signature so clearCrossThreadComponents can be passed to Control.Invoke.
		/// </summary>
		private delegate void RemoveControlsCallback();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;

		public usrCtrlMaps()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Draws immediately, so data and net must be set and net.ComponentNames must hold at least
		/// net.ne names.
		/// </summary>
		public usrCtrlMaps( double[][] data , Net net_)
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.X = data;
			net = net_;
			drawComponents(net_);
		}

		/// <summary>
		/// Once maps exist, only the net reaches them; the new data array is picked up only by maps
		/// created after a clearComponents.
		/// </summary>
		public void setElemntsAndDraw( double[][] data , Net net_ , int numCompToDraw)
		{
			X = data;
			net = net_;
			drawComponents(net_);
		}


		public void clearComponents()
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if(this.flowLayoutPanel.InvokeRequired)
			{	
				// The callback re-enters clearComponents on the creating thread, where
				// InvokeRequired is false, so the removal below runs there.
				RemoveControlsCallback d = new RemoveControlsCallback(clearCrossThreadComponents);
				this.Invoke(d);
				return;
			}

			// Walking from the end keeps the remaining indexes valid if disposing a control takes
			// it out of the panel. Every child is cast to usrCtrlComponent, so any other control
			// type here would throw.
			for(int i=this.flowLayoutPanel.Controls.Count - 1; i >= 0 ; i--)
			{
				usrCtrlComponent temp = (usrCtrlComponent)this.flowLayoutPanel.Controls[i];
				temp.Dispose();
			}
			this.flowLayoutPanel.Controls.Clear();
		}

		
		public void clearCrossThreadComponents()
		{
			this.clearComponents();
		}

		private void drawComponents( Net Snet)
		{
			if(this.flowLayoutPanel.Controls.Count < 1)
			{
				// Builds maps only for an empty panel, using the field net. With ne = 3, the maps
				// for components 0, 1 and 2 are added in that order.
				for(int i=0; i < net.ne; AddComponentMap(i++));
			}else 
			{
				// The map count stays as it is, even if Snet has a different number of components.
				updateNet(Snet);
			}		
		}
		
        private void AddComponentMap(int component)
        {
            usrCtrlComponent newCtrlComp = new usrCtrlComponent(component);
            newCtrlComp.ComponentName = net.ComponentNames[component];
            newCtrlComp.Size = new System.Drawing.Size(460, 552);

            SOMComponets.garderel.GARDERELUserControlMapa usrCtrlMapa = newCtrlComp.garderelUserControlMapa;

            usrCtrlMapa.FactorToNeuron = 1F;
            usrCtrlMapa.Name = "garderelUserControlMapa" + component;
            usrCtrlMapa.NoComponent = component;
            usrCtrlMapa.Surface = false;
            usrCtrlMapa.TabIndex = 0;
            usrCtrlMapa.X = this.X;
            usrCtrlMapa.net = net;
            usrCtrlMapa.NoComponent = component;
            usrCtrlMapa.setColorMatrix(mapsType.COMPONENTE);
            usrCtrlMapa.setHighMatriz(highType.COMPONENTE);
            
            this.flowLayoutPanel.Controls.Add(newCtrlComp);
        }

		public void updateNet( Net netUp)
		{
			//recorrer cada control y actualizar el color -->
			for(int i=0; i < this.flowLayoutPanel.Controls.Count ; i++)
			{
				usrCtrlComponent temp = (usrCtrlComponent)this.flowLayoutPanel.Controls[i];
				// Only the net reference is swapped, and Refresh forces a repaint with its
				// weights.
				temp.garderelUserControlMapa.net = netUp;
                temp.garderelUserControlMapa.Refresh();
			}
		}

		public Bitmap[] getMapImages()
		{
			// Index i matches component i because the maps were added in component order. An empty
			// panel gives an empty array.
			Bitmap[] images = new Bitmap[this.flowLayoutPanel.Controls.Count];
			for(int i=0; i < this.flowLayoutPanel.Controls.Count ; i++)
			{
				usrCtrlComponent temp = (usrCtrlComponent)this.flowLayoutPanel.Controls[i];
				images[i] = temp.getImageMap();
			}
			return images;
		}

		private double[][] getComponentValuesM(int noComponente)
		{
			// Copies weight w[noComponente] of every neuron into an array laid out like
			// net.neurons.
			double[][] values = new double[net.neurons.Length][];
			for(int i=0; i < net.neurons.Length; i++)
			{
				values[i] = new double[net.neurons[i].Length];
				for(int j=0; j < net.neurons.Length; j++)
				{
					values[i][j] = net.neurons[i][j].w[noComponente];
				}
			}
			return values;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(609, 511);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // usrCtrlMaps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "usrCtrlMaps";
            this.Size = new System.Drawing.Size(615, 517);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
