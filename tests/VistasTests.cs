/*
 * UI tests for crtlSOMG hosted on the example form. Entrenada opens the form with its data and
 * trains a 5x5 batch net, then each test drives buttons, menus and combo boxes through the
 * Anfitrion helpers. File dialogs are answered by Responde with paths from Temporal, and SinWPF
 * lets through only the failure raised when a WPF map cannot be drawn. Views are checked by colour
 * count or by Diferentes between snapshots taken before and after a change. Static state touched
 * by a test, namely LInfinito's ArgDistT and GLUserControl.prof, is restored in finally blocks;
 * label sets added to MapedLabels.Instancia are not removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ComponentesGraficosWPF.Labels;
using Ejemplo;
using MineriaDatos.AlgoritmosClustering;
using MineriaDatos.DistanciaMultidimensional;
using MineriaDatos.Matrices;
using SOMComponets.Controls;
using SOMComponets.Forms;
using SOMComponets.garderel;
using SOMComponets.NET;
using SOMComponets.NET.VoronoiNet;
using SOMComponets.Templates;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Las vistas, archivos, etiquetas y agrupamientos de crtlSOMG sobre una red de 5x5 entrenada
	/// con los datos del ejemplo.
	/// </summary>
	public class VistasTests
	{
		[Fact]
		public void VoronoiIV_InduceLaRedYLaMuestraGuardaYAbre()
		{
			// The using block disposes the example form even when an assertion fails.
			using (FrmEjemplo f = Entrenada())
			{
				// toolStripButton3 first shows the parameter dialog, answered by the default
				// handler, and then the non-modal inducer form, which Abierta finds among the open
				// forms.
				List<Form> dialogos = Anfitrion.ConDialogos(() => Anfitrion.Pulsa(f.som, "toolStripButton3"));
				frmVoronoiNetInducer v = Abierta<frmVoronoiNetInducer>();
				try
				{
					Assert.IsType<frmVInducerParams>(Assert.Single(dialogos));
					Anfitrion.Pulsa(v, "btnShowData");
					// Both grids are expected to have 25 columns, one per neuron of the 5x5 net.
					Assert.Equal(25, Anfitrion.Campo<DataGridView>(v, "dataGridViewPowG").Columns.Count);
					Assert.Equal(25, Anfitrion.Campo<DataGridView>(v, "dataGridViewL").Columns.Count);

					string g = Temporal("G.txt");
					Anfitrion.ConDialogos(() => Anfitrion.Pulsa(v, "btnSaveG"), Responde(g));
					VoronoiNetInducer vi = Anfitrion.Campo<VoronoiNetInducer>(v, "vi");
					// The saved G file is read back and one cell is compared with the in-memory G.
					Assert.Equal(vi.G[24][3], new SOMComponets.Util.ReadSavePoints().readPoints(g)[24][3], 12);

					string l = Temporal("L.txt");
					// Writes 25 values i/100 on one line separated by semicolons, so the value at
					// index 24 is 0.24, checked below.
					File.WriteAllText(l, string.Join(";", Enumerable.Range(0, 25).Select(i => (i / 100.0).ToString())));
					// Opening L ends in a WPF redraw, so that failure is tolerated.
					SinWPF(() => Anfitrion.ConDialogos(() => Anfitrion.Pulsa(v, "btnOpenL"), Responde(l)));
					Assert.Equal(0.24, vi.L[24]);
				}
				finally
				{
					v.Close();
				}
			}
		}

		[Fact]
		public void VoronoiVi_AbreLaGElevadaDeUnArchivo()
		{
			using (FrmEjemplo f = Entrenada())
			{
				Anfitrion.ConDialogos(() => Anfitrion.Pulsa(f.som, "toolStripButtonVISIN"));
				frmVoronoiNetInducer v = Abierta<frmVoronoiNetInducer>();
				try
				{
					string g = Temporal("powG.txt");
					// Writes 25 rows, each starting with i/10 followed by 24 zero cells, so the
					// first column runs 0, 0.1, …, 2.4.
					File.WriteAllLines(g, Enumerable.Range(0, 25).Select(i => (i / 10.0) + string.Concat(Enumerable.Repeat(";0", 24))));
					SinWPF(() => Anfitrion.ConDialogos(() => Anfitrion.Pulsa(v, "btnOpenG"), Responde(g)));

					VoronoiNetInducer vi = Anfitrion.Campo<VoronoiNetInducer>(v, "vi");
					// L is expected to equal that first column.
					Assert.Equal(Enumerable.Range(0, 25).Select(i => i / 10.0), vi.L);
					Anfitrion.Campo<ComboBox>(v, "cbHigh").SelectedItem = highType.VORONOIINDUCEDNET;
					// More than one colour shows that the induced-height map actually drew
					// something.
					Assert.True(Anfitrion.Colores(Anfitrion.Campo<GARDERELUserControlMapa>(v, "garderelUserControlMapa1").getImage()) > 1);
				}
				finally
				{
					v.Close();
				}
			}
		}

		/// <summary>
		/// Each Voronoi view, chosen first on a new form, builds what it needs from L.
		/// </summary>
		[Fact]
		public void VoronoiIV_CadaVistaInducidaSeDibujaElegidaPrimero()
		{
			using (FrmEjemplo f = Entrenada())
			{
				object[] colores = { mapsType.VORONOIINDUCEDNET, mapsType.SMOOTHVORONOIINDUCEDNET, mapsType.WEIGHTEDUMATRIX };
				object[] alturas = { highType.VORONOIINDUCEDNET, highType.SMOOTHVORONOIINDUCEDNET, highType.WEIGHTEDUMATRIX };
				// Six selections, three colour views and three height views, each on a freshly
				// opened inducer form.
				foreach (object eleccion in colores.Concat(alturas))
				{
					Anfitrion.ConDialogos(() => Anfitrion.Pulsa(f.som, "toolStripButton3"));
					frmVoronoiNetInducer v = Abierta<frmVoronoiNetInducer>();
					try
					{
						List<Form> avisos = Anfitrion.ConDialogos(() =>
							Anfitrion.Campo<ComboBox>(v, eleccion is mapsType ? "cbColor" : "cbHigh").SelectedItem = eleccion);
						// No warning dialog may appear when a view builds its own data from L.
						Assert.Empty(avisos);
						Assert.True(Anfitrion.Colores(Anfitrion.Campo<GARDERELUserControlMapa>(v, "garderelUserControlMapa1").getImage()) > 1, eleccion.ToString());
					}
					finally
					{
						v.Close();
					}
				}
			}
		}

		[Fact]
		public void VoronoiIV_UnFactorQueNoEsNumeroSeAvisa()
		{
			using (FrmEjemplo f = Entrenada())
			{
				Anfitrion.ConDialogos(() => Anfitrion.Pulsa(f.som, "toolStripButton3"));
				frmVoronoiNetInducer v = Abierta<frmVoronoiNetInducer>();
				try
				{
					Anfitrion.Campo<TextBox>(v, "txtFactor").Text = "x";
					// With a non-numeric factor, each view that uses it is expected to raise
					// exactly one warning.
					Assert.Single(Anfitrion.ConDialogos(() => Anfitrion.Campo<ComboBox>(v, "cbColor").SelectedItem = mapsType.WEIGHTEDUMATRIX));
					Assert.Single(Anfitrion.ConDialogos(() => Anfitrion.Campo<ComboBox>(v, "cbHigh").SelectedItem = highType.SMOOTHVORONOIINDUCEDNET));
				}
				finally
				{
					v.Close();
				}
			}
		}

		[Fact]
		public void LoadLabels_MapeaElArchivoYPideLaFuente()
		{
			using (FrmEjemplo f = Entrenada())
			{
				string etiquetas = Temporal("etiquetas.txt");
				// A header row plus three labelled rows whose colours are close to pure red, green
				// and blue.
				File.WriteAllText(etiquetas, "nombre;R;G;B\nrojo;0.9;0.05;0.1\nverde;0.1;0.9;0.1\nazul;0.05;0.1;0.9");
				// Counts the shared label sets first, since earlier tests may already have added
				// some.
				int conjuntos = MapedLabels.Instancia.Count;

				List<Form> dialogos = Anfitrion.ConDialogos(() => Anfitrion.Pulsa(f.som, "s"), Responde(etiquetas));

				// The file dialog comes first, and the second dialog is the font selector.
				Assert.Equal(2, dialogos.Count);
				Assert.IsType<FrmFontSelection>(dialogos[1]);
				Net red = f.som.getNet();
				Assert.Equal(new[] { "azul", "rojo", "verde" }, red.neurons.SelectMany(r => r).SelectMany(n => n.mapedLabels.Cast<string>()).OrderBy(s => s));
				// The neuron that wins for red's vector must carry the "rojo" label.
				Assert.Equal("rojo", red.getWinner(new[] { 0.9, 0.05, 0.1 }, red.somParameters.distanciaMD).mapedLabels[0]);
				Assert.Equal(conjuntos + 1, MapedLabels.Instancia.Count);
			}
		}

		[Fact]
		public void MenuLabels_DibujaLasEtiquetasEnLaVista3D()
		{
			using (FrmEjemplo f = Entrenada())
			{
				GARDERELUserControl vista = Anfitrion.Campo<GARDERELUserControl>(f.som, "garderelUserControl");
				// Snapshot of the 3-D view before labels are turned on.
				Bitmap sin = vista.getImage();

				Anfitrion.Pulsa(f.som, "labelsToolStripMenuItem");
				vista.Refresh();

				// At least one sampled pixel must change once labels are drawn.
				Assert.True(Diferentes(sin, vista.getImage()) > 0);
			}
		}

		[Fact]
		public void LoadIndicators_MapeaCadaValorEnSuNeurona()
		{
			using (FrmEjemplo f = Entrenada())
			{
				// Like a data file, with the indicator as the last cell of each row.
				string indicadores = Temporal("indicadores.txt");
				File.WriteAllText(indicadores, "nombre;R;G;B;I\nrojo;0.9;0.05;0.1;1.5\nverde;0.1;0.9;0.1;2\nazul;0.05;0.1;0.9;4");

				// Only the file dialog is expected, with no font dialog as there is for labels.
				List<Form> dialogos = Anfitrion.ConDialogos(() => Menu(f, "Load indicators..."), Responde(indicadores));

				Assert.Single(dialogos);
				Net red = f.som.getNet();
				Assert.True(red.indicator);
				// Each indicator value sits on some neuron; the blue vector's winner carries 4.
				Assert.Equal(new[] { 1.5, 2, 4 }, red.neurons.SelectMany(r => r).SelectMany(n => n.mapedIndicator.Cast<double>()).OrderBy(x => x));
				Assert.Equal(4.0, red.getWinner(new[] { 0.05, 0.1, 0.9 }, red.somParameters.distanciaMD).mapedIndicator[0]);
			}
		}

		/// <summary>
		/// Under Mono the WPF panels' updateLabelProperties touch nothing of WPF until a WPF map
		/// was added to them.
		/// </summary>
		[Fact]
		public void EditLabelSettings_ListaLosConjuntosDeEtiquetas()
		{
			using (FrmEjemplo f = Entrenada())
			{
				// The set is added to the shared MapedLabels, where it stays after the test.
				MapedLabels.Instancia.Add(new LabelSet(new ArrayList[0][], "Conjunto de prueba"));
				List<Form> dialogos = Anfitrion.ConDialogos(() => Menu(f, "Label settings..."));

				FrmLabelSetPropertiesEdition edicion = Assert.IsType<FrmLabelSetPropertiesEdition>(Assert.Single(dialogos));
				ListBox lista = Anfitrion.Campo<ListBox>(edicion, "listBoxLabelSets");
				// The list shows every set, with the one just added last.
				Assert.Equal(MapedLabels.Instancia.Count, lista.Items.Count);
				Assert.Equal("Conjunto de prueba", lista.Items[lista.Items.Count - 1]);
			}
		}

		[Fact]
		public void NetData_SaveWsYSaveRsSeLeenDeVueltaConLoadTrainedVectors()
		{
			using (FrmEjemplo f = Entrenada())
			{
				crtlSOMG som = f.som;
				// Tab 6 draws a WPF map when selected.
				SinWPF(() => som.selectTab(6));
				string w = Temporal("W.txt"), r = Temporal("r.txt");
				Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som, "btnSaveW"), Responde(w));
				// button2 saves the neurons' graphical positions.
				Anfitrion.ConDialogos(() => Anfitrion.Pulsa(som, "button2"), Responde(r));
				// The weights are cloned before re-initialization so they can be compared after
				// reloading.
				double[][] pesos = som.getNet().neurons.SelectMany(n => n).Select(n => (double[])n.w.Clone()).ToArray();
				// Row 21 of the positions file is neuron [4][1] in row-major order: 4*5 + 1 = 21.
				double[] posicion = new SOMComponets.Util.ReadSavePoints().readPoints(r)[21];
				Assert.Equal(som.getNet().neurons[4][1].graphicalPos.x, posicion[0], 5);
				Assert.Equal(som.getNet().neurons[4][1].graphicalPos.y, posicion[1], 5);

				// Resets the net so the weights checked below come from the loaded file.
				Anfitrion.Pulsa(som, "toolStripButtonInit");
				List<Form> dialogos = Anfitrion.ConDialogos(() => Menu(f, "Load trained vectors..."), Responde(w));

				Assert.Single(dialogos);
				Neuron[] neuronas = som.getNet().neurons.SelectMany(n => n).ToArray();
				for (int i = 0; i < 25; i++)
					for (int c = 0; c < 3; c++)
						Assert.Equal(pesos[i][c], neuronas[i].w[c], 10);
				// After loading, all 40 data vectors are expected to be assigned to neurons again.
				Assert.Equal(40, neuronas.Sum(n => n.voronoiVectors.Count));
			}
		}

		[Fact]
		public void Errors_CurvaListaYSuperficieDelErrorDeCuantizacion()
		{
			using (FrmEjemplo f = Entrenada())
			{
				crtlSOMG som = f.som;
				som.selectTab(1);

				Assert.NotEmpty(som.getVQE());
				Assert.Equal(som.getVQE().Cast<object>(), Anfitrion.Campo<ListBox>(som, "listBoxVQ").Items.Cast<object>());
				GARDERELUserControlGraph curva = Anfitrion.Campo<GARDERELUserControlGraph>(som, "garderelUserControlGraphVC");
				// The curve draws the very list that getVQE returns, not a copy.
				Assert.Same(som.getVQE(), curva.PointsToDraw);
				// A point given to addPoint is drawn with the others, its y as the height.
				curva.addPoint(new SOMComponets.Util.CVector(0f, 25f));
				curva.glDraw();
				// Because that list is shared, the added point's height ends up in getVQE as well.
				Assert.Equal(25.0, curva.PointsToDraw.Cast<double>().Last());
				GARDERELUserControlUM superficie = Anfitrion.Campo<GARDERELUserControlUM>(som, "garderelUserControlVEQ");
				// The error surface draws the same net object held by the control.
				Assert.Same(som.getNet(), superficie.net);
				Assert.True(Anfitrion.Colores(superficie.getImage()) > 1);
			}
		}

		[Fact]
		public void Components_UnMapaPorComponente()
		{
			using (FrmEjemplo f = Entrenada())
			{
				f.som.selectTab(2);

				usrCtrlComponent[] mapas = Componentes(f.som);
				// One map per component, in column order R, G, B.
				Assert.Equal(new[] { "R", "G", "B" }, mapas.Select(m => m.ComponentName));
				Assert.Equal(new[] { 0, 1, 2 }, mapas.Select(m => m.garderelUserControlMapa.NoComponent));
				Assert.All(mapas, m => Assert.True(Anfitrion.Colores(m.garderelUserControlMapa.getImage()) > 1));
			}
		}

		[Fact]
		public void FrmMap_DobleClicAbreElComponenteConGuardarProfundidadYBlanco()
		{
			using (FrmEjemplo f = Entrenada())
			{
				f.som.selectTab(2);
				GARDERELUserControlMapa g = Componentes(f.som)[1].garderelUserControlMapa;
				// OnDoubleClick is protected, so it is raised by reflection; DoEvents then lets
				// the map form open.
				typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(g, new object[] { EventArgs.Empty });
				Application.DoEvents();
				frmMap mapa = Abierta<frmMap>();
				try
				{
					GARDERELUserControlMapa vista = Anfitrion.Campo<GARDERELUserControlMapa>(mapa, "garderelUserControl1");
					Assert.Equal(1, vista.NoComponent);
					// Depth and White are reached through the map's context menu.
					Assert.Same(Anfitrion.Campo<ContextMenuStrip>(mapa, "contextMenuStripDepth"), vista.ContextMenuStrip);

					Anfitrion.Pulsa(mapa, "whiteBackGroundToolStripMenuItem");
					vista.Refresh();
					// Pixel (1,1) shows the background once white is chosen.
					Assert.Equal(Color.White.ToArgb(), vista.getImage().GetPixel(1, 1).ToArgb());

					Bitmap plano = vista.getImage();
					Anfitrion.Pulsa(mapa, "depthToolStripMenuItem");
					vista.Refresh();
					Assert.True(Diferentes(plano, vista.getImage()) > 0);

					string imagen = Temporal("mapa.bmp");
					Anfitrion.ConDialogos(() => Anfitrion.Pulsa(mapa, "toolStripButtonSavaImage"), Responde(imagen));
					using (Bitmap guardada = new Bitmap(imagen))
						Assert.Equal(vista.ClientSize, guardada.Size);
				}
				finally
				{
					// GLUserControl.prof is static, so it is cleared here whatever the test left
					// it at, to keep the setting from reaching later tests.
					GLUserControl.prof = false;
					mapa.Close();
				}
			}
		}

		[Fact]
		public void Maps_ElMapaConSuColorYSuAltura()
		{
			using (FrmEjemplo f = Entrenada())
			{
				f.som.selectTab(3);
				usrCtrlMapWithSelectionOption mapas = Anfitrion.Campo<usrCtrlMapWithSelectionOption>(f.som, "usrCtrlMapWithSelectionOption1");
				Bitmap umatriz = mapas.getMapImage();
				Assert.True(Anfitrion.Colores(umatriz) > 1);

				// The QE colouring must differ from the default U-matrix image.
				Anfitrion.Campo<ComboBox>(mapas, "cbColor").SelectedItem = mapsType.QE;
				Bitmap qe = mapas.getMapImage();
				Assert.True(Diferentes(umatriz, qe) > 0);

				try
				{
					// Heights show once High is checked in the map's context menu.
					Anfitrion.Pulsa(mapas, "highToolStripMenuItem");
					Anfitrion.Campo<GARDERELUserControlMapa>(mapas, "garderelUserControlMapa1").Refresh();
					Bitmap alto = mapas.getMapImage();
					// Changing the height source to frequency must change the raised map.
					Anfitrion.Campo<ComboBox>(mapas, "cbHigh").SelectedItem = highType.FRECUENCIA;
					Assert.True(Diferentes(alto, mapas.getMapImage()) > 0);
				}
				finally
				{
					GLUserControl.prof = false;
				}
			}
		}

		[Theory]
		[InlineData("Clustering SOM-Ward")]
		[InlineData("Clustering Ward")]
		public void Clustering_CrearMapaConCadaDistancia(string algoritmo)
		{
			using (FrmEjemplo f = Entrenada())
			{
				UCtrlClustering agrupa = Agrupamiento(f.som);
				Anfitrion.Campo<ComboBox>(agrupa, "ComboBoxTipoClustering").SelectedItem = algoritmo;
				ComboBox distancias = Anfitrion.Campo<ComboBox>(agrupa, "comboBoxDistancia");
				try
				{
					// Mahalanobis has its own test; the items are copied with ToList before
					// selections are made.
					foreach (string distancia in distancias.Items.Cast<string>().Where(d => d != "Mahalanobis").ToList())
					{
						// LInfinito's dialog gets COMPLETE, and its OK is posted with BeginInvoke
						// so the click runs inside the dialog's own loop; every other dialog is
						// answered OK.
						List<Form> dialogos = Anfitrion.ConDialogos(() => distancias.SelectedItem = distancia, d =>
						{
							if (d is frmDistanceArgsLInfinito)
							{
								((ComboBox)d.Controls.Find("comboBox1", true)[0]).SelectedItem = "COMPLETE";
								Button ok = (Button)d.Controls.Find("BtnAccept", true)[0];
								d.BeginInvoke((Action)ok.PerformClick);
							}
							else
								d.DialogResult = DialogResult.OK;
						});
						// Choosing "Combinar" is expected to leave Euclidiana selected, so no
						// dialog count is checked for it.
						if (distancia == "Combinar")
							Assert.Equal("Euclidiana", distancias.SelectedItem);
						else
							Assert.Equal(distancia == "LInfinito" ? 1 : 0, dialogos.Count);

						// The previous clustering is replaced when the warning is answered OK.
						SinWPF(() => Anfitrion.ConDialogos(() => Anfitrion.Pulsa(agrupa, "btnCrearMapa")));

						// Each distance must produce 25 labels, one per neuron, in 4 clusters.
						int[] clusters = agrupa.ClusteringA();
						Assert.Equal(25, clusters.Length);
						Assert.Equal(4, clusters.Distinct().Count());
					}
					// The COMPLETE choice made in the dialog persists on the singleton.
					Assert.Equal(ArgsDistType.COMPLETE, LInfinito.Instancia.ArgDistT);
				}
				finally
				{
					// Restores MEAN so later tests see the same LInfinito setting.
					LInfinito.Instancia.ArgDistT = ArgsDistType.MEAN;
				}
			}
		}

		/// <summary>
		/// The support matrix of Mahalanobis is n×n over the components, whichever way it is given.
		/// </summary>
		[Theory]
		[InlineData("Covarianza")]
		[InlineData("Editar")]
		[InlineData("Desde archivo")]
		public void Clustering_MahalanobisConSuMatrizDeApoyo(string matriz)
		{
			using (FrmEjemplo f = Entrenada())
			{
				UCtrlClustering agrupa = Agrupamiento(f.som);
				Anfitrion.Campo<ComboBox>(agrupa, "comboBoxDistancia").SelectedItem = "Mahalanobis";
				string archivo = Temporal("identidad.txt");
				// A 3x3 identity matrix, matching the three components.
				File.WriteAllText(archivo, "1,0,0\n0,1,0\n0,0,1");
				MatrizIG editor = null;
				// A failure inside the dialogs is kept and they are hidden, which ends their loops;
				// WinForms hands what fails while a dialog closes to ThreadException.
				Exception fallo = null;
				Action<Exception> falla = e =>
				{
					// Only the first failure is kept; hiding the modal forms ends their loops so
					// the test can go on.
					fallo = fallo ?? e;
					foreach (Form d in Application.OpenForms.Cast<Form>().Where(d => d.Modal).ToList())
						d.Hide();
				};
				// The click is posted so it runs once the dialog's loop is running, and any
				// exception is routed to falla.
				Action<Form> acepta = d => d.BeginInvoke((Action)(() =>
				{
					try { ((Button)d.Controls.Find("btnAceptar", true)[0]).PerformClick(); }
					catch (Exception e) { falla(e); }
				}));
				ThreadExceptionEventHandler atrapa = (s, e) => falla(e.Exception);
				Application.ThreadException += atrapa;

				try
				{
					SinWPF(() => Anfitrion.ConDialogos(() => Anfitrion.Pulsa(agrupa, "btnCrearMapa"), d =>
					{
						if (d is MahalanobisIG)
						{
							((MahalanobisIG)d).cbxTipoMatriz.SelectedItem = matriz;
							acepta(d);
						}
						else if (d is MatrizIG)
						{
							// The matrix editor is kept so its row count can be checked after
							// Covarianza.
							editor = (MatrizIG)d;
							if (matriz == "Editar")
								for (int i = 0; i < 3; i++)
									editor.Tabla.Rows[i][i] = 1.0;
							acepta(d);
						}
						else
							Responde(archivo)(d);
					}));
				}
				finally
				{
					Application.ThreadException -= atrapa;
				}

				Assert.Null(fallo);
				// Whichever source is chosen, the support matrix must be 3x3.
				Assert.Equal(new[] { 3, 3 }, new[] { agrupa.M.Renglones, agrupa.M.Columnas });
				if (matriz == "Covarianza")
					Assert.Equal(3, editor.Tabla.Rows.Count);
				else
					Assert.Equal(1.0, agrupa.M[2, 2]);
				Assert.Equal(25, agrupa.ClusteringA().Length);
			}
		}

		[Fact]
		public void LearnedClustering_TomaElAgrupamientoDelLlamador()
		{
			using (FrmEjemplo f = Entrenada())
			{
				UCtrlClustering agrupa = Agrupamiento(f.som);
				Net red = f.som.getNet();
				double[,][] pesos = new double[5, 5][];
				for (int i = 0; i < 5; i++)
					for (int j = 0; j < 5; j++)
						pesos[i, j] = red.neurons[i][j].w;
				// Clusters the trained net's weight vectors directly, outside the control.
				ClusteringAUX aprendido = new ClusteringAUX(2, pesos, 2);
				aprendido.Calcula();

				// Assigning the clustering redraws a WPF map.
				SinWPF(() => f.som.LearnedClustering = aprendido);

				Assert.Same(aprendido, f.som.LearnedClustering);
				// The control is expected to show the given clustering cut at four clusters.
				Assert.Equal(aprendido.ClusteringA(4), agrupa.ClusteringA());
			}
		}

		/// <summary>The example with its data, and a 5×5 net trained 5 batch iterations.</summary>
		private static FrmEjemplo Entrenada()
		{
			// Opens the example through its batch-SOM menu item with 5 rows and 5 columns.
			FrmEjemplo f = Anfitrion.AbreEInicia("batchSOMToolStripMenuItem", "5", "5");
			Anfitrion.Pulsa(f.som, "toolStripButtonTrain");
			return f;
		}

		private static UCtrlClustering Agrupamiento(crtlSOMG som)
		{
			// Tab 7 holds the clustering control.
			som.selectTab(7);
			return Anfitrion.Campo<UCtrlClustering>(som, "uCtrlClustering1");
		}

		private static usrCtrlComponent[] Componentes(crtlSOMG som)
		{
			// The per-component maps are the children of the maps control's flow panel.
			return Anfitrion.Campo<FlowLayoutPanel>(Anfitrion.Campo<usrCtrlMaps>(som, "usrCtrlMaps"), "flowLayoutPanel").Controls.Cast<usrCtrlComponent>().ToArray();
		}

		private static void Menu(FrmEjemplo f, string elemento)
		{
			((ToolStripMenuItem)f.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().First(i => i.Text == elemento).PerformClick();
			// Lets the form or dialog opened by the menu item come up before returning.
			Application.DoEvents();
		}

		private static T Abierta<T>() where T : Form
		{
			// Fails unless exactly one form of that type is open.
			return Assert.Single(Application.OpenForms.OfType<T>());
		}

		private static string Temporal(string nombre)
		{
			// Uses a fixed folder under the temp path and deletes any earlier file, so a test
			// never reads what a previous run left there.
			string carpeta = Path.Combine(Path.GetTempPath(), "VistasTests");
			Directory.CreateDirectory(carpeta);
			string ruta = Path.Combine(carpeta, nombre);
			File.Delete(ruta);
			return ruta;
		}

		/// <summary>
		/// Answers Mono's file dialog with the given path and any other dialog with OK. The file
		/// dialog is given a moment first: it lists the folder in the background, and pressing its
		/// button before that ends can hang it.
		/// </summary>
		private static Action<Form> Responde(string ruta)
		{
			return d =>
			{
				// Mono's file dialog is recognized by its "File name:" label; any other dialog is
				// simply closed with OK.
				Label nombre = d.Controls.OfType<Label>().FirstOrDefault(c => c.Text == "File name:");
				if (nombre == null)
				{
					d.DialogResult = DialogResult.OK;
					return;
				}
				// Ten waits of 50 ms each, about half a second, while events keep being pumped.
				for (int i = 0; i < 10; i++)
				{
					Thread.Sleep(50);
					Application.DoEvents();
				}
				// The name box is the plain ComboBox on the label's row, and the button on that
				// row confirms the path.
				d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Top == nombre.Top).Text = ruta;
				d.Controls.OfType<Button>().First(c => c.Top == nombre.Top).PerformClick();
			};
		}

		/// <summary>
		/// Runs an action whose last step draws a WPF map: under Mono that step fails for want of
		/// WPF, and only that failure is let through.
		/// </summary>
		private static void SinWPF(Action accion)
		{
			try
			{
				// Any other exception propagates and fails the test.
				accion();
			}
			catch (Exception e) when ((e is FileNotFoundException && e.Message.Contains("PresentationCore")) || e is TypeLoadException)
			{
			}
		}

		/// <summary>
		/// Samples every second pixel in both directions, e.g. a 100x50 image gives 50*25 = 1250
		/// checks; b must be at least as large as a, or GetPixel throws.
		/// </summary>
		private static int Diferentes(Bitmap a, Bitmap b)
		{
			int n = 0;
			for (int x = 0; x < a.Width; x += 2)
				for (int y = 0; y < a.Height; y += 2)
					if (a.GetPixel(x, y) != b.GetPixel(x, y))
						n++;
			return n;
		}
	}
}
