/*
 * Each frame, shows TexturaEsp or TexturaIng to match IdiomaMain.IdiomaActual; any other value
 * keeps the current sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class CambiarTextIdioma : MonoBehaviour
{
	public Sprite TexturaIng;

	public Sprite TexturaEsp;

	public SpriteRenderer SR;

	public virtual void Start()
	{
		SR = gameObject.GetComponent<SpriteRenderer>();
	}

	public virtual void Update()
	{
		if (IdiomaMain.IdiomaActual == "Esp")
		{
			SR.sprite = TexturaEsp;
		}
		else if (IdiomaMain.IdiomaActual == "Ing")
		{
			SR.sprite = TexturaIng;
		}
	}
}
