/*
 * Shows the explosion sprite at start, then removes the object after 0.4 seconds.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	//Animacion de la explosión
	public Sprite imagenExplo;

	void Start () {
		GetComponent<SpriteRenderer>().sprite = imagenExplo;
	}
	
	void Update () {
		Destroy(gameObject, 0.4f);
	}
}
