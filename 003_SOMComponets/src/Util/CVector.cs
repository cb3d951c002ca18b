using System;


namespace SOMComponets.Util
{
	/// <summary>
	/// 3D vector of floats used for drawing; every operator returns a new instance and leaves both
	/// operands unchanged.
	/// </summary>
	[Serializable]
	public class CVector
	{
		public float x, y, z;

		public CVector()
		{
			this.x = 0.0f; this.y = 0.0f; this.z = 0.0f;
		}

		public CVector(float X, float Y, float Z)
		{ 
			x = X; y = Y; z = Z;
		}
		public CVector(float X, float Y) { x = X; y = Y; z = 0; }
		public CVector(Point p)
		{
			this.x = p.x; this.y = p.y; this.z = p.z;
		}
		/// <summary>
		/// Only arrays of length 2 or 3 are read; a length-2 array gives z = 0, and any other
		/// length leaves all three fields at 0.
		/// </summary>
		public CVector(double[]p)
		{
			if(p.Length==3)
			{
				this.x=(float)p[0]; this.y=(float)p[1]; this.z=(float)p[2];
			}
			else if(p.Length == 2)			
			{
				this.x=(float)p[0]; this.y=(float)p[1]; this.z=0;
			}
			
		}

		/* Calcula la magnitud del vector */
		public double magnitude()
		{
			return Math.Sqrt(Math.Pow(x, 2.0) + Math.Pow(y, 2.0) + Math.Pow(z, 2.0));
		}

		/// <summary>
		/// Squared length, which avoids the square root when only comparing lengths.
		/// </summary>
		public double magnitude2()
		{
			return Math.Pow(x, 2.0) + Math.Pow(y, 2.0) + Math.Pow(z, 2.0);
		}

		/* Operadores */

		// El operador + añade 2 vectores y devuelve el resultado
		public static CVector operator + (CVector vVector, CVector vVector1) 
		{
			return new CVector(vVector.x + vVector1.x, vVector.y + vVector1.y, vVector.z + vVector1.z);
		}

		// El operador - resta 2 vectores y devuelve el resultado
		public static CVector operator - (CVector vVector, CVector vVector1) 
		{
			return new CVector(vVector.x - vVector1.x, vVector.y - vVector1.y, vVector.z - vVector1.z);
		}

		// El operador * multiplica el vector por un número y devuelve el resultado
		public static CVector operator * (CVector vVector, float num) 
		{
			return new CVector(vVector.x * num, vVector.y * num, vVector.z * num);
		}
	
		// El operador / divide el vector entre un número y devuelve el resultado
		public static CVector operator / (CVector vVector, float num) 
		{
			return new CVector(vVector.x / num, vVector.y / num, vVector.z / num);
		}

		
		// Devuelve el vector resultante del cruce de los 2 vectores enviados
		public static CVector Cross(CVector vVector1, CVector vVector2)
		{
			CVector vNormal = new CVector();

			vNormal.x = ((vVector1.y * vVector2.z) - (vVector1.z * vVector2.y));
			vNormal.y = ((vVector1.z * vVector2.x) - (vVector1.x * vVector2.z));
			vNormal.z = ((vVector1.x * vVector2.y) - (vVector1.y * vVector2.x));			
			return vNormal;
		}

		//Calcula la magnitud (longitud) del vector
		public static float Magnitude(CVector vNormal)
		{
			return (float)Math.Sqrt((vNormal.x * vNormal.x) +(vNormal.y * vNormal.y) +(vNormal.z * vNormal.z));
		}

		//Normaliza el vector
		public static CVector Normalize(CVector vVector)
		{

			// A zero vector gives magnitude 0, so the division yields NaN or infinity in every
			// component rather than throwing.
			float magnitude = CVector.Magnitude(vVector);				
			vVector = (vVector / magnitude );
			return vVector;
		}

		/// <summary>
		/// Always three entries, even when the vector came from a 2D source, in which case z is 0.
		/// </summary>
		public double[] toDoubleArray()
		{
			double[] d=new double[3];
			d[0]=this.x;
			d[1]=this.y;
			d[2]=this.z;
			
			return d;
		}
	}
}
