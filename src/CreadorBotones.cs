/*
 * Spawns each round's buttons at distinct random slots taken from eight fixed positions, four per
 * side. A new round starts when CantidadBotones reaches zero. The spawner destroys itself once
 * Corriendo is false. Rounds gain about one button every ten rounds, up to four.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class CreadorBotones : MonoBehaviour {

	public GameObject Boton;
	public GameObject PreBoton;
	private int[] Randoms = new int[8];
	private int[] PosX = new int[]{-9, -9, -9, -9, 9, 9, 9, 9};
	private float[] PosY= new float[]{-4.5f,-1.5f,1.5f, 4.5f, -4.5f, -1.5f,1.5f, 4.5f};
	private float NumBotones = 1;

	void Start () {
		Constantes.Reiniciar();
		// The component starts disabled, so Update only runs after something re-enables it.
		enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!Constantes.Corriendo){
			enabled = false;
			Destroy (gameObject);
		}
		// CrearBotones sets CantidadBotones before its first yield, so this check fails on the
		// next frame and each round starts only one coroutine.
		if(Constantes.CantidadBotones <= 0){
			// Correctos is -1 after Reiniciar, so the first round awards no point.
			if(Constantes.Correctos == 0){
				Constantes.AumentarScore();
			}
			StartCoroutine(CrearBotones());
		}
	}

	private IEnumerator CrearBotones(){
		Constantes.CantidadBotones = (int)NumBotones;
		Constantes.Correctos = Constantes.CantidadBotones;

		yield return new WaitForSeconds(0.5f);

		// Mover el objeto en la posicion del origen y por delante de los botones
		transform.localPosition = Vector3.zero;
		transform.SetLocalPositionZ(5.0f);

		//Crear los botones
		for (int i = 0; i < (int)NumBotones; i++) {
			int vRandom = getRandom(i);
			CrearObjeto(PreBoton, new Vector3(PosX[vRandom],PosY[vRandom] , -2));
			yield return new WaitForSeconds(0.15f);
		}
		IncrementarBotones();
	}

	private GameObject CrearObjeto(GameObject pObjeto, Vector3 pPosicion){
		GameObject vObjetoCreado = (GameObject)Instantiate(pObjeto);
		vObjetoCreado.transform.parent = transform;
		vObjetoCreado.transform.localPosition = pPosicion;
		return vObjetoCreado;
	}
	private void IncrementarBotones(){
		if(NumBotones < 4){
			NumBotones = NumBotones + 0.1f; 
		}
	}

	private int getRandom(int pPosicionRandom){
		int vRandom = 0;
		while(true){
			vRandom = UnityEngine.Random.Range(0, 8);
			if(ComprobarRandom(vRandom, pPosicionRandom)){
				break;
			}
		}
		return vRandom;
	}
	/// <summary>
	/// A duplicate is still stored, but the next attempt overwrites it, so earlier slots stay
	/// distinct. At most four of the eight values are needed, so getRandom always ends.
	/// </summary>
	private bool ComprobarRandom(int pNumero, int pPosicionRandom){
		bool vExiste= false;
		for (int i = 0; i < pPosicionRandom; i++) {
			vExiste = Randoms[i] == pNumero;
			if(vExiste){
				break;
			}
		}
		Randoms[pPosicionRandom] = pNumero;
		return !vExiste;
	}
}
