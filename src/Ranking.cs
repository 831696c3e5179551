/// <summary>
/// Una fila del ranking del torneo online (getRanking.php): posición, nick, tiempo en milisegundos y coche.
/// </summary>
public class Ranking
{
	public int rankUserTop;
	public string nameUserTop;
	public int timeUserTop;
	public int cocheUserTop;

	public Ranking(int rank, string nick, int tiempo, int coche)
	{
		rankUserTop		= rank;
		nameUserTop		= nick;
		timeUserTop		= tiempo;
		cocheUserTop	= coche;
	}
}
