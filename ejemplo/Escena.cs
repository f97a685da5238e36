/*
 * Builds the scene in code and drives it from lines read on standard input, printing one status
 * line after each. Main registers Construir as Engine.BuildLevel, so the first load and every
 * later one, such as a queued Application.LoadLevel, rebuild the same three objects: the game
 * object with its manager, scaling, sound catalog and music player, an FPS text, and the button
 * creator. The first load uses the level in the first argument, or 1 when none is given.
 */
using System;
using UnityEngine;

// The start: builds the scene of every level in code and runs its frames from typed input.
public class Escena {

	private class Menu : MonoBehaviour {
		// Enables the creator after its Start, as the game's menu would.
		void Update(){
			gameObject.GetComponent<CreadorBotones>().enabled = true;
			// Disabling itself limits this to one Update, since Engine.Frame skips disabled
			// behaviours.
			enabled = false;
		}
	}

	public static void Construir(int pNivel){
		GameObject vJuego = new GameObject("Juego");
		vJuego.AddComponent<AdministradorJuego>();
		vJuego.AddComponent<AutoScale>();
		CatalogoCanciones vCatalogo = vJuego.AddComponent<CatalogoCanciones>();
		vCatalogo.SonidoCorrecto = new AudioClip { name = "Correcto" };
		vCatalogo.SonidoIncorrecto = new AudioClip { name = "Incorrecto" };
		vCatalogo.SonidoMordisco = new AudioClip { name = "Mordisco" };
		Reproductor vReproductor = vJuego.AddComponent<Reproductor>();
		vReproductor.pistas = new AudioClip[]{ new AudioClip { name = "Musica" } };
		vReproductor.SonidosJuego = vCatalogo;

		GameObject vFPS = new GameObject("FPS");
		vFPS.AddComponent<GUIText>();
		vFPS.AddComponent<MostrarFPS>();

		GameObject vCreador = new GameObject("Creador");
		vCreador.AddComponent<CreadorBotones>().PreBoton = new GameObject("PreBoton");
		vCreador.AddComponent<Menu>();
	}

	public static void Main(string[] pArgs){
		Engine.BuildLevel = Construir;
		Engine.Load(pArgs.Length > 0 ? int.Parse(pArgs[0]) : 1);
		string vLinea;
		// A line reading Escape presses that key for a single frame; any other line is seconds of
		// game time, so 0.5 at the default 1/60 step runs 30 frames.
		while(!Application.quit && (vLinea = Console.ReadLine()) != null){
			if(vLinea.Trim() == "Escape"){
				Input.keysDown.Add(KeyCode.Escape);
				Engine.Frame();
			}else{
				Engine.Run(double.Parse(vLinea));
			}
			GUIText vTexto = GameObject.FindObjectOfType<MostrarFPS>().guiText;
			AudioSource vMusica = Reproductor.GetInstance().audio;
			Console.WriteLine("level {0} | {1} {2} | score {3} | buttons {4} | music {5} {6} | aspect {7:F3}",
				Application.loadedLevel, vTexto.text, vTexto.material.color, Constantes.Score, Constantes.CantidadBotones,
				vMusica.clip?.name, vMusica.isPlaying ? "playing" : "stopped", Camera.main.aspect);
		}
	}
}
