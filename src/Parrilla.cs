/// <summary>
/// Una plaza de la parrilla de salida: el número del coche como texto ("0" = plaza vacía).
/// </summary>
public class Parrilla
{
	public string coche;

	public Parrilla(string coche)
	{
		this.coche = coche;
	}
}
