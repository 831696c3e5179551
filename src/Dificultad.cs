/// <summary>
/// La dificultad de una plaza de la parrilla: niveles que se suman a las estadísticas de ese coche de la IA.
/// </summary>
public class Dificultad
{
	public int coche;

	public Dificultad(int coche)
	{
		this.coche = coche;
	}
}
