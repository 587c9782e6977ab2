/*
 * Controls one falling item. It drops at up to 5.3 units per second and, on touching the player or
 * a glove, applies its effect according to its flags. Indestruible items cost a life, explode and
 * vibrate the device. Bonus and Poder items charge the immunity or glove buttons. Corazon items
 * add a life. Any other item adds to the score and explodes. The effects go through the shared
 * Instancia object and the player's Movement, which is looked up again every frame.
 */
using UnityEngine;

public class ObjectMove : MonoBehaviour {


	// Variables
	public float vel;
	Vector3 StartPositio;
	public Sprite image;
	public RuntimeAnimatorController controlador;
	public Sprite imagenExplo;
	public RuntimeAnimatorController controladorEx;
	GameObject Inst;
	Instancia Instancia;
	public bool Indestruible;
	public bool Bonus;
	public bool Poder;
	public bool Corazon;

	// Instancia
	GameObject PrefabExplo;
	private Explosion ScriptExplo;

    public ControlPoderGua CG;
    public ControlPoderInmu CI;

	Movement Player;
	TutoInicio Tutorial;

	// Use this for initialization
	void Start () {

		GetComponent<SpriteRenderer>().sprite = image;
		GetComponent<Animator>().runtimeAnimatorController = controlador;

		Instancia = GameObject.Find ("Instances").GetComponent<Instancia> ();
		Inst = GameObject.Find ("Instances");

		PrefabExplo = GameObject.FindGameObjectWithTag ("Explosion");

        CI = GameObject.Find("BInmu").GetComponent<ControlPoderInmu>();
        CG = GameObject.Find("BPoder").GetComponent<ControlPoderGua>();

		Tutorial = GameObject.Find ("TutoModel").GetComponent<TutoInicio> ();
	}

	void Awake()
	{
		// Guardamos su posicion inicial
		StartPositio = transform.position;
		StartPositio.y = StartPositio.y + 2;
	}
	// Update is called once per frame
	void Update ()
	{
		if (Tutorial.InTuto == true) 
		{
			// The player is "Quak" during the tutorial and "Player" afterwards; OnTriggerEnter2D
			// reads Inmune from whichever was found last.
			Player = GameObject.Find ("Quak").GetComponent<Movement> ();
			}
		if (Tutorial.InTuto == false) 
		{
			Player = GameObject.Find ("Player").GetComponent<Movement> ();
		}

		// Caps the fall speed at 5.3 units per second, however high vel was set.
		if(vel >= 5.3f)
		{
			vel = 5.3f;
		}
		
 		transform.Translate(0,vel * Time.deltaTime *-1,0);
	
	}

	// Funciones de colision
	void OnTriggerEnter2D(Collider2D Objeto)
	{
		// The branches are checked in order and only the first match runs. An indestructible item
		// touched while immune, or hit by a glove, falls through to the scoring branch instead of
		// costing a life.
		if (Objeto.gameObject.tag == "Player" && Indestruible == true && Player.Inmune == false) 
		{
			// Desactivamos su trigger
			var collider = gameObject.GetComponent<CircleCollider2D>();
			// Turns off the collider so the trigger cannot fire again before Destroy takes effect
			// at the end of the frame.
			collider.enabled = false;

			// Restamos vida
			Inst.GetComponent<Instancia> ().Vida--;



			GameObject Explosion = Instantiate (PrefabExplo, transform.position, transform.rotation) as GameObject;
			
			ScriptExplo = Explosion.GetComponent<Explosion> ();
			ScriptExplo.enabled = true;
			
			Explosion.GetComponent<Explosion>().imagenExplo = imagenExplo;
			
			Explosion.GetComponent<Animator>().runtimeAnimatorController = controladorEx;


				
			// Destruimos el objeto
			Destroy (gameObject);
			// Instancia.Damage runs only while Instancia.CCaras is false; the life is taken away
			// in either case.
			if(Instancia.CCaras == false)
			{
				Instancia.Damage();
			}
			Handheld.Vibrate();
		}
		else if(Objeto.gameObject.tag == "Player" && Bonus == true && Player.Inmune == false)
		{
			Player.Corazon();
			// Marks the immunity button as charged; during the tutorial immunity is also applied
			// at once.
			CI.cargado = true;
			if(Tutorial.InTuto == true)
			{
				Player.Inmunidad();
			}
			// Desactivamos su trigger
			var collider = gameObject.GetComponent<CircleCollider2D>();
			collider.enabled = false;

			// Destruimos el objeto
			Destroy (gameObject);
		}
		else if(Objeto.gameObject.tag == "Player" && Poder == true && Player.Inmune == false)
		{
			Player.Corazon();
			// Same as the bonus branch, but charges the glove button and, in the tutorial, fires
			// the gloves at once.
			CG.cargado = true;
			if(Tutorial.InTuto == true)
			{
				Player.Guantes();
			}
			// Desactivamos su trigger
			var collider = gameObject.GetComponent<CircleCollider2D>();
			collider.enabled = false;

			// Destruimos el objeto
			Destroy (gameObject);
		}
		else if (Objeto.gameObject.tag == "Player" && Corazon == true) 
		{
			// A heart adds a life even while the player is immune, because this branch does not
			// check Inmune.
			Instancia.Vida += 1;

			Player.Corazon();
			// Desactivamos su trigger
			var collider = gameObject.GetComponent<CircleCollider2D>();
			collider.enabled = false;
			// Destruimos el objeto
			Destroy (gameObject);
		}
		else if (Objeto.gameObject.tag == "Player" || Objeto.gameObject.tag == "Guante") {
						// Desactivamos su trigger
						var collider = gameObject.GetComponent<CircleCollider2D> ();

						collider.enabled = false;

			// Sumamos puntuacion
			Inst.GetComponent<Instancia> ().PuntuacionObjetos += 1;
						
			// Destruimos el objeto
			Destroy (gameObject);

						GameObject Explosion = Instantiate (PrefabExplo, transform.position, transform.rotation) as GameObject;

						ScriptExplo = Explosion.GetComponent<Explosion> ();
						ScriptExplo.enabled = true;

						Explosion.GetComponent<Explosion> ().imagenExplo = imagenExplo;

						Explosion.GetComponent<Animator> ().runtimeAnimatorController = controladorEx;

						Destroy (gameObject);
				}
		else if(Objeto.gameObject.tag == "Finish")
		{
			Destroy (gameObject);
		}
	}
}
