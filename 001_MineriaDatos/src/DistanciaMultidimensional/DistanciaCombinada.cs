/*
 * Combines several weighted metrics into one distance. Each DistanciaYComponentes pairs a
 * DistanciaMD with the component indices it covers and a weight. The continuous terms are summed,
 * the sum is scaled by an exponential of the mean discrete term, and the square root is returned.
 * Both lists are set through their properties before Calcula is called. Instancia hands out one
 * shared object whose lists every caller sees.
 */
using System;

namespace MineriaDatos.DistanciaMultidimensional
{
	[Serializable()]
	public class DistanciaCombinada : DistanciaMD
	{
		private static DistanciaCombinada instancia;
		/// <summary>
		/// Terms whose mean value feeds the exponential factor; an empty list leaves the sum
		/// unscaled.
		/// </summary>
		private System.Collections.ArrayList distanciasDiscretasSelecc;
		/// <summary>
		/// Terms added directly to the sum, exposed as MetricasSeleccionadas. Both lists stay null
		/// until assigned, so Calcula throws a NullReferenceException if called before they are
		/// set.
		/// </summary>
		private System.Collections.ArrayList distanciasSeleccionadas;

		public DistanciaCombinada()
		{
			this.NombreDistancia = "DistanciaCombinada";
		}

		public System.Collections.ArrayList DistanciasDiscretasSelecc
		{
			get { return this.distanciasDiscretasSelecc;}
			set {this.distanciasDiscretasSelecc = value;}
		}

		public System.Collections.ArrayList MetricasSeleccionadas
		{
			get { return this.distanciasSeleccionadas;}
			set {this.distanciasSeleccionadas = value;}
		}

		public static DistanciaCombinada Instancia
		{
			get{ 
				if(instancia == null)
				{
					instancia = new DistanciaCombinada();
				}
				return instancia;
			}
		}

		// Calcula la distancia combinada entre dos vectores dados
		public override double Calcula(double[] _X_, double[] _Y_)
		{		
			double resultado = 0.0;
				
			for(int i=0; i<distanciasSeleccionadas.Count; i++)
			{
				DistanciaYComponentes aux = ((DistanciaYComponentes)distanciasSeleccionadas[i]);
				resultado += aux.Calcula(_X_, _Y_);
			}

			// Example: terms 3 and 1 give 4; discrete terms 0 and 2 have mean 1, so 4 times e is
			// about 10.87 and the square root is about 3.30.
			if(distanciasDiscretasSelecc.Count > 0)
			{
				double resultado_distDis = 0.0;
				foreach(DistanciaYComponentes dis in distanciasDiscretasSelecc)
				{
					resultado_distDis += dis.Calcula(_X_, _Y_);
				}
				
				resultado *= Math.Exp(resultado_distDis/distanciasDiscretasSelecc.Count);
			}

			return Math.Sqrt( resultado );
		}

		// Calcula la distancia combinada entre dos vectores dados, tomando en cuenta unicamente algunas componentes definidas
		public override double Calcula(double[] _X_, double[] _Y_, System.Collections.ArrayList componentesDefinidas)
		{		
			double resultado = 0.0;
				
			// componentesDefinidas is not read here; each term uses its own components, and no
			// discrete factor is applied.
			for(int i=0; i<distanciasSeleccionadas.Count; i++)
			{
				DistanciaYComponentes aux = ((DistanciaYComponentes)distanciasSeleccionadas[i]);
				resultado += aux.Calcula(_X_, _Y_);
			}

			return Math.Sqrt( resultado );
		}
	}

	[Serializable()]
	public class DistanciaYComponentes 
	{
		
		private DistanciaMD distancia;
		private System.Collections.ArrayList componentesAsociadas; 
		private string nombreDistancia;
		private double peso = 1.0;

		/// <summary>
		/// Leaves distancia and componentesAsociadas null and peso at 1.0; both must be assigned
		/// before Calcula.
		/// </summary>
		public DistanciaYComponentes()
		{
			
		}

		public DistanciaYComponentes(DistanciaMD dis, double pes)
		{
			distancia = dis;
			peso = pes;
			componentesAsociadas = new System.Collections.ArrayList();
		}

		public DistanciaYComponentes(DistanciaMD dis, double pes, string nombre)
		{
			distancia = dis;
			peso = pes;
			componentesAsociadas = new System.Collections.ArrayList();
			nombreDistancia = nombre;
		}

		public string NombreDistancia
		{
			get{ return nombreDistancia;}
			set{ nombreDistancia = value;}
		}

		public DistanciaMD Distancia
		{
			get{ return distancia;}
			set{ distancia = value; }
		}

		public System.Collections.ArrayList ComponentesAsociadas
		{
			get{ return componentesAsociadas;}
			set{ componentesAsociadas = value; }
		}

		public double Calcula(double[] _X_, double[] _Y_)
		{
			// Delegates to the component-restricted overload of the wrapped metric, so only
			// componentesAsociadas count, then scales the result by peso.
			return distancia.Calcula(_X_, _Y_, componentesAsociadas) * peso;
		}

		public double Peso
		{
			get{ return peso; }
			set{ peso = value;}
		}
	}
}
