/*
 * Holds a serializable three-dimensional coordinate in three public float fields.
 */
using System;
namespace SOMComponets.Util
{
	[global::System.Serializable]
	public class Point
	{
		public float x;
		public float y;
		public float z;
		public Point(float X, float Y, float Z)
		{
			x = X;
			y = Y;
			z = Z;
		}
	}
}
