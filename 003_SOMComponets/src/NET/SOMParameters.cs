using System;
using MineriaDatos.DistanciaMultidimensional;


namespace SOMComponets.NET
{
    /// <summary>
    /// Represents the configuration of a Kohonen map
    /// </summary>
    [Serializable]
    public class SOMParameters
    {
        /// <summary>
        /// Setting names ending in Continious choose the linear schedule over MaxIter; when false,
        /// the piecewise TimeToChange schedules apply.
        /// </summary>
        public string somType = "Basic";           //variable que va a indicar el tipo de som.
        public double alfaMaxValue = 0.9;          //Valor inicial del alfa - learning rate
        public int alfaTimeToChange = 10;          //Tiempo en interaciones en el cual termina el learning rate
        public double alfaValueToChange = 0.02;    //Valor que se alcanzara en le periodo del learning rate y se queda constante
        public bool alfaContinious = true;         //tipo evolución del Learning rate, si es continua o por periodos
        public double initialRadius = 2;           //Radio inicial de la vecindad
        public bool sigmaContinious = true;        // si es continuo o no la función de vecidad
        public int sigmaTimeToChange = 10;         //Tiempo en interaciones en el cual termina la función de vecidad
        public double radiusAfterChange = 2;            //Radio de la vecindad despues del ultimo cambio, esto al usar la función por periodos
        public bool allowSigmaMinorToOne;                //Variable para indicar si se quiere permitir que el Sigma llegue a ser menor a uno 
        public long MaxIter = 30;                       //Iteraciones máximas del mapa
        public int selectedFunction;
        public DistanciaMD distanciaMD = Euclidiana.Instancia;         //Clase que representa la distancia multidimensional selecionada, por defecto la euclidiana.
        
        //Constructor vacio
        public SOMParameters()
        {
        }

        //Method to Get the learning rate actual
        public double getLearningF(int t)
        {
            // Linear from alfaMaxValue to 0 across MaxIter; with 0.9 and 30 iterations, t=15 gives
            // 0.45. Once t passes MaxIter the value is negative.
            if (this.alfaContinious)
                return this.alfaMaxValue * (1 - (double)t / this.MaxIter);
            else if (t < this.alfaTimeToChange)
                return this.alfaMaxValue * (1 - (double)t / this.alfaTimeToChange);
            else
                return this.alfaValueToChange;
        }
        
        //Method to Get the sigma actual
        public double getSigma(int t, double ns)
        {
            // Piecewise mode: falls linearly to 0 at alfaTimeToChange and is then held at
            // alfaValueToChange, so with 0.9 and 10 the value at t=5 is 0.45 and from t=10 on it
            // is 0.02.
            double ret = 1;
            // The start value is ns/initialRadius, so ns=10 and radius 2 start sigma at 5.
            double lambda = ns/this.initialRadius;
            if (this.sigmaContinious)
            {
                // Falls linearly to 0 at MaxIter; with ns=10, radius 2, MaxIter 30 and t=15 the
                // result is 2.5. It is floored at 1 unless allowSigmaMinorToOne is set.
                ret = ns / this.initialRadius * (1 - (double)t / this.MaxIter);
                if ((ret < 1) && (!allowSigmaMinorToOne))
                {
                   ret = 1;
                }
            }
            else
                if (t < this.sigmaTimeToChange)
                    ret = lambda* Math.Pow(1/lambda, (double)(t - 1) / (this.sigmaTimeToChange - 1));
                else
                    ret = 1;
            return ret;
        }

    }
}
