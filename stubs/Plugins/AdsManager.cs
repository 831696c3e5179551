// Stand-in for the game's ad wrapper over the ad networks (an outside service): no ad is shown unless
// a test's own call to AdsManager.CargarAnuncios gives it some.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static List<string> Adslist = new List<string>();
	public static List<string> VAdslist = new List<string>();
	public static int porcentajeAnuncios;
	public static bool tengoAnuncioPendienteDeValidarPorPatrocinio;
	public static AdsManager AdsManagerScript;

	// Ads the networks have ready; each one shown is used up.
	static int intersticiales;
	static int videos;

	public static void CargarAnuncios(int numIntersticiales, int numVideos)
	{
		intersticiales = numIntersticiales;
		videos = numVideos;
	}

	void Awake()
	{
		AdsManagerScript = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool Hay_Intertitials()
	{
		return intersticiales > 0;
	}

	public bool Hay_videos()
	{
		return videos > 0;
	}

	public void PlayAIntertitial()
	{
		if (!Hay_Intertitials())
		{
			Debug.Log("AdsManager: no interstitial to show");
			return;
		}
		intersticiales--;
		Debug.Log("AdsManager: interstitial shown (" + string.Join(",", Adslist) + ")");
	}

	// Runs the callback with true once a video has been watched, with false when there is none.
	public IEnumerator PlayAVideo(string zona, Action<bool> callback)
	{
		if (!Hay_videos())
		{
			Debug.Log("AdsManager: no video to show");
			callback(false);
			yield break;
		}
		videos--;
		Debug.Log("AdsManager: video shown (" + string.Join(",", VAdslist) + ")");
		yield return null;
		callback(true);
	}
}
