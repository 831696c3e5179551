/// <summary>
/// El reto diario: uno de los logros marcados como elegibles para diario. GetSetPlayerPrefs carga su
/// índice ("indiceLogroDaily") y si ya se ha pagado ("logroDailyCompletado").
/// </summary>
public class DailyAchievement
{
	public static int indiceLogroDaily = -1;
	public static Logro logroActual;
	public static bool logroDailyCompletado;

	// El siguiente logro (después del actual) elegible para diario y aún sin completar
	public static int dameSiguienteRetoDiarioDisponible()
	{
		int total = GameManager.listaLogros.Count;
		for (int k = 1; k <= total; k++)
		{
			int i = (indiceLogroDaily + k) % total;
			Logro logro = GameManager.listaLogros[i];
			if (logro.puedeSerDiario && logro.progression < logro.objetivoProgression)
				return i;
		}
		return 0;
	}
}
