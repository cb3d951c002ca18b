/*
 * Draws a grid of hexagons into areaDibujo, one per column i and row j, each filled from a colour
 * matrix, and lets the user select cells, read per-cell label lists in tooltips and drag text
 * labels between cells. dibujaMalla(h, v, colours) sizes the hexagons from the drawing area,
 * builds every Polygon through dibujaHexagono and then adds the label Glyphs on top. The
 * parameterless dibujaMalla rebuilds at the same dimensions on resize or when labels change, and
 * carries the selection over. Each Polygon carries its cell both as a Point Tag and as the name
 * Nombre_i_j, which the click handler, colour restore and selection painting read back. A
 * mouse-down on a label starts a drag that the next mouse-up on a hexagon completes by moving the
 * first list entry to that cell.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms.Integration;
using Microsoft.Win32;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;
using System.Windows.Documents;

namespace ComponentesGraficosWPF
{
    /// <summary>
    /// Interaction logic for UCtrlMallaHexagonal.xaml
    /// </summary>
    public partial class UCtrlMallaHexagonal : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Signature for selectedNeuronEvent, which is raised with the clicked cell's column and
        /// row parsed from the polygon name.
        /// </summary>
        public delegate void SelectedNeuronEventHandler(object sender, SelectedNeuronEventArgs e);

        /// <summary>
        /// Centre of each hexagon, indexed [column][row]; stays null until a grid is first drawn,
        /// and while it is null the parameterless dibujaMalla does nothing.
        /// </summary>
        Point[][] centrosHexagonos = null;
        /// <summary>
        /// These four flags are static, so a value set through any instance's property applies to
        /// every instance of the control.
        /// </summary>
        static bool seleccionMultiple = false;
        static bool seleccionNeuronas = true;
        static bool drawLabels = false;
        static bool drawYearsLabels = false;

        private System.Windows.Media.Color[][] coloresHexagonos = null;
        /// <summary>
        /// Per-cell lists of label strings, indexed [column][row]; only the first entry is drawn on
        /// the hexagon, and up to fifteen appear in its tooltip.
        /// </summary>
        System.Collections.ArrayList[][] etiquetas = null;
        /// <summary>
        /// Per-cell lists of year labels, laid out like etiquetas; a cell may be null, which the
        /// year-label code checks for.
        /// </summary>
        System.Collections.ArrayList[][] etiquetasAños = null;
        /// <summary>
        /// Currently selected hexagons, held as the Polygon objects themselves, so a rebuild must
        /// map them onto the new polygons.
        /// </summary>
        System.Collections.ArrayList hexagonosSeleccionados = null;

        /// <summary>
        /// Applied as simulated styles when label glyphs are built; changing them does not redraw,
        /// so they take effect at the next rebuild.
        /// </summary>
        bool bold = false;
        bool italic = false;
        /// <summary>
        /// Label Glyphs built during one dibujaMalla pass, added to the drawing area only after
        /// every hexagon.
        /// </summary>
        ArrayList objetosEtiquetas = null;
        ArrayList objetosEtiquetasAños = null;

        public bool Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        public event SelectedNeuronEventHandler selectedNeuronEvent;

        DrawingGroup dra = new DrawingGroup();

        System.Windows.Media.Color fontColor = System.Windows.Media.Colors.Blue;

        /// <summary>
        /// Setting this only runs a layout pass; each existing label glyph holds its own brush made
        /// from the old colour, so the new colour shows once the labels are rebuilt.
        /// </summary>
        public System.Windows.Media.Color FontColor
        {
            get { return fontColor; }
            set 
            {
                fontColor = value;
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// Exposes the live selection list; redraw and painting cast each element to Polygon and
        /// read its Point Tag, so any list set here must hold hexagons of this grid.
        /// </summary>
        public ArrayList HexagonosSeleccionados
        {
            get { return hexagonosSeleccionados; }
            set { hexagonosSeleccionados = value; }
        }

        public System.Windows.Media.Color[][] ColoresHexagonos
        {
            get
            {
                return coloresHexagonos;
            }
            set
            {
                // While no matrix is held any matrix is accepted; otherwise the new matrix is
                // accepted only when both its outer length and the length of its first row match
                // the current matrix; it is not redrawn here, and the new colours
                // appear at the next redraw or fill reset.
                if (coloresHexagonos == null || (coloresHexagonos.Length == value.Length && coloresHexagonos[0].Length == value[0].Length))
                    coloresHexagonos = value;
                else
                    System.Windows.MessageBox.Show("La matriz de colores que intenta establecer no tiene las mismas dimensiones que la actual", "Dimensiones diferentes", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        public bool SeleccionMultiple
        {
            get
            {
                return seleccionMultiple;
            }
            set
            {
                seleccionMultiple = value;
            }
        }

        public bool SeleccionDeNeuronas
        {
            get { return seleccionNeuronas; }
            set { seleccionNeuronas = value; }
        }

        /// <summary>
        /// The first matrix, null included, is taken as is; after that a matrix is taken only if it
        /// is non-null and matches the current outer length and first-row length. Each accepted
        /// value triggers a rebuild, which does nothing until a grid exists.
        /// </summary>
        public ArrayList[][] Etiquetas
        {
            get { return etiquetas; }
            set
            {
                if (etiquetas == null)
                {
                    etiquetas = value;
                    dibujaMalla();
                }
                else if (value != null && value.Length == etiquetas.Length && value[0].Length == etiquetas[0].Length)
                {
                    etiquetas = value;
                    dibujaMalla();
                }
                else
                    System.Windows.MessageBox.Show("La matriz de etiquetas que intenta establecer no tiene las mismas dimensiones que la actual", "Dimensiones diferentes", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same acceptance rule and rebuild as Etiquetas, applied to the year-label matrix.
        /// </summary>
        public ArrayList[][] EtiquetasAños
        {
            get { return etiquetasAños; }
            set
            {
                if (etiquetasAños == null)
                {
                    etiquetasAños = value;
                    dibujaMalla();
                }
                else if (value != null && value.Length == etiquetasAños.Length && value[0].Length == etiquetasAños[0].Length)
                {
                    etiquetasAños = value;
                    dibujaMalla();
                }
                else
                    System.Windows.MessageBox.Show("La matriz de etiquetas que intenta establecer no tiene las mismas dimensiones que la actual", "Dimensiones diferentes", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Sets the shared static flag and rebuilds, so label glyphs appear or disappear at once.
        /// </summary>
        public bool DrawLabels
        {
            get { return drawLabels; }
            set
            {
                drawLabels = value;
                dibujaMalla();
            }
        }

        public bool DrawYearsLabels
        {
            get { return drawYearsLabels; }
            set
            {
                drawYearsLabels = value;
                dibujaMalla();
            }
        }
        /// <summary>
        /// Drag state: set when a label glyph receives a left mouse-down, then consumed and cleared
        /// by the next left mouse-up on any hexagon.
        /// </summary>
        Glyphs etiquetaGlyphsDragging;
        bool draggingLabel = false;

        /// <summary>
        /// Draws a grid of numeroDeHexagonosH columns by numeroDeHexagonosV rows at once; colores
        /// must have at least that many entries in each dimension, since every cell's fill is read
        /// from it. The hexagon size follows the drawing area's actual size, and the SizeChanged
        /// handler redraws the grid at the new size.
        /// </summary>
        public UCtrlMallaHexagonal(int numeroDeHexagonosH, int numeroDeHexagonosV, System.Windows.Media.Color[][] colores)
        {
            InitializeComponent();
            hexagonosSeleccionados = new System.Collections.ArrayList();
            coloresHexagonos = colores;
            this.dibujaMalla(numeroDeHexagonosH, numeroDeHexagonosV, this.coloresHexagonos);
        }

        /// <summary>
        /// Starts with no grid; nothing is drawn until dibujaMalla is called with dimensions and
        /// colours.
        /// </summary>
        public UCtrlMallaHexagonal()
        {
            InitializeComponent();
            hexagonosSeleccionados = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Raises selectedNeuronEvent with this control as sender, and only when a handler is
        /// attached.
        /// </summary>
        protected void OnSelectedNeuronEvent(SelectedNeuronEventArgs e)
        {
            if (selectedNeuronEvent != null)
                selectedNeuronEvent(this, e);
        }

        /// <summary>
        /// Handles left mouse-up on any hexagon: reports its cell, toggles it in the selection,
        /// repaints the selected cells, and finishes a pending label drag onto this cell.
        /// </summary>
        private void ellipse1_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Shapes.Polygon poligonTemp = sender as System.Windows.Shapes.Polygon;
            string name = poligonTemp.Name;
            // Names have the form Nombre_i_j, so splitting on underscores yields three parts, the
            // second and third being the column and row.
            string[] nameParts = name.Split('_');
            if ((nameParts != null) && (nameParts.Length == 3))
            {
                OnSelectedNeuronEvent(new SelectedNeuronEventArgs(
                    int.Parse(nameParts[1]),
                    int.Parse(nameParts[2])
                    ));
            }
            // Selection changes first restore plain fills; the gradient for every selected cell is
            // then reapplied by the next call.
            agregaHexagonoASeleccion(poligonTemp);
            dibujaHexagonosSeleccionados();
            if (draggingLabel)
            {
                // Points[2] and Points[3] are p3 and p4, the same anchor dibujaHexagono gives new
                // labels, so the glyph lands where that cell's label is drawn.
                etiquetaGlyphsDragging.OriginX = poligonTemp.Points[2].X;
                etiquetaGlyphsDragging.OriginY = poligonTemp.Points[3].Y;
                // The tag has the form kind;i;j from when the glyph was built or last moved; it is
                // rewritten to the new cell so that a later drag starts from there.
                string tag = etiquetaGlyphsDragging.Tag.ToString();
                string[] tagParts = tag.Split(';');
                if (tagParts != null && tagParts.Length == 3)
                {
                    if (tagParts[0] == "Año")
                    {
                        int newI = int.Parse(nameParts[1]);
                        int newJ = int.Parse(nameParts[2]);
                        etiquetaGlyphsDragging.Tag = "Año;" + newI + ";" + newJ;
                        int beforeI = int.Parse(tagParts[1]);
                        int beforeJ = int.Parse(tagParts[2]);
                        // Year cells may be null, so a list is created before it receives the
                        // entry.
                        if (etiquetasAños[newI][newJ] == null)
                            etiquetasAños[newI][newJ] = new System.Collections.ArrayList();
                        // The old cell's first entry, the one the glyph shows, is appended to the
                        // new cell's list and removed from the old one. For example, dragging from
                        // (2,3) to (4,1) moves etiquetasAños[2][3][0] to the end of
                        // etiquetasAños[4][1]; after a rebuild that entry is drawn there only if
                        // the list was empty before.
                        etiquetasAños[newI][newJ].Add(etiquetasAños[beforeI][beforeJ][0]);
                        etiquetasAños[beforeI][beforeJ].RemoveAt(0);
                    }
                    else if (tagParts[0] == "Label")
                    {
                        int newI = int.Parse(nameParts[1]);
                        int newJ = int.Parse(nameParts[2]);
                        etiquetaGlyphsDragging.Tag = "Label;" + newI + ";" + newJ;
                        int beforeI = int.Parse(tagParts[1]);
                        int beforeJ = int.Parse(tagParts[2]);
                        // Same move for the label lists, but the target cell's list is used as is,
                        // with no null check.
                        etiquetas[newI][newJ].Add(etiquetas[beforeI][beforeJ][0]);
                        etiquetas[beforeI][beforeJ].RemoveAt(0);

                    }

                }

                // Clearing the drag state means only the first hexagon mouse-up after a label
                // mouse-down moves that label.
                etiquetaGlyphsDragging = null;
                draggingLabel = false;
            }

        }

        /// <summary>
        /// Rebuilds so the hexagon radius is recomputed from the new size.
        /// </summary>
        private void UserControl_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            dibujaMalla();
        }

        private void actualizaDibujo()
        {
            this.areaDibujo.UpdateLayout();
        }

        /// <summary>
        /// Rebuilds the grid at its current dimensions from the held colour matrix; clearing all
        /// children discards the old polygons and glyphs, so the selection is copied out first.
        /// </summary>
        private void dibujaMalla()
        {
            if (this.centrosHexagonos != null)
            {
                ArrayList anteriores = new ArrayList(hexagonosSeleccionados);
                hexagonosSeleccionados.Clear();
                this.areaDibujo.Children.Clear();
                dibujaMalla(centrosHexagonos.Length, centrosHexagonos[0].Length, this.coloresHexagonos);
                // The selection is carried over to the new hexagons at the same column and row.
                foreach (System.Windows.Shapes.Polygon anterior in anteriores)
                {
                    foreach (UIElement hijo in this.areaDibujo.Children)
                    {
                        System.Windows.Shapes.Polygon nuevo = hijo as System.Windows.Shapes.Polygon;
                        // Tags are Point(i, j) values, so Equals matches old and new polygons by
                        // value.
                        if (nuevo != null && anterior.Tag.Equals(nuevo.Tag))
                        {
                            hexagonosSeleccionados.Add(nuevo);
                        }
                    }
                }
                // New polygons start with a plain fill, so the re-found cells are repainted with
                // the selection gradient.
                dibujaHexagonosSeleccionados();
            }
        }

        /// <summary>
        /// Builds every hexagon for a grid of numeroDeHexagonosH columns and numeroDeHexagonosV
        /// rows, then the labels; it adds to the drawing area without clearing it, so a caller that
        /// redraws must clear first.
        /// </summary>
        public void dibujaMalla(int numeroDeHexagonosH, int numeroDeHexagonosV, System.Windows.Media.Color[][] colores)
        {
            objetosEtiquetas = new ArrayList();
            objetosEtiquetasAños = new ArrayList();

            this.centrosHexagonos = new Point[numeroDeHexagonosH][];
            // colores is used only when no matrix is held yet; otherwise the held matrix is kept
            // and the argument is ignored.
            if (coloresHexagonos == null)
                this.coloresHexagonos = colores;
            // The radius is fitted to the smaller side of the area. Example: height 400, width 600
            // and 10 rows give 400 / 20 = 20, then 20 / cos 30° ≈ 23.09, then 23.09 − 23.09 / 10 ≈
            // 20.78.
            double radio = ((this.areaDibujo.ActualHeight < this.areaDibujo.ActualWidth) ? this.areaDibujo.ActualHeight : this.areaDibujo.ActualWidth) / (numeroDeHexagonosV * 2);
            radio /= Math.Cos(Math.PI / 6.0);
            radio = radio - radio / numeroDeHexagonosV;
            // apotema equals radio × √3 / 2, the distance from centre to edge; with radio 20.78 it
            // is about 18.0.
            double apotema = Math.Sqrt((3.0 * radio * radio) / 4.0);
            double centroVOffset = 2.0 * radio;
            double centroHOffset = 2.0 * radio;
            // Columns step by 1.5 × radio (about 31.17 in the example), so neighbouring columns
            // interlock; rows step by one full hexagon height, 2 × apotema (about 36.0).
            double separacionHOffset = 2.0 * apotema * Math.Cos(Math.PI / 6.0);
            double separacionVOffset = 2.0 * apotema;
            for (int i = 0 ; i < numeroDeHexagonosH ; i++)
            {
                this.centrosHexagonos[i] = new Point[numeroDeHexagonosV];
                for (int j = 0 ; j < numeroDeHexagonosV ; j++)
                {
                    double x = centroHOffset + (i * separacionHOffset);
                    // Odd columns sit half a row lower so that the columns fit together. Example:
                    // cell (1,0) with radio 20.78 sits at x ≈ 41.57 + 31.17 = 72.74, y ≈ 41.57 +
                    // 18.0 = 59.57.
                    double y = (i % 2 == 0) ? centroVOffset + (j * separacionVOffset) : centroVOffset + apotema + (j * separacionVOffset);
                    centrosHexagonos[i][j] = new Point(x, y);
                    this.dibujaHexagono(centrosHexagonos[i][j], radio, i, j);
                }
            }
            // Glyphs are added after all hexagons, so they follow every polygon in Children and
            // draw over them.
            foreach (Glyphs etiquetaGlyph in objetosEtiquetas)
            {
                areaDibujo.Children.Add(etiquetaGlyph);
            }
            foreach (Glyphs etiquetaGlyph in objetosEtiquetasAños)
            {
                areaDibujo.Children.Add(etiquetaGlyph);
            }
        }


        /// <summary>
        /// Creates one hexagon Polygon around centro with a vertex every 60° starting at angle 0,
        /// giving it a flat top and bottom; because y grows downward, p2 and p3 are the lower
        /// vertices and p5 and p6 the upper ones.
        /// </summary>
        public void dibujaHexagono(Point centro, double radio, int i, int j)
        {
            System.Windows.Point p1 = new System.Windows.Point(centro.X + radio * Math.Cos(0), centro.Y + radio * Math.Sin(0));
            System.Windows.Point p2 = new System.Windows.Point(centro.X + radio * Math.Cos(Math.PI / 3.0), centro.Y + radio * Math.Sin(Math.PI / 3.0));
            System.Windows.Point p3 = new System.Windows.Point(centro.X + radio * Math.Cos((2.0 * Math.PI) / 3.0), centro.Y + radio * Math.Sin((2.0 * Math.PI) / 3.0));
            System.Windows.Point p4 = new System.Windows.Point(centro.X + radio * Math.Cos(Math.PI), centro.Y + radio * Math.Sin(Math.PI));
            System.Windows.Point p5 = new System.Windows.Point(centro.X + radio * Math.Cos((4.0 * Math.PI) / 3.0), centro.Y + radio * Math.Sin((4.0 * Math.PI) / 3.0));
            System.Windows.Point p6 = new System.Windows.Point(centro.X + radio * Math.Cos((5.0 * Math.PI) / 3.0), centro.Y + radio * Math.Sin((5.0 * Math.PI) / 3.0));
            System.Windows.Shapes.Polygon hexagono = new System.Windows.Shapes.Polygon();
            hexagono.Points.Add(p1);
            hexagono.Points.Add(p2);
            hexagono.Points.Add(p3);
            hexagono.Points.Add(p4);
            hexagono.Points.Add(p5);
            hexagono.Points.Add(p6);
            // Repeating p1 closes the outline explicitly.
            hexagono.Points.Add(p1);
            // Selection matching and colour lookups read this Point(i, j) tag; the name encodes
            // the same cell for the click handler.
            hexagono.Tag = new Point(i, j);

            hexagono.Name = "Nombre_" + i + "_" + j;
            hexagono.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(ellipse1_MouseUp);
            System.Windows.Media.SolidColorBrush fill = new System.Windows.Media.SolidColorBrush();
            // coloresHexagonos must cover cell [i][j], or this indexing throws.
            fill.Color = coloresHexagonos[i][j];
            hexagono.Fill = fill;
            System.Windows.Media.SolidColorBrush stroke = new System.Windows.Media.SolidColorBrush();
            stroke.Color = System.Windows.Media.Color.FromRgb(255, 255, 255);
            hexagono.Stroke = stroke;
            hexagono.StrokeThickness = 0.5;
            addToolTip(i, j, hexagono);
            this.areaDibujo.Children.Add(hexagono);
            // Labels are anchored at (p3.X, p4.Y), half a radius left of the centre on the
            // horizontal midline, which is where the glyph baseline starts.
            if (drawLabels && etiquetas != null)
            {
                Point centroEtiqueta = new Point(p3.X, p4.Y);
                this.objetosEtiquetas.Add(getEtiqueta(centroEtiqueta, i, j));
            }


            if (drawYearsLabels && etiquetasAños != null)
            {
                Point centroEtiqueta = new Point(p3.X, p4.Y);
                this.objetosEtiquetasAños.Add(getEtiquetaAño(centroEtiqueta, i, j));
            }
        }

        /// <summary>
        /// Builds the glyph for the first label of cell [i][j]; an empty list gives a bare Glyphs
        /// with no font or text, which is still added to the area. The cell's list must not be
        /// null, since its Count is read.
        /// </summary>
        private Glyphs getEtiqueta(Point centro, int i, int j)
        {
            Glyphs etiquetaGlyph = new Glyphs();
            string etiqueta = "";
            if (etiquetas != null && etiquetas[i][j].Count > 0)
            {
                etiqueta = etiquetas[i][j][0].ToString();
                etiquetaGlyph.FontUri = new Uri(@"C:\WINDOWS\Fonts\ARIAL.TTF");
                etiquetaGlyph.FontRenderingEmSize = 20;
                etiquetaGlyph.Fill = new SolidColorBrush(fontColor);
                // Bold and italic combine as flags, so both can be simulated on one glyph.
                etiquetaGlyph.StyleSimulations = (bold ? StyleSimulations.BoldSimulation : StyleSimulations.None) | (italic ? StyleSimulations.ItalicSimulation : StyleSimulations.None);
                etiquetaGlyph.OriginX = centro.X;
                etiquetaGlyph.OriginY = centro.Y;
                // The Label;i;j tag tells the drag code which matrix and cell the glyph came from.
                etiquetaGlyph.Tag = "Label;" + i + ";" + j;
                etiquetaGlyph.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(etiquetaGlyphs_MouseLeftButtonDown);
                etiquetaGlyph.UnicodeString = etiqueta;
            }
            return etiquetaGlyph;
        }

        
        /// <summary>
        /// Marks the pressed glyph as being dragged; nothing moves until a hexagon receives the
        /// mouse-up.
        /// </summary>
        void etiquetaGlyphs_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            etiquetaGlyphsDragging = sender as Glyphs;
            draggingLabel = true;
        }

        /// <summary>
        /// Builds the hexagon's tooltip: up to fifteen labels, two line breaks, all year labels,
        /// then a count of the labels left out. With no labels it shows only the year labels, and
        /// with neither no tooltip is set.
        /// </summary>
        private void addToolTip(int i, int j, System.Windows.Shapes.Polygon polygon)
        {
            if (etiquetas != null && etiquetas[i][j].Count > 0)
            {
                string ToolTipString = etiquetas[i][j][0].ToString();
                System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
                int k;
                // k ends at the number of labels shown, at most 15. Example: with 20 labels the
                // loop stops at k = 15 and the tooltip ends with "not shown: 5"; with 8 labels k
                // ends at 8 and no count is added.
                for (k = 1 ; k < 15 && k < etiquetas[i][j].Count ; k++)
                {
                    ToolTipString += "\n" + etiquetas[i][j][k].ToString();
                }
                ToolTipString += "\n";
                ToolTipString += "\n";
                if (etiquetasAños != null && etiquetasAños[i][j] != null && etiquetasAños[i][j].Count > 0)
                {
                    for (int y = 0 ; y < etiquetasAños[i][j].Count ; y++)
                    {
                        ToolTipString += "\n" + etiquetasAños[i][j][y];
                    }
                }
                if (k < etiquetas[i][j].Count)
                    ToolTipString += "\n \n not shown: " + (etiquetas[i][j].Count - k);
                toolTip.Content = ToolTipString;
                polygon.ToolTip = toolTip;
            }
            else
            {
                if (etiquetasAños != null && etiquetasAños[i][j] != null && etiquetasAños[i][j].Count > 0)
                {
                    string ToolTipString = etiquetasAños[i][j][0].ToString();
                    System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
                    for (int k = 1; k < etiquetasAños[i][j].Count; k++)
                    {
                        ToolTipString += "\n" + etiquetasAños[i][j][k];
                    }
                    toolTip.Content = ToolTipString;
                    polygon.ToolTip = toolTip;
                }
            }
        }

        /// <summary>
        /// Builds the glyph for the first year label of cell [i][j], tagged Año;i;j for the drag
        /// code; unlike getEtiqueta it accepts a null cell list.
        /// </summary>
        private Glyphs getEtiquetaAño(Point centro, int i, int j)
        {
            Glyphs etiquetaGlyph = new Glyphs();
            System.Windows.Documents.Bold hide = new System.Windows.Documents.Bold();
            string etiqueta = "";
            if (etiquetasAños != null && etiquetasAños[i][j] != null && etiquetasAños[i][j].Count > 0)
            {
                etiqueta = etiquetasAños[i][j][0].ToString();
                etiquetaGlyph.FontUri = new Uri(@"C:\WINDOWS\Fonts\ARIAL.TTF");
                etiquetaGlyph.FontRenderingEmSize = 20;
                etiquetaGlyph.Fill = new SolidColorBrush(fontColor);
                etiquetaGlyph.StyleSimulations = (bold ? StyleSimulations.BoldSimulation : StyleSimulations.None) | (italic ? StyleSimulations.ItalicSimulation : StyleSimulations.None);
                etiquetaGlyph.OriginX = centro.X;
                etiquetaGlyph.OriginY = centro.Y;
                etiquetaGlyph.UnicodeString = etiqueta;
                etiquetaGlyph.Tag = "Año;" + i + ";" + j;
                etiquetaGlyph.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(etiquetaGlyphs_MouseLeftButtonDown);
            }
            return etiquetaGlyph;
        }

        /// <summary>
        /// Plain brown label at a given point, with no bold or italic and no tag or mouse handler,
        /// so the drag code never moves it.
        /// </summary>
        private Glyphs getEtiqueta(Point centro, string etiqueta)
        {
            Glyphs etiquetaGlyph = new Glyphs();
            etiquetaGlyph.FontUri = new Uri(@"C:\WINDOWS\Fonts\ARIAL.TTF");
            etiquetaGlyph.FontRenderingEmSize = 20;
            etiquetaGlyph.Fill = System.Windows.Media.Brushes.Brown;
            etiquetaGlyph.OriginX = centro.X;
            etiquetaGlyph.OriginY = centro.Y;
            etiquetaGlyph.UnicodeString = etiqueta;
            return etiquetaGlyph;
        }

        /// <summary>
        /// Toggles hexa in the selection. A selected hexagon is deselected and its plain fill
        /// restored in either mode. An unselected one is added, and in single mode every other
        /// selected hexagon is restored and dropped first. The caller paints the gradient for new
        /// selections.
        /// </summary>
        private void agregaHexagonoASeleccion(System.Windows.Shapes.Polygon hexa)
        {
            if (seleccionMultiple)
            {
                if (hexagonosSeleccionados.Contains(hexa))
                {
                    this.regresaColorHexagono(hexa);
                    hexagonosSeleccionados.Remove(hexa);
                }
                else
                {
                    hexagonosSeleccionados.Add(hexa);
                }
            }
            else
            {
                if (hexagonosSeleccionados.Contains(hexa))
                {
                    regresaColorHexagono(hexa);
                    hexagonosSeleccionados.Remove(hexa);
                }
                else
                {
                    regresaColorHexagonoSeleccionados();
                    hexagonosSeleccionados.Clear();
                    hexagonosSeleccionados.Add(hexa);
                }
            }
        }

        private void regresaColorHexagonoSeleccionados()
        {
            for (int i = 0 ; i < hexagonosSeleccionados.Count ; i++)
            {
                System.Windows.Shapes.Polygon hex = (System.Windows.Shapes.Polygon)hexagonosSeleccionados[i];
                regresaColorHexagono(hex);
            }
        }

        /// <summary>
        /// Restores the plain fill by reading the cell from the Point tag (X is the column, Y the
        /// row) and its current colour from coloresHexagonos.
        /// </summary>
        private void regresaColorHexagono(System.Windows.Shapes.Polygon poligonoTemp)
        {
            Point tag = (Point)poligonoTemp.Tag;
            System.Windows.Media.SolidColorBrush fillBrushTemp = new System.Windows.Media.SolidColorBrush();
            fillBrushTemp.Color = coloresHexagonos[(int)tag.X][(int)tag.Y];
            poligonoTemp.Fill = fillBrushTemp;
        }

        private void dibujaHexagonosSeleccionados()
        {
            for (int i = 0 ; i < hexagonosSeleccionados.Count ; i++)
            {
                dibujaHexagonoSeleccionado((System.Windows.Shapes.Polygon)hexagonosSeleccionados[i]);
            }
        }

        /// <summary>
        /// Marks a selected hexagon with a radial gradient from dark grey at the centre to the
        /// cell's own colour at the edge.
        /// </summary>
        private void dibujaHexagonoSeleccionado(System.Windows.Shapes.Polygon poligonoTemp)
        {

            System.Windows.Media.RadialGradientBrush grad = new System.Windows.Media.RadialGradientBrush();
            Point tag = (Point)poligonoTemp.Tag;
            grad.GradientOrigin = new Point(0.5, 0.5);
            grad.GradientStops.Add(new System.Windows.Media.GradientStop(System.Windows.Media.Colors.DarkGray, 0.0));
            grad.GradientStops.Add(new System.Windows.Media.GradientStop(coloresHexagonos[(int)tag.X][(int)tag.Y], 1.0));
            poligonoTemp.Fill = grad;

        }

        /// <summary>
        /// Deselects every hexagon and restores its plain fill; no selection event is raised.
        /// </summary>
        public void clearHexagonosSeleccionados()
        {
            foreach (System.Windows.Shapes.Polygon polygonTemp in hexagonosSeleccionados)
            {
                regresaColorHexagono(polygonTemp);
            }
            hexagonosSeleccionados.Clear();
        }


        /// <summary>
        /// Writes the drawing area to a PNG at fileName, replacing any existing file; at 96 DPI one
        /// device-independent unit maps to one pixel, and the size is truncated to whole pixels.
        /// </summary>
        public void ExportToPng(string fileName)
        {
            if (fileName == null) return;

            // Save current canvas transform
            System.Windows.Media.Transform transform = areaDibujo.LayoutTransform;
            // reset current transform (in case it is scaled or rotated)
            areaDibujo.LayoutTransform = null;

            // Get the size of canvas
            Size size = new Size(areaDibujo.ActualWidth, areaDibujo.ActualHeight);
            // Measure and arrange the surface
            // VERY IMPORTANT
            areaDibujo.Measure(size);
            areaDibujo.Arrange(new Rect(size));

            // Create a render bitmap and push the surface to it
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96.0, 96.0, PixelFormats.Pbgra32);
            renderBitmap.Render(this.areaDibujo);

            // Create a file stream for saving image
            using (FileStream outStream = new FileStream(fileName, System.IO.FileMode.Create))
            {
                // Use png encoder for our data
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                // push the rendered bitmap to it
                encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                // save the data to the stream
                encoder.Save(outStream);
            }

            // Restore previously saved layout
            areaDibujo.LayoutTransform = transform;
        }

        public void dibujaEtiqueta(Point localizacion, string etiqueta)
        {
            System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
            textBlock.Text = etiqueta;
        }

    }
}
