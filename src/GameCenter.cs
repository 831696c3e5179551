using UnityEngine;

/// <summary>
/// El servicio de sesión y logros (Google Play Games) a través de Social. Va en el objeto "GCManager" de
/// la escena inicial y vive entre escenas.
/// </summary>
public class GameCenter : MonoBehaviour
{
	public static GameCenter GameCenterScript;

	void Awake()
	{
		GameCenterScript = this;
		DontDestroyOnLoad(gameObject);
	}

	// percent de 0 a 100
	public void Report_Achievement_GooglePlay(string id, int percent)
	{
		Social.ReportProgress(id, percent, delegate(bool ok) {
			if (!ok) Debug.LogWarning("GameCenter: no se pudo informar el logro " + id);
		});
	}

	// Las estrellas totales
	public void Report_LeaderBoard(int score)
	{
		string tabla = StartGame.MiniBikers ? "LEADERBOARD_ID_MB" : "LEADERBOARD_ID_MD";
		Social.ReportScore(score, tabla, delegate(bool ok) {
			if (!ok) Debug.LogWarning("GameCenter: no se pudo enviar la puntuación " + score);
		});
	}

	public void Ver_logros_GooglePLay()
	{
		Social.ShowAchievementsUI();
	}

	public void ConectarAGooglePlayGames()
	{
		Social.localUser.Authenticate(delegate(bool ok) {
			if (ok)
			{
				GameManager.estoyActivadoEnGooglePlayGames = 1;
				PlayerPrefs.SetString("GooglePlayUserName", Social.localUser.userName);
			}
		});
	}

	public void DesconectarDeGooglePlayGames()
	{
		GameManager.estoyActivadoEnGooglePlayGames = 0;
	}
}
