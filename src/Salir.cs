/*
 * Escape or Jump pauses the game with timeScale 0, shows the exit panel and hides the other
 * controls. Tapping a panel button quits when Tipo is Si, and otherwise undoes the pause.
 */
using System;
using UnityEngine;

[Serializable]
public class Salir : MonoBehaviour
{
	public GameObject TexturasSalir;

	public GameObject[] TexturasInfYSon;

	public string Tipo;

	public SpriteRenderer PlayerS;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// TexturasInfYSon needs two entries, or three for Dificil. PlayerS is hidden for Dificil
		// and G, and shown again for Dificil and NoG.
		if (Input.GetKey(KeyCode.Escape) || Input.GetButtonDown("Jump"))
		{
			Time.timeScale = 0f;
			TexturasSalir.active = true;
			TexturasInfYSon[0].active = false;
			TexturasInfYSon[1].active = false;
			if (Tipo == "Dificil")
			{
				TexturasInfYSon[2].active = false;
				PlayerS.enabled = false;
			}
			if (Tipo == "G")
			{
				PlayerS.enabled = false;
			}
		}
	}

	public virtual void OnMouseUp()
	{
		if (Tipo == "Si")
		{
			Application.Quit();
		}
		else
		{
			Time.timeScale = 1f;
			TexturasSalir.active = false;
			TexturasInfYSon[0].active = true;
			TexturasInfYSon[1].active = true;
			if (Tipo == "Dificil")
			{
				TexturasInfYSon[2].active = true;
				PlayerS.enabled = true;
			}
			if (Tipo == "NoG")
			{
				PlayerS.enabled = true;
			}
		}
	}
}
