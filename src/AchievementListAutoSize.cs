/// <summary>
/// Datos de la lista de logros: cuántos hay (StartGame) y si hay que rehacerla tras cambiar de idioma
/// (RefrescarIdiomaActual).
/// </summary>
public class AchievementListAutoSize
{
	public static int numLogros;
	public static bool tengoQueRecargarListaLogros;
}
