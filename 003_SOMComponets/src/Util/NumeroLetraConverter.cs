/*
 * Spells a peso amount as uppercase Spanish words. The integer part is split into millions,
 * thousands and a remainder below 1000, each spelled by letrasUDC and joined with MILLON, MILLONES
 * or MIL; cents are added as digits over 100 followed by "M.N". For example 1250.5 becomes "MIL
 * DOSCIENTOS CINCUENTA PESOS 50/100 M.N".
 */
using System;

namespace SOMComponets.Util
{
    public class NumeroLetraConverter
    {

        public NumeroLetraConverter()
        {
        }


        public string cantidadLetras(double numero)
        {

            int millon;
            int mil;
            int cien;
            int centavos = 0;
            long numero_aux;
            string literal = "";
            numero_aux = (long) numero;
            // Integer parts of 0 and 1 return here, so their cents are not written; a negative
            // amount skips the spelling block and yields only "PESOS".
            if (numero_aux == 0)
            {
                literal = " CERO PESOS";
                return literal;
            }
            else
                if (numero_aux == 1)
                {
                    literal = " UN PESO";
                    return literal;
                }
            if (numero_aux > 1)
            {
                literal = "";
                // Cents are the rounded amount times 100 minus the whole pesos times 100: 1250.5
                // gives 125050 - 125000 = 50.
                long decimales = (long) (Math.Round((numero * 100),2));
                centavos = (int)(decimales - numero_aux * 100);

                millon = (int)(numero_aux / 1000000);
                numero_aux = (int)(numero - (millon * 1000000));
                mil = (int)(decimal.Truncate(numero_aux / 1000));
                // The remainder below 1000: for 1250, millon is 0 and mil is 1, leaving 250.
                cien = (int)(numero - ((millon * 1000000) + (mil * 1000)));
                if (millon == 1)
                {
                    literal = literal + " UN MILLON ";
                }
                else
                    if (millon > 1)
                    {
                        literal = literal + letrasUDC(millon) + "MILLONES ";
                    }
                // Exactly one thousand is written "MIL" with no "UN" before it.
                if (mil == 1)
                {
                    literal = literal + "MIL ";
                }
                else
                    if (mil > 1)
                    {
                        literal = literal + letrasUDC(mil) + "MIL ";
                    }
                if (cien > 0)
                {
                    literal = literal + letrasUDC(cien);
                }
            }
            literal = literal + "PESOS";
            if (centavos > 0)
            {
                literal = literal + " " + centavos.ToString() + "/100 M.N";
            }

            return literal;
        }


        /// <summary>
        /// Spells 1 to 999, each word followed by a space; 0 gives an empty string.
        /// </summary>
        private string letrasUDC(int cifra)
        {
            string[] udcs = {" " ,"UN ","DOS ","TRES ","CUATRO ","CINCO ","SEIS ","SIETE ","OCHO ","NUEVE ","DIEZ ","ONCE ","DOCE ","TRECE ","CATORCE ","QUINCE "};
            string[] decenas = {" ","DIECI","VEINTI","TREINTA ","CUARENTA ","CINCUENTA ","SESENTA ","SETENTA ","OCHENTA ","NOVENTA "};
            string[] centenas = {" ","CIENTO ","DOSCIENTOS ","TRESCIENTOS ","CUATROCIENTOS ","QUINIENTOS ","SEISCIENTOS ","SETECIENTOS ","OCHOCIENTOS ","NOVECIENTOS "};
            string retorno;
            int centena, decena, unidad, grupo;
            // Exactly 100 is "CIEN"; other hundreds use the "CIENTO" and later forms of the
            // centenas table.
            if (cifra == 100)
                return retorno = " CIEN ";
            retorno = "";

            centena = (int) decimal.Truncate(cifra / 100);
            // grupo is the last two digits: for 250 it is 50, with decena 5 and unidad 0.
            grupo = (cifra) - (centena * 100);
            decena = (int) (decimal.Truncate(cifra / 10)) - (centena * 10);
            unidad = cifra - (decena * 10) - (centena * 100);
            if (centena > 0)
                retorno = retorno + centenas[centena];
            if (grupo > 0)
            {
                if (grupo == 20)
                    retorno = retorno + "VEINTE ";
                else
                    if (grupo < 16)
                    retorno = retorno + udcs[grupo];
                else
                {
                    // From 16 to 29 the tens prefix fuses with the unit word, as in 23 giving
                    // "VEINTITRES"; from 30 up the words are joined with "Y", as in 47 giving
                    // "CUARENTA Y SIETE".
                    retorno = retorno + decenas[decena];
                    if (decena > 2 && unidad != 0)
                        retorno = retorno + "Y ";
                    if (unidad > 0)
                        retorno = retorno + udcs[unidad];
                }
            }
            return retorno;
        }
    }
}
