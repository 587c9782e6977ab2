/*
 * Tocando is true while the pointer is over this object's collider; Movement only applies touch
 * movement while it is set.
 */
using UnityEngine;

public class Tocada : MonoBehaviour {

	public bool Tocando;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter()
	{
		Tocando = true;
	}

	void OnMouseExit()
	{
		Tocando = false;
	}
}
