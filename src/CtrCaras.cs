/*
 * Hides its own GameObject timeespera seconds (0.4 by default) after Update starts Esperar.
 */
using System;
using UnityEngine;

[Serializable]
public class CtrCaras : MonoBehaviour
{
	public float timeespera;

	public CtrCaras()
	{
		timeespera = 0.4f;
	}

	public virtual void Update()
	{
		StartCoroutine_Auto(Esperar());
	}

	public virtual System.Collections.IEnumerator Esperar()
	{
		yield return new WaitForSeconds(timeespera);
		gameObject.active = false;
	}
}
