/*
 * Runs the same timed four-step reveal as AnimarBarra, but loads this instance's own Escena field
 * and does no tutorial or preference handling.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimarBarraJuego : MonoBehaviour
{
	public GameObject[] Objetos;

	public int Escena;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		StartCoroutine_Auto(Cargar());
	}

	/// <summary>
	/// Objetos needs at least four entries. The load happens about 2.9 seconds after the coroutine
	/// starts.
	/// </summary>
	public virtual System.Collections.IEnumerator Cargar()
	{
		yield return new WaitForSeconds(0.2f);
		Objetos[0].active = true;
		yield return new WaitForSeconds(0.2f);
		Objetos[1].active = true;
		yield return new WaitForSeconds(0.2f);
		Objetos[2].active = true;
		yield return new WaitForSeconds(0.2f);
		yield return new WaitForSeconds(0.1f);
		Objetos[3].active = true;
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(Escena);
	}
}
