using System;

/// <summary>
/// Resultado de un coche en la temporada. GameManager.cochesTemporada.Sort() los ordena por puntos
/// de la clasificación, el que más tiene primero.
/// </summary>
public class CocheTemporadaStats : IComparable<CocheTemporadaStats>
{
	public string nombreConductor;
	public int puntosClasificatoria;
	public int puntosCarrera;
	public string nombreEquipo;
	public string tiempoCarrera;
	public int posClasificatoria;
	public int posCarrera;
	public float tiempoCarreraFloat;

	public CocheTemporadaStats(string nombreConductor, int puntosClasificatoria, int puntosCarrera, string nombreEquipo, string tiempoCarrera, int posClasificatoria, int posCarrera, float tiempoCarreraFloat)
	{
		this.nombreConductor = nombreConductor;
		this.puntosClasificatoria = puntosClasificatoria;
		this.puntosCarrera = puntosCarrera;
		this.nombreEquipo = nombreEquipo;
		this.tiempoCarrera = tiempoCarrera;
		this.posClasificatoria = posClasificatoria;
		this.posCarrera = posCarrera;
		this.tiempoCarreraFloat = tiempoCarreraFloat;
	}

	public int CompareTo(CocheTemporadaStats otro)
	{
		if(otro == null)
		{
			return -1;
		}
		return otro.puntosClasificatoria.CompareTo(puntosClasificatoria);
	}
}
