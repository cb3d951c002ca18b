/*
 * Agglomerative clustering over a grid of vectors: each input cell starts as its own cluster, and
 * Calcula repeatedly merges the two clusters whose centroids are closest until one cluster
 * remains. Two DataTables hold the shared state. Centroides has one row per live cluster, keyed by
 * its name, and distancias holds the pairwise centroid distances, keyed by the pair and viewed in
 * ascending order. Each round runs ActualizaCentroides, then ActualizaClusterings, then
 * ActualizaDistancias, and the last step relies on the first having appended the merged row at the
 * end of centroides.
 */
using System.Collections;
using System.Data;
using MineriaDatos.Matrices;

namespace MineriaDatos.AlgoritmosClustering
{
	/// <summary>
	/// Descripción breve de WardClustering.
	/// </summary>
	public class WardClustering : Clustering
	{
		public		WardClustering( double[,][] _datosEntrada_ , int _metricaDistancia_ )
		{
			datosEntrada		= _datosEntrada_;
			columnas			= datosEntrada.GetLength( 1 );
			renglones			= datosEntrada.GetLength( 0 );
			// There is one initial cluster per grid cell, so a 2x3 grid gives 6.
			k					= renglones * columnas;

			centroides				= new DataTable( "CENTROIDES" );
			centroidesTodos			= new DataTable( "CENTROIDES (TODOS)" );
			distancias				= new DataTable( "DISTANCIAS" );
			clusterings				= new ArrayList();

			// This constructor passes no matrix and -1 as the option, while the overload below
			// forwards the values the caller supplies.
			InicializaMetricaDistancia( _metricaDistancia_ , null , -1 );
		}

		public		WardClustering( double[,][] _datosEntrada_ , int _metricaDistancia_ , Matriz _m_ , int _opcionMahalanobisIG_ )
		{
			datosEntrada		= _datosEntrada_;
			columnas			= datosEntrada.GetLength( 1 );
			renglones			= datosEntrada.GetLength( 0 );
			k					= renglones * columnas;

			centroides				= new DataTable( "CENTROIDES" );
			centroidesTodos			= new DataTable( "CENTROIDES (TODOS)" );
			distancias				= new DataTable( "DISTANCIAS" );
			clusterings				= new ArrayList();

			InicializaMetricaDistancia( _metricaDistancia_ , _m_ , _opcionMahalanobisIG_ );
		}

		override public void		Calcula()
		{
			iteracion = 0;

			InicializaCentroides();
			InicializaClusterings();
			InicializaDistancias();

			do
			{
				iteracion ++;
				// Listeners are notified before the merge, so they see the state left by the
				// previous round.
				OnChanged( System.EventArgs.Empty );

				//Seleccion del par de menor distancia.
				DataRow par = distancias.DefaultView[0].Row;

				ActualizaCentroides( (string)par[0] , (string)par[1] );
				ActualizaClusterings();
				ActualizaDistancias( (string)par[0] , (string)par[1] );
			}
			while( centroides.Rows.Count > 1 );
		}

		override protected void		ActualizaCentroides(string _cluster1_ , string _cluster2_)
		{
			DataRow		fila1	= centroides.Rows.Find( _cluster1_ );
			DataRow		fila2	= centroides.Rows.Find( _cluster2_ );
			DataRow		fila	= null;

			double[] centroide1 = (double[])fila1[1]; 
			double[] centroide2 = (double[])fila2[1];
			double[] centroide;
			int      renglones  = centroide1.Length;
			centroide           = new double[ renglones ];
			for(int i=0 ; i < renglones ; i++)
			{
				// This is an unweighted midpoint that ignores cluster sizes: [0,2] and [4,6] give
				// [2,4].
				centroide[i] = (centroide1[i] + centroide2[i])/2.00;
			}

			//Crea nueva fila.
			fila				= centroides.NewRow();
			// Names are joined with a comma, so merging C1 and C2 yields C1,C2, and
			// ActualizaDistancias rebuilds the same string to find this row.
			fila[0]				= (string)fila1[0] + "," + (string)fila2[0];
			fila[1]				= centroide;

			//Agrego la nueva fila a centroides.
			centroides.Rows.Add( fila );

			//Remueve las filas.
			centroides.Rows.Remove( fila1 );
			centroides.Rows.Remove( fila2 );

		}

