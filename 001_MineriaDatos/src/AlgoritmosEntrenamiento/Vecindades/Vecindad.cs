/*
 * Abstract base for neighbourhood weights: subclasses fill the vecindades matrix through
 * InicializaVecindades and supply FactorAprendizaje, and callers read the matrix through the
 * property or the indexer.
 */
using System;
using System.Windows.Forms;

namespace MineriaDatos.AlgoritmosEntrenamiento.Vecindades
{
	/// <summary>
	/// Descripción breve de Vecindad.
	/// </summary>
	public abstract class Vecindad
	{
		protected double[,] vecindades;

		public double[,]				Vecindades
		{
			get
			{
				return vecindades;
			}
		}

		public double				this[ int _i_ , int _j_ ]
		{
			get
			{
				return vecindades[ _i_ , _j_ ];
			}
		}

		protected double			FuncionVecindad(int _distancia_, double _radioVecindad_ )
		{
			double		fv;

			// This is a Gaussian of the distance, so d=1 and r=1 give exp(-0.5), about 0.61; when
			// both are zero the result is NaN, which is returned as 0.
			fv		= Math.Exp( -( Math.Pow( _distancia_ , 2 ) / ( 2 * Math.Pow( _radioVecindad_ , 2 ) ) ) );
			return double.IsNaN( fv ) ? 0 : fv;
		}
		
		protected double			RadioVecindad(int _iteracion_ , int _iteraciones_ , double _radio_ )
		{
			double		rv;

			// The radius falls linearly from radio at iteration 1 to 0 at the last iteration, so
			// radio 5 over 5 iterations gives 2.5 at iteration 3, and the result is floored at 1.
			rv		= ( ( -_radio_ ) * ( ( _iteracion_ - 1.0 ) / ( _iteraciones_ - 1.0 ) ) ) + _radio_;
			return rv < 1.0 ? 1.0 : rv;
		}
		
		protected abstract double	FactorAprendizaje(int _iteracion_ , int _iteraciones_ );

		public abstract void		InicializaVecindades(int _dMax_ , int _iteraciones_ );
		
		public abstract void		InicializaVecindades(int _dMax_ , int _iteracionInicial_ , int _iteracionFinal_);
	}
}
