/*
 * Moves the glove upward at vel units per second and destroys it when it touches a "LimiteGuantes"
 * trigger.
 */
using UnityEngine;

public class SubirGuantes : MonoBehaviour {

	public float vel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(0,vel * Time.deltaTime,0);
	}
	void OnTriggerEnter2D(Collider2D Objeto)
	{
		if (Objeto.gameObject.tag == "LimiteGuantes") 
		{
			Destroy (gameObject);
		}
	}
}
