using UnityEngine;

/// <summary>
/// Música y efectos del juego por nombre de clip. Va en la escena inicial y vive entre escenas. La escena
/// le asigna dos AudioSource (musica y efectos) y las listas de clips; el objeto lleva también el
/// AudioListener de los menús. La música suena mientras GameManager.Musica_Status está activo y los
/// efectos mientras lo está GameManager.Sonido_Status.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager AudioM;

	public AudioSource musica;
	public AudioSource efectos;
	public AudioClip[] clipsMusica;		// "Menu", "InGame"
	public AudioClip[] clipsEfectos;	// "Click", "Back", "Semaforo", "SemaforoStart", "Star", "Final_Primero"...

	void Awake()
	{
		AudioM = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		musica.mute = !GameManager.Musica_Status;
		efectos.mute = !GameManager.Sonido_Status;
	}

	private AudioClip BuscaClip(AudioClip[] lista, string nombre)
	{
		for (int i = 0; i < lista.Length; i++)
		{
			if (lista[i] != null && lista[i].name == nombre)
			{
				return lista[i];
			}
		}
		Debug.LogWarning("AudioManager: no hay clip " + nombre);
		return null;
	}

	// Si ya está sonando ese mismo clip sigue sin empezar de nuevo
	public void PlayMusic(string clip, float volumen, float pitch)
	{
		AudioClip nuevo = BuscaClip(clipsMusica, clip);
		if (nuevo == null)
		{
			return;
		}
		musica.volume = volumen;
		musica.pitch = pitch;
		if (musica.clip == nuevo && musica.isPlaying)
		{
			return;
		}
		musica.clip = nuevo;
		musica.loop = true;
		musica.Play();
	}

	public void PlayAudio(string clip, float volumen, float pitch)
	{
		AudioClip efecto = BuscaClip(clipsEfectos, clip);
		if (efecto == null)
		{
			return;
		}
		efectos.volume = volumen;
		efectos.pitch = pitch;
		efectos.PlayOneShot(efecto);
	}

	public void StopMusic()
	{
		musica.Stop();
	}

	public void PauseMusic()
	{
		musica.Pause();
	}

	public void ResumeMusic()
	{
		musica.UnPause();
	}

	public void PitchMusic(float pitch)
	{
		musica.pitch = pitch;
	}

	// En carrera escucha la cámara del coche
	public void DisableListener()
	{
		AudioListener escucha = GetComponent<AudioListener>();
		if (escucha != null)
		{
			escucha.enabled = false;
		}
	}
}
