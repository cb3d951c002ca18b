/*
 * Chooses how LInfinito scores vectors whose maximum positions never coincide.
 */
using System;

namespace MineriaDatos.DistanciaMultidimensional
{
	[Serializable()]
	public enum ArgsDistType
	{
		UNO=1,
		MEAN=2,
		SINGLE=3,
		COMPLETE=4
	}
}
