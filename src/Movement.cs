/*
 * Moves the player sideways under a touch, plays sounds and applies the power-up effects. Update
 * drains or resets the immunity bar every frame, then, once the TutoModel tutorial has ended and
 * the finger is over the CubeT object, puts the character at the touch's x position. It also flips
 * the sprite toward the drag direction and drives the "Running" animator flag. ObjectMove calls
 * Inmunidad, Guantes and Corazon on pickups. Inmunidad starts the Inmunizar coroutine, which
 * switches the Inmune flag and the animator controller back after TiempoInmune seconds.
 */
using UnityEngine;
using System.Collections;

public class Movement : MonoBehaviour {

	Ray ray;
	// Para el movimiento
	private bool FacinRight = true;

	// Para las animaciones
	Animator anim;
	/// <summary>
	/// Time of the last frame with horizontal touch motion; Update clears "Running" once 0.15 s
	/// have passed since it and the finger is no longer on CubeT.
	/// </summary>
	float last;

	// Para las animaciones 
	public RuntimeAnimatorController[] PersonajeControla;

	// Pausa
	[HideInInspector]
	public bool Pausa;

	public AudioClip[] SonidosGolpe;
	public AudioClip[] SonidosPoder;

	// Poder inmunidad
	public bool Inmune;
	TutoInicio Tutorial;
	/// <summary>
	/// Seconds that Inmunizar waits before ending immunity.
	/// </summary>
	public float TiempoInmune;

	// Barra de inmunidad
	public GameObject BarraInmu;
	public SpriteRenderer BarraInmuS;

	// Array de puntos donde se instancia el poder de Guantes
	public GameObject[] PuntosGuantes;

	public GameObject PrGuantes;

	// Sonidos
	AudioSource SPoder;
	AudioSource SGolpe;
	AudioSource SCor;

	// Instancia de poder patos
	public GameObject Patos2;
	float TiempoInicio;
	float TiempoJugado;
	private Tocada Tc;

	public RaycastHit colision;

	// Use this for initialization
	void Start () 
	{
		anim = GetComponent<Animator> ();
		// GameObject.Find returns null when no object has the name, so the scene must contain
		// "TutoModel" and "CubeT" or these lines throw.
		Tutorial = GameObject.Find ("TutoModel").GetComponent<TutoInicio> ();
		Tc = GameObject.Find ("CubeT").GetComponent<Tocada> ();


		// Three separate sources, so hit, power and heart sounds can play over each other without
		// cutting one another off.
		SGolpe = gameObject.AddComponent("AudioSource") as AudioSource;
		SPoder = gameObject.AddComponent("AudioSource") as AudioSource;
		SCor = gameObject.AddComponent("AudioSource") as AudioSource;

		SGolpe.minDistance = 70;
		SPoder.minDistance = 60;
		SPoder.rolloffMode = AudioRolloffMode.Linear;
		SCor.minDistance = 60;
		SCor.rolloffMode = AudioRolloffMode.Linear;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Poder de inmunidad
		if(Inmune == true){
			BarraInmuS.enabled = true;
			// The bar shrinks by a fixed 0.0025 per frame, not per second: starting from 0.4594596
			// it reaches zero after about 184 frames, whatever TiempoInmune is.
			BarraInmu.transform.localScale -= new Vector3(0.0025f,0,0);
		}
		else{
			BarraInmuS.enabled = false;
			// Restores full size on every non-immune frame, so the next immunity starts with a
			// full bar.
			BarraInmu.transform.localScale = new Vector3(0.4594596f,0.6288174f,0);
		}
			
		if (!Tutorial.InTuto) 
		{
			if (Tc.Tocando) {
				if (Input.touchCount > 0) {
					if (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (0).phase == TouchPhase.Began) {
						if (Pausa == false) {
							// Touches in the top 100 pixels of the screen never move the
							// character.
							if (Input.GetTouch (0).position.y < Screen.height - 100) {
								Debug.Log (Input.GetTouch (0).position.x);
								ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
								// Only x changes; the character keeps its own y and z.
								transform.position = new Vector3 (ray.origin.x * 28, transform.position.y, transform.position.z);
								
							}
						}
					}
				}
				
				// Flips only when a drag of more than 0.2 pixels goes against the current facing;
				// smaller or same-direction motion just keeps "Running" on.
				if (Input.touchCount > 0 && Input.GetTouch (0).deltaPosition.x > 0.2f && FacinRight == false) {
					anim.SetBool ("Running", true);
					
					//Rotacion avatar
					Voltear ();
					last = Time.time;
				} else if (Input.touchCount > 0 && Input.GetTouch (0).deltaPosition.x < -0.2f && FacinRight == true) {
					anim.SetBool ("Running", true);
					
					//Rotacion avatar
					Voltear ();
					last = Time.time;
				} else if (Input.touchCount > 0 && Input.GetTouch (0).deltaPosition.x != 0) {
					anim.SetBool ("Running", true);
					last = Time.time;
				}
			}
		
			// Para las animaciones
			if (Time.time - last > 0.15f && anim.GetBool ("Running") == true && Tc.Tocando == false)
			{
				anim.SetBool ("Running", false);
			}
		}
	}

	// Funcion de voltear
	void Voltear()
	{
		// Revertimos
		FacinRight = !FacinRight;
		
		Vector3 Escala = transform.localScale;
		// Negating the x scale mirrors the sprite and all its children.
		Escala.x *= -1;
		transform.localScale = Escala;
	}

	// Funciones de colision
	void OnTriggerEnter2D(Collider2D Objeto)
	{

		if (Objeto.gameObject.tag == "Item") 
		{
			// Integer Random.Range excludes the upper bound, so any clip in the array can be
			// picked.
			SGolpe.clip = SonidosGolpe[Random.Range(0,SonidosGolpe.Length)];
			SGolpe.Play();
		}
	}

	// Funciones de poderes
	public void Inmunidad()
	{

		SPoder.clip = SonidosPoder [0];

		Inmune = true;
		SPoder.Play ();
		// Controller 1 is shown while immune; Inmunizar puts back controller 0.
		GetComponent<Animator> ().runtimeAnimatorController = PersonajeControla[1];
		StartCoroutine (Inmunizar ());
	}

	public void Guantes()
	{
		SPoder.clip = SonidosPoder [1];
		SPoder.Play ();
		// One glove spawns at each of the first two points, so PuntosGuantes needs at least two
		// entries.
		Instantiate(PrGuantes, PuntosGuantes[0].transform.position, transform.rotation);
		Instantiate(PrGuantes, PuntosGuantes[1].transform.position, transform.rotation);
	}
	public void Corazon()
	{
		SCor.clip = SonidosPoder [2];
		SCor.Play ();
	}

	IEnumerator Inmunizar()
	{
		// WaitForSeconds uses scaled time, so the wait stops while Time.timeScale is 0.
		yield return new WaitForSeconds (TiempoInmune);
		GetComponent<Animator> ().runtimeAnimatorController = PersonajeControla[0];
		Inmune = false;
	}
	void OnLevelWasLoaded(int level)
	{
		TiempoInicio = Time.time;
	}
}
