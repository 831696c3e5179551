using UnityEngine;

/// <summary>
/// El usuario del torneo online: el jugador conectado al servicio de juego (Social.localUser, que
/// GameCenter conecta).
/// </summary>
public class UsuarioOnline
{
	public static string User_id
	{
		get { return Social.localUser.id; }
	}

	public static string User_name
	{
		get { return Social.localUser.userName; }
	}
}
