using System;

namespace ComponentesGraficosWPF
{
	public class Util
	{
		public Util()
		{
		}

		/// <summary>
		/// Este metodo convierte un numero en cadena a cadena con los decimales que le indiquemos
		/// </summary>
		/// <param name="numero">number to convert</param>
		/// <param name="decimales">number of decimals to keep</param>
		/// <returns>una cadena con los decimales especificados</returns>
		public static string convierteACadenaConEstosDecimales(string numero, int decimales)
		{
			// Both '.' and ',' count as the decimal separator, so the text can come from either
			// culture format.
			string []parts = numero.Split(new char[]{'.',','});
			string resultado = "";
			// Text that is not split into exactly two parts, such as a whole number, returns "-1".
			if (parts.Length == 2)
			{  //caso cuando ya existen ya decimales
				// Extra digits are cut off, not rounded; "3,14159" with 2 decimals becomes "3.14".
				if (parts[1].Length > decimales)
				{
					string cad = "";
					for (int i = 0 ; i < decimales ; i++)
					{
						cad += parts[1][i];
					}
					resultado = parts[0]+'.'+cad;
				}
				else
				{
					// Short decimal parts are returned as given, keeping their original separator.
					resultado = numero;
				}
            }
            else
            {
                return (-1).ToString();
            }
            return resultado;
		}       
	}
}
