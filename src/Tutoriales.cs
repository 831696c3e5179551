using UnityEngine;

/// <summary>
/// Panel de los tutoriales ("Logica_Juego/Canvas/Tutoriales"). RaceManager pone tuto1Final, tuto2Final o
/// iniciaTuto3 cuando acaba la carrera de Tuto1, Tuto2 o Tuto3. El panel final espera un toque y pasa al
/// tutorial siguiente (clave "Tutorial" 0, 1, 2, que lee StartGame) o, tras el tercero, da el tutorial por
/// acabado ("Tutorial" = 3) y va a la entrada.
/// </summary>
public class Tutoriales : MonoBehaviour
{
	public bool tuto1Final;
	public bool tuto2Final;
	public bool iniciaTuto3;

	public GameObject panelFinal;

	void Update()
	{
		if(!tuto1Final && !tuto2Final && !iniciaTuto3)
		{
			return;
		}

		if(panelFinal != null)
		{
			panelFinal.SetActive(true);
		}

		if(Input.GetMouseButtonDown(0) || InputManager.Aceptar() > 0)
		{
			Time.timeScale = 1f;
			if(tuto1Final)
			{
				GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Tuto2;
				PlayerPrefs.SetInt("Tutorial", 1);
				Application.LoadLevel("GameManager");
			}
			else if(tuto2Final)
			{
				GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Tuto3;
				PlayerPrefs.SetInt("Tutorial", 2);
				Application.LoadLevel("GameManager");
			}
			else
			{
				AcabaTutorial();
			}
			tuto1Final = false;
			tuto2Final = false;
			iniciaTuto3 = false;
		}
	}

	// Tras el tercero, o al saltar el tutorial (alerta "ExitTutorial"): se da por acabado, la carrera vuelve a ser Normal y se va a la entrada
	public void AcabaTutorial()
	{
		Time.timeScale = 1f;
		GameManager.Tipo_carrera_actual = GameManager.Tipos_Carrera.Normal;
		GameManager.tutorialAcabado = true;
		PlayerPrefs.SetInt("Tutorial", 3);
		Application.LoadLevel("Entrada");
	}
}
