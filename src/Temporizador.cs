/*
 * Measures game time: PasoTiempo is true once Intervalo seconds of Time.time have passed since the
 * last Iniciar.
 */
using UnityEngine;

public class Temporizador {

	private float Intervalo;
	private float TiempoInicial;

	public Temporizador(float pIntervalo){
		Intervalo = pIntervalo;
	}

	public void Iniciar(){
		TiempoInicial = Time.time;
	}

	public bool PasoTiempo(){
		return Time.time - TiempoInicial >= Intervalo;
	}
}
