/*
 * On start, fixes the main camera aspect ratio and initializes Unity Ads once per run: entering
 * scene 0 clears the counter, and the first entry into scene 1 after that sets it and initializes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class AutoScale : MonoBehaviour {
	public AutoScale()
    {
    }

	void Start(){
		Camera.main.aspect = 1280.0f/768.0f;
		if(Application.loadedLevel == 0){
			Constantes.NumeroAparicionesAds = 0;
		}
		if(Application.loadedLevel == 1 && Constantes.NumeroAparicionesAds == 0){
			Constantes.NumeroAparicionesAds = 1;
			Advertisement.Initialize("YOUR_ADS_GAME_ID", false);
		}
	}
	/// <summary>
	/// Scales later immediate-mode GUI from a design resolution, e.g. 1280x768 on a 2560x1536
	/// screen gives a ratio of (2, 2), doubling everything.
	/// </summary>
	public  static void AutoResize(int screenWidth, int screenHeight) {
		Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1.0f));
	}

	private IEnumerator MostrarAnuncios()
	{
		Advertisement.Initialize("YOUR_ADS_GAME_ID", false);
		while (!Advertisement.isReady()) {
			yield return new WaitForSeconds(1.0f);
		}
	}

}
