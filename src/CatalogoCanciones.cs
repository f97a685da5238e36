/*
 * Holds three editor-assigned sound-effect clips that Reproductor plays.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class CatalogoCanciones : MonoBehaviour {

	public AudioClip SonidoCorrecto;
	public AudioClip SonidoIncorrecto;
	public AudioClip SonidoMordisco;

	
	public CatalogoCanciones(){
	}
}
