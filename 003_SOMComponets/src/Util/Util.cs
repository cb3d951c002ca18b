/*
 * Trims a decimal number held as a string to a given count of fractional digits, cutting rather
 * than rounding the part after its single '.'.
 */
using System;

namespace SOMComponets.Util
{
    public class Util
    {
        public Util()
        {
        }

        public static string convierteACadenaConEstosDecimales(string numero, int decimales)
        {
            string cadena = numero;
            string[] partes;
            string resultado, decimalesCortados;
            char[] separadores = new char[1];
            separadores[0] = '.';
            partes = cadena.Split(separadores);
            resultado = "";
            // Only inputs with exactly one '.' are handled, so "42" or "1.2.3" return "-1".
            // Examples with 2 decimals: "3.14159" gives "3.14" and "3.1" comes back unchanged;
            // with 0 decimals, "3.14" gives "3".
            if (partes.Length == 2)
            {
                if (partes[1].Length > decimales)
                {
                    decimalesCortados = "";
                    for (int d = 0; d < decimales; d++)
                    {
                        decimalesCortados = decimalesCortados + partes[1][d];
                    }
                    if (decimales > 0)
                        resultado = partes[0] + "." + decimalesCortados;
                    else
                        resultado = partes[0];
                }
                else
                {
                    resultado = numero;
                }
            }
            else
            {
                return "" + (-1);
            }
            return resultado;
        }
    }
}
