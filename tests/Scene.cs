using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, with the scripts' shared statics back at their defaults.
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		AdvertisementHandler.DisableAds();
		Tienda.MapActual = Tienda.SkinActual = 0;
		AnimarBarra.Escena = 0;
		AnimarBarra.VerTuto = Container.NoRecordarTuto = ButtonMain.MostrarStats = false;
		IdiomaMain.IdiomaActual = null;
	}

	// Notes each copy of the prefab it is put on as the copy starts.
	protected class Seen : MonoBehaviour
	{
		public static readonly List<(float time, float x, ObjectMove item, float vel)> items = new();

		void Start()
		{
			var item = GetComponent<ObjectMove>();
			items.Add((Time.time, transform.position.x, item, item?.vel ?? 0f));
		}
	}

	protected static GameObject Make(string name, bool active = true)
	{
		var go = Level.Make(name);
		go.active = active;
		return go;
	}

	protected static T Add<T>(string name) where T : Component, new()
	{
		return Level.Make(name).AddComponent<T>();
	}

	protected static void Play(float seconds)
	{
		for (int i = 0; i < Math.Ceiling(seconds * 60f); i++)
			Host.Step();
	}

	protected static void Click(Component button)
	{
		button.gameObject.SendMessage("OnMouseUp");
	}

	protected static string Output(Action action)
	{
		var before = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(before);
		}
		return output.ToString();
	}
}
