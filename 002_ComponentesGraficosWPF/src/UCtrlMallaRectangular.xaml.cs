/*
 * Draws a grid of coloured squares as WPF polygons in areaDibujoCuadrado and lets the user select
 * squares by clicking them. dibujaMalla with counts and colours lays out the squares column by
 * column. Each polygon carries its column and row in Tag, and both the colour lookup and the
 * selection rely on it. A click goes through agregaCuadradoASeleccion, which restores the plain
 * fill of squares leaving the selection, and then every selected square is repainted with a
 * yellow-centred gradient. On a resize the whole grid is rebuilt at the new size and the selection
 * is moved to the new polygons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections;

namespace ComponentesGraficosWPF
{
	/// <summary>
	/// Interaction logic for UCtrlMallaRectangular.xaml
	/// </summary>
	public partial class UCtrlMallaRectangular : UserControl
	{
        /// <summary>
        /// Top-left corner of each square, indexed [column][row]. It stays null until the first
        /// dibujaMalla call, which is how the resize handler tells whether a grid exists, and its
        /// two lengths are the counts reused for a redraw.
        /// </summary>
        private Point[][] verticesSupIzqCuadrados;
        /// <summary>
        /// Fill colour of each square, indexed [column][row] like the corners, so it must be at
        /// least as large as the grid counts.
        /// </summary>
        private Color[][] coloresCuadrados;
        private bool seleccionMultiple = true;
        /// <summary>
        /// Holds the selected Polygon objects themselves, not their positions, so after a rebuild
        /// it has to be refilled with the new polygons.
        /// </summary>
        private ArrayList cuadradosSeleccionados;


		/// <summary>
		/// Draws with whatever ActualWidth and ActualHeight the control has at this moment; the
		/// grid is laid out again when UserControl_SizeChanged runs.
		/// </summary>
		public UCtrlMallaRectangular(int numeroDeCuadradosH, int numeroDeCuadradosV, Color[][] colores)
		{
			this.InitializeComponent();
            cuadradosSeleccionados = new ArrayList();
            this.coloresCuadrados = colores;
            dibujaMalla(numeroDeCuadradosH, numeroDeCuadradosV, coloresCuadrados);
		}

        /// <summary>
        /// Leaves the colours null, so dibujaMalla with counts and colours must be called before
        /// any square can be drawn.
        /// </summary>
        public UCtrlMallaRectangular()
        {
            this.InitializeComponent();
            cuadradosSeleccionados = new ArrayList();
        }

        /// <summary>
        /// The live selection list: changes made through it only show at the next click or resize,
        /// when the selected squares are repainted.
        /// </summary>
        public ArrayList CuadradosSeleccionados
        {
            get { return cuadradosSeleccionados; }
            set { cuadradosSeleccionados = value; }
        }

        /// <summary>
        /// A new matrix is taken when no colours exist yet, or when its row count and first-row
        /// length match the current one; otherwise it is rejected with a message box.
        /// </summary>
        public Color[][] ColoresCuadrados
        {
            get { return coloresCuadrados; }
            set
            {
                Color[][] nuCol = value;
                if (coloresCuadrados == null || (coloresCuadrados.Length == nuCol.Length && coloresCuadrados[0].Length == nuCol[0].Length))
                {
                    this.coloresCuadrados = value;
                }
                else
                {
                    MessageBox.Show("La matriz de colores que intenta establecer no tiene las mismas dimensiones que la actual", "Dimensiones diferentes", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        public bool SeleccionMultiple
        {
            get { return seleccionMultiple; }
            set { seleccionMultiple = value; }
        }

        /// <summary>
        /// Attached to every square by dibujaCuadrado, so sender is the clicked polygon. The
        /// selection is updated first, so the repaint covers the new set and squares that left it
        /// already have their plain fill back.
        /// </summary>
        void ellipse1_MouseUp(object sender, MouseButtonEventArgs e)
        {
            agregaCuadradoASeleccion(sender as Polygon);
            dibujaCuadradosSeleccionados();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            dibujaMalla();
        }

        private void dibujaMalla()
        {
            // Before the first grid is drawn there is nothing to rebuild.
            if (verticesSupIzqCuadrados != null)
            {
                // A copy is needed because the list is cleared next and the old polygons leave the
                // panel.
                ArrayList anteriores = new ArrayList(cuadradosSeleccionados);
                cuadradosSeleccionados.Clear();
                areaDibujoCuadrado.Children.Clear();
                // The counts come from the previous layout: Length is the column count and
                // [0].Length the row count.
                dibujaMalla(verticesSupIzqCuadrados.Length, verticesSupIzqCuadrados[0].Length, coloresCuadrados);
                // The selection is carried over to the new polygons at the same column and row.
                foreach (Polygon anterior in anteriores)
                {
                    foreach (UIElement hijo in areaDibujoCuadrado.Children)
                    {
                        Polygon nuevo = hijo as Polygon;
                        // Tag holds a boxed Point, so Equals compares the column and row values,
                        // not the objects.
                        if (nuevo != null && nuevo.Tag.Equals(anterior.Tag))
                        {
                            cuadradosSeleccionados.Add(nuevo);
                        }
                    }
                }
                dibujaCuadradosSeleccionados();
            }
        }

		public void dibujaMalla(int numeroDeCuadradosH, int numeroDeCuadradosV, Color[][] colores)
		{
			// Children are not cleared here; the parameterless overload clears them before
			// calling, so a direct call adds a second set of polygons.
			verticesSupIzqCuadrados = new Point[numeroDeCuadradosH][];
			// Once a matrix is held, the argument is ignored; a new matrix has to come through
			// ColoresCuadrados.
			if(coloresCuadrados == null)
			{
				coloresCuadrados = colores;
			}
            
            // The side is the smaller of height per row and width per column, so the grid fits
            // inside the control.
            double lado = Math.Min(ActualHeight / numeroDeCuadradosV, ActualWidth / numeroDeCuadradosH);
            double INICIO_HORIZONTAL = 0; 
            double INICIO_VERTICAL = 0;
            

			// For a 300 by 200 control with 10 columns and 5 rows, the side is min(200/5, 300/10)
			// = 30, so the squares cover 300 by 150 and column i starts at x = 30 i.
			for (int i = 0; i < numeroDeCuadradosH; i++)
			{
				verticesSupIzqCuadrados[i] = new Point[numeroDeCuadradosV];
				for (int j = 0; j < numeroDeCuadradosV; j++)
				{
					double valX = INICIO_HORIZONTAL + i * lado;
					double valY = INICIO_VERTICAL + j * lado;
					verticesSupIzqCuadrados[i][j] = new Point(valX, valY);

					dibujaCuadrado(verticesSupIzqCuadrados[i][j], lado, i, j);
				}
			}
		}

        /// <summary>
        /// The point is used as the top-left corner: the square runs lado to the right and down
        /// from it.
        /// </summary>
        public void dibujaCuadrado(Point centro, double lado, int i, int j)
        {
            Point p1 = new Point(centro.X, centro.Y), p2 = new Point(centro.X + lado, centro.Y);
            Point p3 = new Point(centro.X + lado, centro.Y + lado), p4 = new Point(centro.X, centro.Y + lado);
            Polygon poligono = new Polygon();
            poligono.Points.Add(p1);
            poligono.Points.Add(p2);
            poligono.Points.Add(p3);
            poligono.Points.Add((p4));
            poligono.Points.Add((p1));
            // This column and row are what the colour restore and the selected fill use to find
            // the square's colour, and what a rebuild uses to match the selection.
            poligono.Tag = new Point(i, j);
            poligono.Name = "Nombre_" + i + "_" + j;
            poligono.MouseUp += new MouseButtonEventHandler(ellipse1_MouseUp);
            SolidColorBrush brush = new SolidColorBrush();
            brush.Color = coloresCuadrados[i][j];
            poligono.Fill = brush;
            SolidColorBrush borderBrush = new SolidColorBrush();
            borderBrush.Color = Color.FromRgb(255, 255, 255);
            poligono.Stroke = borderBrush;
            poligono.StrokeThickness = 0.5;
            areaDibujoCuadrado.Children.Add(poligono);
        }

        /// <summary>
        /// In both modes, a click on a selected square removes it and restores its colour. With
        /// multiple selection, a click on another square just adds it; with single selection, every
        /// selected square is first restored and dropped, so the clicked one becomes the only
        /// selected square.
        /// </summary>
        private void agregaCuadradoASeleccion(Polygon cuadrado)
        {
            if (seleccionMultiple)
            {
                if (cuadradosSeleccionados.Contains(cuadrado))
                {
                    regresaColorCuadrado(cuadrado);
                    cuadradosSeleccionados.Remove(cuadrado);
                }
                else
                {
                    cuadradosSeleccionados.Add(cuadrado);
                }
            }
            else
            {
                if (cuadradosSeleccionados.Contains(cuadrado))
                {
                    regresaColorCuadrado(cuadrado);
                    cuadradosSeleccionados.Remove(cuadrado);
              }
                else
                {
                    regresaColorCuadradosSeleccionados();
                    cuadradosSeleccionados.Clear();
                    cuadradosSeleccionados.Add(cuadrado);
                }
            }
        }

        private void regresaColorCuadradosSeleccionados()
        {
            for (int r = 0; r < cuadradosSeleccionados.Count; r++)
            {
                Polygon poligonoTemp = (Polygon)cuadradosSeleccionados[r];
                regresaColorCuadrado(poligonoTemp);
            }
        }

        /// <summary>
        /// The plain fill is read from coloresCuadrados at the Tag's column and row, so it follows
        /// whatever matrix is held now.
        /// </summary>
        private void regresaColorCuadrado(Polygon poligonoTemp)
        {
            Point nuevoCoor = (Point)poligonoTemp.Tag;
            SolidColorBrush brush = new SolidColorBrush();
            brush.Color = coloresCuadrados[(int)nuevoCoor.X][(int)nuevoCoor.Y];
            poligonoTemp.Fill = brush;
        }
        private void dibujaCuadradosSeleccionados()
        {
            for (int r = 0; r < cuadradosSeleccionados.Count; r++)
            {
                dibujaCuadradoSeleccionado((Polygon)cuadradosSeleccionados[r]);
            }
        }

        /// <summary>
        /// Yellow at the centre fades to the square's own colour at the edge.
        /// </summary>
        private void dibujaCuadradoSeleccionado(Polygon poligonoTemp)
        {
            RadialGradientBrush brush = new RadialGradientBrush();
            Point nuevoCoor = (Point)poligonoTemp.Tag;
            brush.GradientOrigin = new Point(0.5, 0.5);
            brush.GradientStops.Add(new GradientStop(Colors.Yellow, 0));
            brush.GradientStops.Add(new GradientStop(coloresCuadrados[(int)nuevoCoor.X][(int)nuevoCoor.Y], 1.0));
            poligonoTemp.Fill = brush;
        }
    }
}
