/*
 * Writes numeric vectors to text files as semicolon-separated lines, one vector per line, and
 * reads such files back into jagged arrays; the grid writer adds a header line of component names.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SOMComponets.Util
{
	public class ReadSavePoints
	{
		public ReadSavePoints()
		{
		}


		//guarda los vectores precedidos de una cabecera con los nombres de las componentes
		public void saveVectors(string filename, double[,][] v, int renglones, int columnas, string[] componentNames)
		{
			int primero = renglones;
			int segundo = columnas;
			// File.CreateText overwrites an existing file; componentNames must hold at least one
			// name and each vector at least one value, or indexing throws.
			StreamWriter sw = File.CreateText(filename);
			//Primero escribimos las cabaceras
			String linea = componentNames[0];
			for (int i = 1; i < componentNames.Length; i++)
			{
				linea = linea + ";" + componentNames[i];
			}
			sw.WriteLine(linea);
			// Vectors are written row by row, with all columns of row 0 first.
			for (int i = 0; i < primero; i++)
			{
				for (int j = 0; j < segundo; j++)
				{
					linea = "" + v[i, j][0];
					for (int k = 1; k < v[i, j].Length; k++)
					{
						linea = linea + ";" + v[i, j][k];
					}
					sw.WriteLine(linea);
				}
			}
			sw.Close();
		}
		public void savePoints(String filename, double[][] points)
		{
			StreamWriter sw = File.CreateText(filename);
			String linea = "";

			for (int i = 0; i < points.Length; i++)
			{
				linea = "" + points[i][0];
				for (int j = 1; j < points[i].Length; j++)
				{
					linea = linea + ";" + points[i][j];
				}
				sw.WriteLine(linea);
			}
			sw.Close();
		}
		/// <summary>
		/// Recupera la matriz de valores
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public double[][] readPoints(String fileName)
		{
			//Abrimos el archivo
			StreamReader sr = null;
            String[] number = null;
			String line;
			ArrayList AL = new ArrayList();
			try
			{
				// A file that cannot be opened is ignored, and an empty array is returned.
				sr = new StreamReader(fileName);
			}
			catch (Exception)
			{
			}

			if (sr != null)
			{
				line = sr.ReadLine();
				while (line != null)
				{
					number = line.Split(';');
					double[] te = new double[number.Length];
					for (int i = 0; i < number.Length; i++)
					{
						te[i] = Convert.ToDouble(number[i]);
					}
					AL.Add(te);
					line = sr.ReadLine();
				}
				sr.Close();
			}
			double[][] points = new double[AL.Count][];
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = (double[])AL[i];
			}
			return points;
		}
		public void savePoints(String filename, ArrayList points)
		{
			StreamWriter sw = File.CreateText(filename);
			String linea = "";

			for (int i = 0; i < points.Count; i++)
			{
				Point t = (Point)points[i];
                // 100 / 14 is integer division and evaluates to 7.
                t.x = t.x * 14 / 448 - (100 / 14);
                t.y = t.y * 14 / 480 - (100 / 14);
				linea = "" + t.x + ";" + t.y + ";" + t.z;
				sw.WriteLine(linea);
			}
			sw.Close();
		}
	}
}
