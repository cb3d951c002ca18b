/*
 * highType selects the height values and mapsType the colouring of a map; the same names have
 * different numbers in the two enums, so never cast one to the other.
 */
namespace SOMComponets.garderel
{
	public enum highType
	{
		UMATRIX = 0,
		FRECUENCIA = 1,
		QE = 2,
		VORONOIINDUCEDNET= 3,
		COMPONENTE = 4,
		WEIGHTEDUMATRIX = 5,
		SMOOTHVORONOIINDUCEDNET = 6
	}

	/// <summary>
	/// Formas de pintar en 3D el mapa.
	/// </summary>
	public enum mapsType
	{
		UMATRIX = 1,
		FRECUENCIA = 2,
		RGBCOLORS = 3,
		COMPONENTE = 4,
		QE = 5, 
		VORONOIINDUCEDNET = 6,
		WEIGHTEDUMATRIX = 7,
		SMOOTHVORONOIINDUCEDNET = 8
	}

	public enum ComponentMap
	{
		Comp1,
		Comp2,
		Comp3
	}
}
