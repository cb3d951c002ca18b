/*
 * Groups the cells of a two-dimensional grid of vectors by repeatedly merging the closest pair of
 * adjacent clusters until one remains. Every cell starts as its own cluster with a list of the
 * labels of the cells next to it. The distance table holds one row per adjacent pair and is kept
 * sorted by distance. Each pass merges the first pair into a new centroid row and rebuilds that
 * cluster's distances from its neighbour list.
 */
using System;
using System.Collections;
using System.Data;

using MineriaDatos.DistanciaMultidimensional;

namespace MineriaDatos.AlgoritmosClustering
{
	[Serializable]
	public class SOMWardClustering : Clustering
	{
		private string[,] etiquetas;

		public SOMWardClustering(double[,][] _datosEntrada_, int _metricaDistancia_)
		{
			datosEntrada=_datosEntrada_;
			columnas=datosEntrada.GetLength(1);
			renglones=datosEntrada.GetLength(0);

			k=renglones*columnas;

			centroides=new DataTable("CENTROIDES");
			centroidesTodos=new DataTable("CENTROIDES (TODOS)");
			distancias=new DataTable("DISTANCIAS");
			etiquetas=new string[renglones,columnas];

			clusterings = new ArrayList();

			// No Mahalanobis matrix is given here, so null and -1 are passed in place of the
			// matrix and its option.
			InicializaMetricaDistancia(_metricaDistancia_, null, -1);
		}		
		
		// Variables para la métrica de mahalanobis.
		public SOMWardClustering(double[,][] _datosEntrada_, int _metricaDistancia_, MineriaDatos.Matrices.Matriz _m_, int _opcionMahalanobisIG_)
		{
			datosEntrada = _datosEntrada_;
			columnas = datosEntrada.GetLength(1);
			renglones = datosEntrada.GetLength(0);

			k = renglones * columnas;

			centroides = new DataTable("CENTROIDES");
			centroidesTodos = new DataTable("CENTROIDES (TODOS)");
			distancias = new DataTable("DISTANCIAS");
			etiquetas = new string[renglones, columnas];

			clusterings = new ArrayList();

			InicializaMetricaDistancia(_metricaDistancia_, _m_, _opcionMahalanobisIG_);
		}

		public override void Calcula() 
		{
			iteracion=0;
			InicializaEtiquetas();
			InicializaCentroides();
			InicializaClusterings();
			InicializaDistancias();
			DataRow fila;

			// The body runs at least once and reads view row 0, so the grid needs at least two
			// cells.
			do 
			{
				iteracion++;
				OnChanged(EventArgs.Empty);

				// The view is sorted by ascending distance, so row 0 is the closest adjacent pair,
				// and columns 0 and 1 hold its two labels.
				fila=distancias.DefaultView[0].Row;
				ActualizaCentroides((string) fila[0], (string) fila[1]);
				ActualizaClusterings();
				ActualizaDistancias((string) fila[0], (string) fila[1]);
			} while (centroides.Rows.Count>1);
		}

		/// <summary>
		/// The merged vector is the plain average of both vectors, not weighted by cluster size, so
		/// (2,4) and (4,8) give (3,6). The merged label joins both labels with a comma, so "C1" and
		/// "C2" give "C1,C2".
		/// </summary>
		protected override void ActualizaCentroides(string _cluster1_, string _cluster2_) 
		{
			ArrayList vecinos;
			DataRow centroide1, centroide2, aux;
			centroide1=centroides.Rows.Find(_cluster1_);
			centroide2=centroides.Rows.Find(_cluster2_);
			double[] vectorC1, vectorC2, nuevoVectorC;
			vectorC1=(double[]) centroide1[1];
			vectorC2=(double[]) centroide2[1];
			int longitud=vectorC1.Length;
			nuevoVectorC=new double[longitud];
			for(int i=0; i<longitud; i++)
				nuevoVectorC[i]=(vectorC1[i]+vectorC2[i])/2;

			// The first cluster's list object is reused and extended in place with the second
			// cluster's labels that it lacks.
			vecinos=(ArrayList) centroide1[2];
			longitud=((ArrayList) centroide2[2]).Count;
			string nuevoVecino;
			for (int i=0; i<longitud; i++)
			{
				nuevoVecino=(string) ((ArrayList) centroide2[2])[i];
				if(!vecinos.Contains(nuevoVecino))
					vecinos.Add(nuevoVecino);
			}

			aux=centroides.NewRow();
			aux[0]=((string) centroide1[0])+","+((string) centroide2[0]);
			aux[1]=nuevoVectorC;
			aux[2]=vecinos;
			// The new row is added before the old rows are removed, so it ends up as the last row
			// of the table. ActualizaDistancias relies on this.
			centroides.Rows.Add(aux);

			aux=centroidesTodos.NewRow();
			aux[0]=((string) centroide1[0])+","+((string) centroide2[0]);
			aux[1]=nuevoVectorC;
			centroidesTodos.Rows.Add(aux);

			centroides.Rows.Remove(centroide1);
			centroides.Rows.Remove(centroide2);
		}

