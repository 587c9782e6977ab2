/*
 * TipoBoton chooses what a tap does: resume, hide the tutorial objects and show Carga, or reload
 * scene 1. Each choice restores timeScale first.
 */
using System;
using UnityEngine;

[Serializable]
public class Continuar : MonoBehaviour
{
	public string TipoBoton;

	public GameObject Carga;

	public virtual void Start()
	{
	}

	public virtual void OnMouseUp()
	{
		if (TipoBoton == "Continuar")
		{
			Time.timeScale = 1f;
			active = false;
		}
		if (TipoBoton == "ContinuarAJuego")
		{
			// Find sees only active objects, so all three must be active here.
			GameObject.Find("TutoModel").active = false;
			GameObject.Find("Repetir").active = false;
			GameObject.Find("ContinuarJuego").active = false;
			Time.timeScale = 1f;
			Carga.active = true;
		}
		if (TipoBoton == "Repetir")
		{
			Time.timeScale = 1f;
			Application.LoadLevel(1);
		}
	}
}
