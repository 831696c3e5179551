/// <summary>
/// Un logro (achievement) de GameManager.listaLogros: progreso, objetivo, textos y si ya se pagó su recompensa.
/// </summary>
public class Logro
{
	public int progression;
	public int objetivoProgression;
	// Logro de una sola carrera, elegible como reto diario
	public bool puedeSerDiario;
	public string title;
	public string description;
	// 1 cuando ya se ha pagado la recompensa
	public int rewarded;

	public Logro(int progression, int objetivoProgression, bool puedeSerDiario, string title, string description, int rewarded)
	{
		this.progression			= progression;
		this.objetivoProgression	= objetivoProgression;
		this.puedeSerDiario			= puedeSerDiario;
		this.title					= title;
		this.description			= description;
		this.rewarded				= rewarded;
	}
}