		protected override void ActualizaDistancias(string _clusterA_, string _clusterB_) 
		{
			ArrayList vecinos;

			string nuevoCluster, vecino;
			nuevoCluster=_clusterA_+","+_clusterB_;
			double[] VectorPeso=(double[]) centroides.Rows.Find(nuevoCluster)[1];
			string condicion;
			condicion="clusterA = '"+_clusterA_+"' OR clusterA = '"+_clusterB_+"' ";
			condicion+="OR clusterB = '"+_clusterA_+"' OR clusterB = '"+_clusterB_+"'";

			// The merged cluster is the last row, so this count covers every other cluster and
			// keeps the merged cluster from pairing with itself.
			int longitud=centroides.Rows.Count-1;
			DataRow[] distanciasEncontradas=distancias.Select(condicion);
			foreach(DataRow fila in distanciasEncontradas)
				distancias.Rows.Remove(fila);

			DataRow nuevoRenglon;
			string[] cluster;
			string vecinoCluster;

			try
			{
				vecinos=(ArrayList) centroides.Rows.Find(nuevoCluster)[2];
				// Only entries equal to the old labels are removed, one occurrence each. A merged
				// label such as "C1,C2" matches nothing, because the lists hold single-cell
				// labels.
				vecinos.Remove(_clusterA_);
				vecinos.Remove(_clusterB_);
				// A cluster whose own list names a unit of the new cluster is a neighbour too, since
				// a diagonal pair is listed by one side only; its first unit joins the list.
				for(int i=0; i<longitud; i++)
					foreach(string unidad in nuevoCluster.Split(new char[]{','}))
						if(((ArrayList) centroides.Rows[i][2]).Contains(unidad))
							vecinos.Add(((string) centroides.Rows[i][0]).Split(new char[]{','})[0]);
				for(int i=0; i<longitud; i++)
				{
					vecinoCluster=(string) centroides.Rows[i][0];
					cluster=vecinoCluster.Split(new char[]{','});
					// A cluster matches if any one of its cell labels is a neighbour. The break
					// keeps it to one distance row even when the list holds a label twice.
					for(int j=0; j<cluster.Length; j++)
						if(vecinos.Contains(cluster[j]))
						{
							nuevoRenglon=distancias.NewRow();
							nuevoRenglon[0]=nuevoCluster;
							nuevoRenglon[1]=vecinoCluster;
							nuevoRenglon[2]=distanciaMD.Calcula(VectorPeso, (double[]) centroides.Rows[i][1]);
							distancias.Rows.Add(nuevoRenglon);
							break;
						}
				}
			}
			catch (InvalidCastException) {}
			distancias.DefaultView.Sort="distancia ASC";
		}