		override protected void		ActualizaDistancias(string _clusterA_ , string _clusterB_)
		{
			DataRow		fila;
			DataRow[]	filas;

			double[]	mediasClusters;
			int			rows;
			string		clusters			= _clusterA_ + "," + _clusterB_;

			// Centroide del cluster creado (en formato de array).
			mediasClusters = (double[])centroides.Rows.Find( clusters )[1];

			// Elimina las distancias que se calcularon para cada uno de los clusters en la anterior iteracion.
			string query   = "clusterA = '" + _clusterA_ + "' OR clusterA = '" + _clusterB_ + "' ";
			query          += "OR clusterB = '" + _clusterA_ + "' OR clusterB = '" + _clusterB_ + "'";         
			// This count leaves out the last row, which is the merged cluster itself, so the
			// cluster is not paired with itself.
			rows           = centroides.Rows.Count-1;

			filas          = distancias.Select( query );
			foreach( DataRow _fila_ in filas )
			{
				distancias.Rows.Remove( _fila_ );
			}
			
			// Se calculan las distancias de cada cluster respecto al nuevo cluster.
			for(int i=0 ; i< rows ; i++)
			{
				fila				= distancias.NewRow();
				fila[0]				= clusters;
				fila[1]				= centroides.Rows[i][0];
				fila[2]				= distanciaMD.Calcula( mediasClusters , (double[])centroides.Rows[i][1] );
				distancias.Rows.Add( fila );
			}

			// Re-sorting keeps DefaultView[0] pointing at the closest pair for the next round.
			distancias.DefaultView.Sort = "distancia ASC";
		}


		override protected void InicializaCentroides()
		{
			//columns for the data table.
			DataColumn[] dcKeyCol = new DataColumn[1];
			int noCluster = 1;

			centroides.Columns.Add( new DataColumn( "cluster" , typeof( string ) ) );
			dcKeyCol[0] = centroides.Columns[0];

			centroides.Columns.Add( new DataColumn( "centroide" , typeof( double[] ) ) );
			centroides.PrimaryKey = dcKeyCol;              //centroides data table key.

			//the table is filled.
			for( int i=0 ; i < renglones ; i++ )
				for( int j=0 ; j < columnas ; j++ )
			{
				// Clusters are named in row-major order, so in a grid with 3 columns, cell [1,0]
				// becomes C4.
				centroides.Rows.Add ( new object[] {"C" + (noCluster++) , datosEntrada[i,j] } );
			}
		}

		override protected void		InicializaDistancias()
		{
			//columns for the distances data table.
			DataColumn[] dcKeyCol = new DataColumn[2];

			distancias.Columns.Add( new DataColumn( "clusterA" , typeof( string ) ) );
			dcKeyCol[0] = distancias.Columns[0];

			distancias.Columns.Add( new DataColumn( "clusterB" , typeof( string ) ) );
			dcKeyCol[1] = distancias.Columns[1];

			distancias.Columns.Add( new DataColumn( "distancia" , typeof( double ) ) );
 	
			// The key is the pair of names, and since j starts at i+1, each unordered pair is
			// stored once.
			distancias.PrimaryKey = dcKeyCol;     //primary key for the distances data table.

			//the table is filled.
			int rows = centroides.Rows.Count;				
			DataRow	fila;
			double	distancia;
			string	primerCluster;
			double[] unCentroide;

			for( int i = 0 ; i < rows ; i++ )
			{
				primerCluster = (string)centroides.Rows[i][0];
				unCentroide	  = (double[])centroides.Rows[i][1];

				for( int j = i + 1 ; j < K ; j++ )
				{
					fila				= distancias.NewRow();
					fila[0]				= primerCluster;
					fila[1]				= centroides.Rows[j][0];
					distancia			= distanciaMD.Calcula( unCentroide , (double[])centroides.Rows[j][1] );
					fila[2]				= distancia;
					distancias.Rows.Add( fila );
				}
			}
			distancias.DefaultView.Sort = "distancia ASC";
		}
	}
}
