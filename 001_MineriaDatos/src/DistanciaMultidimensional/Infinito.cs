/*
 * Measures the distance between two vectors as the largest absolute difference of any component,
 * using one lazily created shared instance; both overloads return -1 when the vectors differ in
 * length.
 */
using System;
using System.Collections;

namespace MineriaDatos.DistanciaMultidimensional
{
    [Serializable]
    public class Infinito : DistanciaMD
    {
        static Infinito instancia;
        protected Infinito()
        {
            NombreDistancia = "Infinito";
        }
        public static Infinito Instancia
        {
            get
            {
                if (instancia == null)
                {
                    instancia = new Infinito();
                }
                return instancia;
            }
        }
        public override double Calcula(double[] _X_, double[] _Y_)
        {
            double resultado;
            int longitud;
            longitud = _X_.Length;
            // Starting from 0.0 means two empty vectors give a distance of 0.
            resultado = 0.0;
            if (longitud == _Y_.Length)
            {
                for (int i = 0; i < longitud; i++)
                {
                    double temp = Math.Abs(_X_[i] - _Y_[i]);
                    // For X={1,5,2} and Y={4,4,2} the differences are 3, 1 and 0, so the result is
                    // 3.
                    resultado = temp > resultado ? temp : resultado;
                }
            }
            else
                return -1;
            return resultado;
        }

        /// <summary>
        /// Compares only the indices listed in componentesDefinidas, so an empty list yields 0.0.
        /// </summary>
        public override double Calcula(double[] _X_, double[] _Y_, ArrayList componentesDefinidas)
        {
            double resultado = 0.0;
            if (_X_.Length == _Y_.Length)
                for (int i = 0; i < componentesDefinidas.Count; i++)
                {
                    double temp = Math.Abs(_X_[(int)componentesDefinidas[i]] - _Y_[(int)componentesDefinidas[i]]);
                    resultado = temp > resultado ? temp : resultado;
                }
            else return -1;
            return resultado;
        }
    }
}
