/*
 * Shows the frame rate on the attached GUIText in red below 10, yellow below 30 and green
 * otherwise. Every updateInterval it starts a one-second sample and shows the value from the last
 * sample that finished, so the first reading shows 0.
 */
using UnityEngine;
using System.Collections;

public class MostrarFPS : MonoBehaviour
{
	public float updateInterval = 0.5F;
	
	private Temporizador cTemporizador;
	private float FPS;
	
	void Start()
	{
		if( !guiText )
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		cTemporizador = new Temporizador(updateInterval);
		cTemporizador.Iniciar();
	}

	void Update()
	{
		if(cTemporizador.PasoTiempo()){
			StartCoroutine(GetFPS());
			guiText.text = System.String.Format("{0:F2} FPS",FPS);
			if( FPS < 10 )
				guiText.material.color = Color.red;
			else 
				if ( FPS < 30 )
					guiText.material.color = Color.yellow;
			else
				guiText.material.color = Color.green;

			cTemporizador.Iniciar();
		}
	}

	private IEnumerator GetFPS(){
		float vNumeroFramesInicial = Time.frameCount;
		float vTiempoInicial = Time.time;
		yield return new WaitForSeconds(1);
		// Frames counted divided by seconds elapsed, e.g. 30 frames over 1.0 s gives 30.00.
		FPS = (Time.frameCount - vNumeroFramesInicial)/(Time.time - vTiempoInicial);
	}

}
