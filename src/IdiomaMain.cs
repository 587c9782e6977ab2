/*
 * Holds the shared language code, reset to Esp whenever an instance starts.
 */
using System;
using UnityEngine;

[Serializable]
public class IdiomaMain : MonoBehaviour
{
	[NonSerialized]
	public static string IdiomaActual;

	public virtual void Start()
	{
		IdiomaActual = "Esp";
	}

	public virtual void Update()
	{
	}
}
