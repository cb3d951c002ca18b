using System;
using System.IO;
using System.Collections;
namespace SOMComponets.Util
{
	public class ReadFile
	{
        public String[] cols;
        public String[] labels;
        public String[] dataLabels;
        public double[] dataIndicators;
        public ReadFile()
		{
		}
		
		/// <summary>
		/// Returns the whole file as one string, or null when the file cannot be opened.
		/// </summary>
		public String read(String fileName)
		{
			StreamReader file = null;
            String read = null;
			try 
			{
				file = new StreamReader(fileName);
			} 
			catch (Exception) 
			{
			}
			if (file != null)
			{
				read = file.ReadToEnd();
				file.Close();
			}
			return read;
		}
        /// <summary>
        /// Reads the first line as the header and stores it split into labels. Every later line
        /// becomes one matrix row. For example, the lines "a;b", "1;2" and "3;4" give labels {a,b}
        /// and the matrix {{1,2},{3,4}}.
        /// </summary>
        public double[][] readM(String fileName)
        {
            StreamReader file = null;
            ArrayList buffer = new ArrayList();
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
                throw;
            }
            if (file != null)
            {
                String read = "";
                // The file needs at least a header line, because the Split here runs on the line
                // as read.
                read = file.ReadLine();
                labels = read.Split(';');
                while (read != null)
                {
                    // The next line is read before the null check, so the loop ends on the first
                    // null and never adds it to the buffer.
                    read = file.ReadLine();
                    if (read != null)
                        buffer.Add(read.Split(';'));
                }
            }
            // Open errors are rethrown above, so the reader is open here.
            file.Close();

            int rows = buffer.Count;
            // Every row gets the width of the first data row. A shorter row keeps zeros in its
            // unused trailing cells. There must be at least one data row for buffer[0] to exist.
            int cols = ((String[])(buffer[0])).Length;

