/*
 * Caps the frame rate and maps Escape to quitting from scene 0, or to returning to scene 0 from
 * any other scene; GetInstancia lazily finds the scene instance.
 */
using UnityEngine;

public class AdministradorJuego : MonoBehaviour {
	
	private static AdministradorJuego Instancia;

	public AdministradorJuego()
    {
    }

	public static AdministradorJuego  GetInstancia(){
		if(Instancia == null){
			 Instancia = GameObject.FindObjectOfType<AdministradorJuego>();
		}
		return Instancia;
	}

	void Start()
    {
		Application.targetFrameRate = 30;
		// vSync is turned off because Unity ignores targetFrameRate while vSyncCount is above
		// zero.
		QualitySettings.vSyncCount= 0;
	}

    void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(Application.loadedLevel == 0){
				PlayerPrefs.SetInt("FirstRun", 0); //resetting variable of first run to mean app has restarted
				Application.Quit();
			}else{
				Application.LoadLevel(0);
			}
		}
	}
}