		protected override void InicializaCentroides()
		{
			ArrayList vecinos;

			DataColumn[] columna={new DataColumn("cluster", typeof(String))};
			DataColumn[] columna2={new DataColumn("cluster", typeof(String))};

			centroides.Columns.Add(new DataColumn("cluster", typeof(String)));
			columna[0]=centroides.Columns[0];
			centroidesTodos.Columns.Add(new DataColumn("cluster", typeof(String)));
			columna2[0]=centroidesTodos.Columns[0];
			centroides.Columns.Add(new DataColumn("centroide", typeof(double[])));
			centroidesTodos.Columns.Add(new DataColumn("centroide", typeof(double[])));
			centroides.Columns.Add(new DataColumn("vecinos", typeof(ArrayList)));
			centroides.PrimaryKey=columna;
			centroidesTodos.PrimaryKey=columna2;

			int cont=1;
			for (int i=0; i<renglones; i++)
				for(int j=0; j<columnas; j++)
				{
					// Six neighbours are tried: above, above-right, right, below, left and
					// above-left. An index off the grid throws and is caught, so edge cells get
					// fewer. In a 2x2 grid C1 lists C2 and C3, while C4 lists C2, C3 and C1.
					vecinos=new ArrayList();
					try
					{
						vecinos.Add(etiquetas[i-1,j]);
					} catch (Exception) {}

					try
					{
						vecinos.Add(etiquetas[i-1,j+1]);
					} catch (Exception) {}

					try
					{
						vecinos.Add(etiquetas[i,j+1]);
					} catch (Exception) {}

					try
					{
						vecinos.Add(etiquetas[i+1,j]);
					} catch (Exception) {}

					try
					{
						vecinos.Add(etiquetas[i,j-1]);
					} catch (Exception) {}

					try
					{
						vecinos.Add(etiquetas[i-1,j-1]);
					} catch (Exception) {}

					centroides.Rows.Add(new object[]{"C"+cont, datosEntrada[i,j], vecinos});
					centroidesTodos.Rows.Add(new object[]{"C"+cont, datosEntrada[i,j]});
					cont++;
				}
		}

		/// <summary>
		/// The key is (clusterA, clusterB). Each pair with j &gt; i where either row lists the other
		/// gets one row.
		/// </summary>
		protected override void InicializaDistancias()
		{
			DataColumn [] PrimaryKey = new DataColumn[2];

			distancias.Columns.Add(new DataColumn("clusterA", typeof(String)));
			PrimaryKey[0] = distancias.Columns[0];
			distancias.Columns.Add(new DataColumn("clusterB", typeof(String)));
			PrimaryKey[1] = distancias.Columns[1];
			distancias.Columns.Add(new DataColumn("distancia", typeof(double)));

			distancias.PrimaryKey=PrimaryKey;

			int filas = centroides.Rows.Count;
			
			DataRow nuevoRenglon;
			double valorDistancia;
			string clusterA, clusterB;
			double [] pesoA; 

			for (int i = 0; i < filas;i++)
			{
				clusterA = (string) centroides.Rows[i][0];
				pesoA = (double[])centroides.Rows[i][1];
				// The OR also adds pairs that only one side lists. In a 2x2 grid, C1–C4 enters
				// because C4 lists C1, which gives all six pairs.
				for (int j = i+1; j <K;j++) 
				{
					clusterB = (string) centroides.Rows[j][0];
					if(((ArrayList) centroides.Rows[i][2]).Contains(clusterB) || ((ArrayList) centroides.Rows[j][2]).Contains(clusterA))
					{
						nuevoRenglon = distancias.NewRow();
						nuevoRenglon[0] = clusterA;
						nuevoRenglon[1] = clusterB;
						valorDistancia = distanciaMD.Calcula(pesoA,  (double[])centroides.Rows[j][1]);
						
						nuevoRenglon[2] = valorDistancia;
						distancias.Rows.Add(nuevoRenglon);
					}
				}
			}
			distancias.DefaultView.Sort="distancia ASC";
		}

		/// <summary>
		/// Cells are labelled in row-major order, so in a 2x3 grid cell (1,0) is C4.
		/// </summary>
		private void InicializaEtiquetas()
		{
			int cont=1;
			for(int i=0; i<renglones; i++)
				for(int j=0; j<columnas; j++)
					etiquetas[i,j]="C"+cont++;
		}
	}
}
