/*
 * Loops the first track in pistas and plays sound effects from a CatalogoCanciones. GetInstance
 * lazily finds the scene instance.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class Reproductor : MonoBehaviour {
	
	public AudioClip[] pistas;
	public CatalogoCanciones SonidosJuego; 
	private float VolumenSonidos = 0.7f;
	
	
	public Reproductor()
    {
    }
	      
	private static Reproductor Instancia = null;
	
	public static Reproductor GetInstance(){
		if(Instancia == null){
			Instancia = GameObject.FindObjectOfType<Reproductor>();
		}
		return Instancia;
	}
    void Start()
    {
		// pistas needs at least one clip, or this indexing throws.
		audio.clip = pistas[0];
		audio.loop = true;
		audio.volume = 0.8f;
		audio.Play();
	}

	public void DetenerTodo(){
		audio.Stop();
	}
	public void ReproducirCorrecta(){
		ReproducirSonido(SonidosJuego.SonidoCorrecto);
	}

	public void ReproducirIncorrecta(){
		ReproducirSonido(SonidosJuego.SonidoIncorrecto);
	}

	private void ReproducirSonido(AudioClip Sonido){
		// PlayOneShot layers the effect at volume 0.7 over the looping track without replacing it.
		audio.PlayOneShot(Sonido, VolumenSonidos);		
	}

	public void ReproducirMordisco(){
		ReproducirSonido(SonidosJuego.SonidoMordisco);		
	}
}
