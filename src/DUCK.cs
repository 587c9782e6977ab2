using UnityEngine;

public class DUCK : MonoBehaviour {

	//Control de los patos
	public float speed;
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	public int limite;

	//Script de instancia
	private Instancia Instancia;
	//Sonidos del pato
	private AudioSource SGolpe;
	public AudioClip[] Sonidos;
	public AudioClip Point;
	//Control de muerte
	private bool Muerto;


	void Start () {
		//Busco el objecto
		Instancia = GameObject.Find("Instances").GetComponent<Instancia>();

		//Crea el AudioSource
		SGolpe = gameObject.AddComponent<AudioSource>();
		//Modificación de emisión del sonido
		SGolpe.rolloffMode = AudioRolloffMode.Linear;
		// With linear rolloff the hit sound stays at full volume within 50 units.
		SGolpe.minDistance = 50;
	}
	void Update () {
		if (!Muerto){
		transform.Translate(new Vector3(speed * Time.deltaTime,0f,0f));
		}
		if (Muerto){
			// Falls at 4 units per second regardless of speed.
			transform.Translate(new Vector3(0f,-2 * Time.deltaTime * 2,0f));
		}

	}

	//Detecta las colisiones del pato
	void OnTriggerEnter2D(Collider2D Objeto){
		if(Objeto.tag == "Item"){
			PolygonCollider2D Colision = gameObject.GetComponent<PolygonCollider2D>();
			// The collider is turned off so one duck cannot be hit twice or reach the finish
			// trigger while falling.
			Colision.enabled = false;
			SGolpe.clip = Sonidos[Random.Range(0,Sonidos.Length)];
			SGolpe.Play();
			// The 0.8 second delay leaves the hit sound time to play before the object goes.
			Destroy(gameObject,0.8f);
			Muerto = true;


		}
		if (Objeto.gameObject.tag == "FinishPato"){
			// Ducks that escape still call SumarPunto.
			Instancia.SumarPunto();
			Destroy(gameObject);
		}
	}
}
