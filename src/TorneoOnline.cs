/// <summary>
/// Datos del torneo online: los que manda el servidor (getInfoAndroid3.php) y nuestro resultado.
/// </summary>
public class TorneoOnline
{
	public static int Torneo_circuito;
	public static int Torneo_vueltas;
	public static int Torneo_premio;
	public static int torneo_lluvia;
	public static int torneo_noche;
	public static int Torneo_dificultad;
	// Porcentaje de jugadores a superar para ganar el premio
	public static int Torneo_porcentaje;

	public static int nuestraPosicionEnElTorneo;
	public static int nuestroPorcentajeEnElTorneo;
	public static int ultimoTorneoConPremioEntregado;
}
