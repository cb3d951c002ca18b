using System;

namespace MineriaDatos.Matrices
{
	/// <summary>
	/// Matriz de números reales. Las operaciones devuelven una matriz nueva y lanzan
	/// ArgumentException cuando los tamaños no concuerdan.
	/// </summary>
	[Serializable]
	public class Matriz
	{
		private double[,] elementos;

		// Constructores

		// Matriz cuadrada de n x n con ceros.
		public Matriz(int _n_) : this(_n_, _n_) {}

		public Matriz(int _renglones_, int _columnas_)
		{
			elementos = new double[_renglones_, _columnas_];
		}

		// Vector renglón de 1 x n.
		public Matriz(double[] _vector_)
		{
			elementos = new double[1, _vector_.Length];
			for (int j = 0; j < _vector_.Length; j++)
				elementos[0, j] = _vector_[j];
		}

		// Cada arreglo es un renglón; las columnas se toman del primero.
		public Matriz(double[][] _renglones_)
		{
			int columnas = _renglones_.Length == 0 ? 0 : _renglones_[0].Length;

			elementos = new double[_renglones_.Length, columnas];
			for (int i = 0; i < _renglones_.Length; i++)
				for (int j = 0; j < columnas; j++)
					elementos[i, j] = _renglones_[i][j];
		}

		// Accesores

		public double this[int _renglon_, int _columna_]
		{
			get { return elementos[_renglon_, _columna_]; }
			set { elementos[_renglon_, _columna_] = value; }
		}

		public int Renglones { get { return elementos.GetLength(0); } }

		public int Columnas { get { return elementos.GetLength(1); } }

		// Métodos

		public Matriz Transpuesta()
		{
			Matriz T = new Matriz(Columnas, Renglones);
			for (int i = 0; i < Renglones; i++)
				for (int j = 0; j < Columnas; j++)
					T[j, i] = this[i, j];
			return T;
		}

		public Matriz PorEscalar(double _escalar_)
		{
			Matriz A = new Matriz(Renglones, Columnas);
			for (int i = 0; i < Renglones; i++)
				for (int j = 0; j < Columnas; j++)
					A[i, j] = this[i, j] * _escalar_;
			return A;
		}

		public static Matriz operator +(Matriz _A_, Matriz _B_)
		{
			if (_A_.Renglones != _B_.Renglones || _A_.Columnas != _B_.Columnas)
				throw new ArgumentException("Las matrices no tienen el mismo tamaño.");

			Matriz C = new Matriz(_A_.Renglones, _A_.Columnas);
			for (int i = 0; i < C.Renglones; i++)
				for (int j = 0; j < C.Columnas; j++)
					C[i, j] = _A_[i, j] + _B_[i, j];
			return C;
		}

		public static Matriz operator -(Matriz _A_, Matriz _B_)
		{
			return _A_ + _B_.PorEscalar(-1);
		}

		// Producto matricial: (m x n)(n x p) da m x p, con C[i,j] la suma de A[i,k]*B[k,j].
		public static Matriz operator *(Matriz _A_, Matriz _B_)
		{
			if (_A_.Columnas != _B_.Renglones)
				throw new ArgumentException("Las columnas de la primera matriz no igualan los renglones de la segunda.");

			Matriz C = new Matriz(_A_.Renglones, _B_.Columnas);
			for (int i = 0; i < C.Renglones; i++)
				for (int j = 0; j < C.Columnas; j++)
					for (int k = 0; k < _A_.Columnas; k++)
						C[i, j] += _A_[i, k] * _B_[k, j];
			return C;
		}
	}
}
