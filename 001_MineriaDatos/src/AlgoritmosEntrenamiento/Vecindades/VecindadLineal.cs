/*
 * Fills the inherited vecindades table, indexed [distance, iteration]. Each entry is
 * FuncionVecindad of the distance at the radius from RadioVecindad, times a learning factor that
 * falls linearly.
 */
namespace MineriaDatos.AlgoritmosEntrenamiento.Vecindades
{
    public class VecindadLineal: Vecindad
    {
        public VecindadLineal()
        {
        }

        /// <summary>
        /// Iterations 1 to N are evaluated and stored at column iteration - 1. The radius argument
        /// uses integer division, so _dMax_ = 7 gives 3.
        /// </summary>
        public override void InicializaVecindades(int _dMax_, int _iteraciones_)
        {
            vecindades = new double[_dMax_ + 1, _iteraciones_];
            for (int distancia = 0; distancia <= _dMax_; distancia++)
                for (int iteracion = 1; iteracion <= _iteraciones_; iteracion++)
                    vecindades[distancia, iteracion - 1] = FuncionVecindad(distancia, RadioVecindad(iteracion, _iteraciones_, (_dMax_ / 2))) * FactorAprendizaje(iteracion, _iteraciones_);
        }

        /// <summary>
        /// Evaluates iterations _iteracionInicial_ to _iteracionFinal_ - 1 against a total of
        /// _iteracionFinal_, storing from column 0. Example: 10 and 20 fill columns 0 to 9 with
        /// iterations 10 to 19.
        /// </summary>
        public override void InicializaVecindades(int _dMax_, int _iteracionInicial_, int _iteracionFinal_)
        {
            int iterac = _iteracionFinal_ - _iteracionInicial_;
            vecindades = new double[_dMax_ + 1, iterac];
            for (int distancia = 0; distancia <= _dMax_; distancia++)
                for (int iteracion = 0; iteracion < iterac; iteracion++)
                    vecindades[distancia, iteracion] = FuncionVecindad(distancia, RadioVecindad(iteracion + _iteracionInicial_, _iteracionFinal_, (_dMax_ / 2))) * FactorAprendizaje(iteracion + _iteracionInicial_, _iteracionFinal_);
        }

        /// <summary>
        /// 0.95 * (N - t) / (N - 1) gives 0.95 at t = 1 and 0 at t = N; N = 5, t = 3 gives 0.475.
        /// With N = 1 the quotient is 0 / 0, which is NaN, so 0.0 is returned.
        /// </summary>
        protected override double FactorAprendizaje(int _iteracion_, int _iteraciones_)
        {
            double res = 0.95 * ((_iteraciones_ - _iteracion_) / ((double)_iteraciones_ - 1));
            if (!double.IsNaN(res))
                return res;
            else
                return 0.0;
        }
    }
}
