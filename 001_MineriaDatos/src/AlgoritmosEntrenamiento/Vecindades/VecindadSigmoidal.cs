/*
 * Fills the inherited vecindades table the same way as VecindadLineal, but the learning factor
 * decays exponentially with the iteration instead of linearly.
 */
using System;

namespace MineriaDatos.AlgoritmosEntrenamiento.Vecindades
{
    public class VecindadSigmoidal : Vecindad
    {
        public VecindadSigmoidal()
        {
        }

        /// <summary>
        /// Iterations 1 to N go to columns 0 to N - 1, and the radius argument is _dMax_ / 2 in
        /// integer division.
        /// </summary>
        public override void InicializaVecindades(int _dMax_, int _iteraciones_)
        {
            vecindades = new double[_dMax_ + 1, _iteraciones_];
            for (int distancia = 0; distancia <= _dMax_; distancia++)
                for (int iteracion = 1; iteracion <= _iteraciones_; iteracion++)
                    vecindades[distancia, iteracion - 1] = FuncionVecindad(distancia, RadioVecindad(iteracion, _iteraciones_, (_dMax_ / 2))) * FactorAprendizaje(iteracion, _iteraciones_);
        }

        /// <summary>
        /// Column c holds iteration _iteracionInicial_ + c, with _iteracionFinal_ used as the total
        /// in both the radius and the factor.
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
        /// The factor is 0.95 * e^(-t / (0.2 N)), and the double divisor makes the division
        /// floating-point. N = 10, t = 2 gives 0.95 * e^-1, about 0.349. t = 0 with N = 0 gives 0 /
        /// 0, which is NaN, so 0.0 is returned.
        /// </summary>
        protected override double FactorAprendizaje(int _iteracion_, int _iteraciones_)
        {
            double res = 0.95 * Math.Exp(-_iteracion_ / (0.2 * _iteraciones_));
            if (!double.IsNaN(res))
                return res;
            else
                return 0.0;
        }
    }
}
