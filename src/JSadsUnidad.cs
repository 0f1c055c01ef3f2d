/*
 * Initializes Unity Ads in Awake when the platform supports it; ponAnuncio shows an ad only if one
 * is ready and otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class JSadsUnidad : MonoBehaviour
{
	virtual public void Awake()
	{
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize("YOUR_GAME_ID", true);
		}
		else
		{
			Debug.Log("Platform not supported");
		}
	}
	
	virtual public void Start()
	{
	}
	
	virtual public void Update()
	{
	}
	
	virtual public void ponAnuncio()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
}