            double[][] matriz = new double[rows][];
            for (int i = 0; i < rows; i++)
            {
                String[] fila = (String[])(buffer[i]);
                matriz[i] = new double[cols];
                for (int j = 0; j < fila.Length; j++)
                {
                    matriz[i][j] = Convert.ToDouble(fila[j]);
                }
            }
            return matriz;
        }
        /// <summary>
        /// Skips the first line as a header and turns each later line into its own double[], so
        /// vectors may differ in length. If the file cannot be opened, the result is an empty list.
        /// </summary>
        public ArrayList readTrainedVectors(String fileName)
        {
            StreamReader file = null;
            ArrayList buffer = new ArrayList();
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
            }
            if (file != null)
            {
                String read = "";
                read = file.ReadLine();
                while (read != null)
                {
                    read = file.ReadLine();
                    if (read != null)
                    {
                        String[] lecturaLinea = read.Split(';');
                        double[] weights = new double[lecturaLinea.Length];
                        for (int i = 0; i < lecturaLinea.Length; i++)
                        {
                            weights[i] = Convert.ToDouble(lecturaLinea[i]);
                        }
                        buffer.Add(weights);
                    }
                        
                }
                file.Close();
            }
            return buffer;
        }

        /// <summary>
        /// Layout: header of a leading cell then column labels; each data row holds a label then
        /// values. Splitting on '\n' keeps a trailing '\r' in the last field; trailing line breaks
        /// are trimmed before splitting.
        /// </summary>
        public double[][] readM_ReadToEnd(String fileName)
        {
            StreamReader file = null;
            String buffer = "";
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
            }
            if (file != null)
            {
                buffer = file.ReadToEnd();
                file.Close();

                // For example, "id;a;b\nr1;1;2\n" gives the rows "id;a;b" and "r1;1;2". That
                // produces labels {a,b}, dataLabels {r1} and the matrix {{1,2}}. A '\r' left on a
                // number is accepted by the parse as trailing white space.
                String[] filas = buffer.TrimEnd('\r', '\n').Split('\n');
                int rows = filas.Length;
                String[] tmp = filas[0].Split(';');
                labels = new String[tmp.Length - 1];
                for (int k = 0; k < labels.Length; k++)
                    labels[k] = tmp[k + 1];
                // The rows count the header line too, so the data arrays have one slot fewer.
                double[][] matriz = new double[rows-1][];
                dataLabels = new string[rows - 1];
                for (int i = 0; i < matriz.Length; i++)
                {
                    String[] fila = ((String)(filas[i+1])).Split(';');
                    // Each row is sized from its own field count minus the label column, so rows
                    // may differ in width.
                    matriz[i] = new double[fila.Length - 1];
                    dataLabels[i] =  fila[0];
                    for (int j = 0; j < matriz[i].Length; j++)
                    {
                        matriz[i][j] = Convert.ToDouble(fila[j + 1]);
                    }
                }
                return matriz;
            }
            return null;
        }

        /// <summary>
        /// Uses the same layout as readM_ReadToEnd, except that the last field of each data row is
        /// an indicator. For example, "r1;1;2;0.5" gives dataLabels "r1", the row {1,2} and
        /// dataIndicators 0.5.
        /// </summary>
        public double[][] readM_ReadToEndIndicators(String fileName)
        {
            StreamReader file = null;
            String buffer = "";
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
            }
            if (file != null)
            {
                buffer = file.ReadToEnd();
                file.Close();

                String[] filas = buffer.TrimEnd('\r', '\n').Split('\n');
                int rows = filas.Length;
                String[] tmp = filas[0].Split(';');
                labels = new String[tmp.Length - 1];
                for (int k = 0; k < labels.Length; k++)
                    labels[k] = tmp[k + 1];
                double[][] matriz = new double[rows - 1][];
                dataLabels = new string[rows - 1];
                dataIndicators = new double[rows - 1];
                for (int i = 0; i < matriz.Length; i++)
                {
                    String[] fila = ((String)(filas[i + 1])).Split(';');
                    // Minus two drops the leading label and the trailing indicator, which is why
                    // each data row needs at least two fields.
                    matriz[i] = new double[fila.Length - 2];
                    dataLabels[i] = fila[0];
                    dataIndicators[i] = Convert.ToDouble(fila[fila.Length - 1]);
                    for (int j = 0; j < matriz[i].Length; j++)
                    {
                        matriz[i][j] = Convert.ToDouble(fila[j + 1]);
                    }
                }
                return matriz;
            }
            return null;
        }
        /// <summary>
        /// Unlike readM, this reader treats every line as data, including the first, and leaves
        /// labels untouched. Row width comes from the first line, with the same zero-fill for
        /// shorter rows.
        /// </summary>
        public double[][] readM2(String fileName)
        {
            StreamReader file = null;
            ArrayList buffer = new ArrayList();
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
                throw;
            }
            if (file != null)
            {
                String read = "";
                read = file.ReadLine();
                while (read != null)
                {
                    if (read != null)
                        buffer.Add(read.Split(';'));
                    read = file.ReadLine();
                }
            }
            file.Close();
            int rows = buffer.Count;
            int cols = ((String[])(buffer[0])).Length;

            double[][] matriz = new double[rows][];
            for (int i = 0; i < rows; i++)
            {
                String[] fila = (String[])(buffer[i]);
                matriz[i] = new double[cols];
                for (int j = 0; j < fila.Length; j++)
                {
                    matriz[i][j] = Convert.ToDouble(fila[j]);
                }
            }
            return matriz;
        }
        /// <summary>
        /// Returns only the first line split on ';'. It returns null if the file cannot be opened
        /// or is empty.
        /// </summary>
        public String[] readL(String fileName)
        {
            StreamReader file = null;
            String[] buffer = null;
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
            }
            if (file != null)
            {
                String read = file.ReadLine();
                if (read != null)
                    buffer = read.Split(';');
                file.Close();
            }

            return buffer;
        }
        /// <summary>
        /// Parses the first line's fields as doubles with Double.Parse under the current culture.
        /// </summary>
        public double[] readLaL(String fileName)
        {
            StreamReader file = null;
            String[] buffer = null;
            double[] buffer2 = null;
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
            }
            if (file != null)
            {
                String read = file.ReadLine();
                if (read != null)
                    buffer = read.Split(';');

                buffer2 = new double[buffer.Length];
                for (int i = 0; i < buffer.Length; i++)
                {
                    buffer2[i] = Double.Parse(buffer[i]);
                }
                file.Close();
            }

            return buffer2;
        }



        /// <summary>
        /// Reads a file with no header in which each line is a label followed by values. It returns
        /// a two-element list: first the String[] of labels, then the double[][] of values. The
        /// local labels array hides the field of that name, so the field is left unchanged.
        /// </summary>
        public ArrayList readLabels(String fileName)
        {
            StreamReader file = null;
            ArrayList buff = new ArrayList();
            try
            {
                file = new StreamReader(fileName);
            }
            catch (Exception)
            {
                throw;
            }
            if (file != null)
            {
                String read = "";
                read = file.ReadLine();
                while (read != null)
                {
                    if (read != null)
                        buff.Add(read.Split(';'));
                    read = file.ReadLine();
                }
            }
            file.Close();
            int rows = buff.Count;
            // The first line sets the value count, which is its field count minus one for the
            // label.
            int cols = ((String[])(buff[0])).Length-1;

            double[][] matriz = new double[rows][];
            String[] labels = new String[rows];
            for (int i = 0; i < rows; i++)
            {
                String[] fila = (String[])(buff[i]);
                labels[i] = fila[0];
                matriz[i] = new double[cols];
                // The j <= cols bound ignores any fields beyond the first line's width. For
                // example, "r1;1;2" stores "r1" and the row {1,2}.
                for (int j = 1; j < fila.Length && j <= cols; j++)
                {
                    matriz[i][j - 1] = Convert.ToDouble(fila[j]);
                }
            }

            ArrayList response = new ArrayList();
            response.Add(labels);
            response.Add(matriz);

            return response;
        }
		/// <summary>
		/// Writes a header named after the column count of points[0]; three columns give
		/// "x1;x2;x3". Each row follows with its values joined by ';' and formatted by the current
		/// culture. File.CreateText overwrites any existing file, and points must hold at least one
		/// row.
		/// </summary>
		public void savePoints(String filename, double[][] points)
		{
			StreamWriter sw = File.CreateText(filename); 

			String l = "";
			l = "x1";
			for (int k = 1; k < points[0].Length; k++)
			{
				l = l + ";x" + (k+1);
			}
			
			sw.WriteLine(l);

			for (int i = 0; i < points.Length; i++)
			{
				l = "" + points[i][0];
				for (int j = 1; j < points[i].Length; j++)
				{
					l = l + ";" + points[i][j];
				}
				sw.WriteLine(l);
			}

			sw.Close();
		}
	}
}
