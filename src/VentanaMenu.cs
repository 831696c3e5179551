using UnityEngine;

/// <summary>
/// Una ventana que MenuEntrada abre sobre el menú (la configuración, el reto diario): Atras la cierra y
/// vuelve a mostrar el menú.
/// </summary>
public class VentanaMenu : MonoBehaviour
{
	public void Atras()
	{
		if (GameManager.Sonido_Status)
			AudioManager.AudioM.PlayAudio("Back", 1.0f, 1.0f);

		gameObject.SetActive(false);
		MenuEntrada.MenuEntradaScript.gameObject.SetActive(true);
		GameManager.buttonBackState = 100;
	}
}
