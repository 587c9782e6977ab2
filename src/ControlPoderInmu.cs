using UnityEngine;
using System.Collections;

public class ControlPoderInmu : MonoBehaviour {

	//En este script desarrollo la habilidad de Quak de la inmunidad.
	public bool cargado;

	//Script de movimiento de Quak
	private Movement Player;
	//Script de Tutorial
	private TutoInicio Tutorial;
	//Icono de los poderes
	public Sprite[] Texturas;
	


	/// <summary>
	/// Animation shown in place of the icon for the three seconds after immunity is used.
	/// </summary>
	public SpriteRenderer Ani;

	void Start () {
		//Busca el objeto que contiene el script para que funcionen los poderes de Quak tanto con el tutorial como sin él.
		Tutorial = GameObject.Find("TutoModel").GetComponent<TutoInicio>();

		if(Tutorial.InTuto)
		Player = GameObject.Find("Quak").GetComponent<Movement>();
		else
		Player = GameObject.Find("Player").GetComponent<Movement>();
	}
	void Update(){
		//Cambio de imagen de icono de Inmunidad
		if (cargado){
			GetComponent<SpriteRenderer>().sprite = Texturas[0];
		}else{
			GetComponent<SpriteRenderer>().sprite = Texturas[1];
		}
	}
	void OnMouseUp(){
		if (cargado){
			Player.Inmunidad();
			// The coroutine keeps running on this object, so it must not be destroyed or disabled
			// within three seconds of use.
			StartCoroutine(Cambiar());
			cargado = false;
		}	
	}	

	IEnumerator Cambiar(){
		// The icon is hidden rather than swapped, so Update keeps setting its sprite while it is
		// invisible.
		GetComponent<SpriteRenderer>().enabled = false;
		Ani.enabled = true;
		yield return new WaitForSeconds(3);
		Ani.enabled = false;
		GetComponent<SpriteRenderer>().enabled = true;
	}
}
