/*
 * At Start, copies the saved RecTuto choice into NoRecordarTuto; only the stored string true sets
 * it. Update mirrors the value into ver.
 */
using System;
using UnityEngine;

[Serializable]
public class Container : MonoBehaviour
{
	[NonSerialized]
	public static bool NoRecordarTuto;

	public bool ver;

	public virtual void Start()
	{
		if (PlayerPrefs.GetString("RecTuto") == "true")
		{
			NoRecordarTuto = true;
		}
		else
		{
			NoRecordarTuto = false;
		}
	}

	public virtual void Update()
	{
		ver = NoRecordarTuto;
	}
}
