/*
 * Loads level 1 from Build and plays the tutorial frame by frame, with times measured from start,
 * which is taken after the first frame. PlayThrough is the shared driver: it steps until 31 s,
 * runs the test's per-frame probe, and at every pause checks that time is frozen before clicking
 * Continuar. The first two tests observe the timeline through flags, visible elements and spawned
 * items. The last test uses the end buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Level 1, the tutorial: the easy level's objects with Quak as the player, Patoo, the tutorial's
// elements and buttons, and TutoInicio switched on.
public class TutorialTests : Scene
{
	readonly TutoInicio tuto;
	readonly Instancia instancia;
	readonly float start;

	/// <summary>
	/// Each button starts hidden; TipoBoton picks what its Continuar does when clicked.
	/// </summary>
	static GameObject Button(string name, string tipo)
	{
		var button = Make(name, false);
		button.AddComponent<Continuar>().TipoBoton = tipo;
		return button;
	}

	/// <summary>
	/// Starts from the regular level, then hides its pause and end menus and renames Player to
	/// Quak. It adds the tutorial's elements, buttons and bar. Carga stays inactive until the
	/// ContinuarJuego button turns it on.
	/// </summary>
	static void Build()
	{
		Level.Build();
		foreach (var menu in new[] { "BPausa", "BContinuar", "BPReiniciar", "BPHome", "BFReiniciar", "BFHome" })
			GameObject.Find(menu).active = false;
		var quak = GameObject.Find("Player");
		quak.name = "Quak";
		quak.GetComponent<Movement>().TiempoInmune = 2f;
		Add<Animator>("Patoo");
		var tuto = GameObject.Find("TutoModel").GetComponent<TutoInicio>();
		tuto.enabled = true;
		// Elements 0 to 2 start visible, which is why the shown list begins with "0 1 2".
		tuto.Elementos = Enumerable.Range(0, 8).Select(i => Make("Elemento" + i, i < 3)).ToArray();
		tuto.Pausas = new[] { 1, 1, 1, 1, 1 };
		tuto.Desactivar = new[] { Make("Interfaz") };
		tuto.BtnContinuar = Button("BtnContinuar", "Continuar");
		tuto.BtnContinuarJuego = Button("ContinuarJuego", "ContinuarAJuego");
		tuto.BtnRepetir = Button("Repetir", "Repetir");
		var carga = Add<AnimarBarra>("Carga");
		carga.Tutorial = true;
		carga.Objetos = Enumerable.Range(0, 4).Select(i => Make("Barra" + i)).ToArray();
		carga.gameObject.active = false;
		tuto.BtnContinuarJuego.GetComponent<Continuar>().Carga = carga.gameObject;
		// These counts sum to 12, the same total as the items counted in the spawn test.
		GameObject.Find("Instances").GetComponent<Instancia>().TutoCrear = new[] { 3, 2, 1, 1, 1, 2, 2 };
	}

	public TutorialTests()
	{
		Host.Levels[1] = Build;
		Application.LoadLevel(1);
		Host.Step();
		// start is read after the first frame, so every window and pause time is relative to that
		// frame.
		start = Time.time;
		tuto = GameObject.Find("TutoModel").GetComponent<TutoInicio>();
		instancia = GameObject.Find("Instances").GetComponent<Instancia>();
	}

	// Plays the tutorial to its end; at each pause checks that time stands still, then continues.
	List<float> PlayThrough(Action each)
	{
		var pauses = new List<float>();
		// Thirty-one seconds covers the last window, Quieto's, which ends at 31.
		while (Time.time - start < 31f)
		{
			Host.Step();
			each();
			if (Time.timeScale == 0f)
			{
				pauses.Add(Time.time - start);
				// A second of frames at timeScale 0 must leave Time.time unchanged, which proves
				// that the pause really freezes the game.
				Play(1f);
				Assert.Equal(start + pauses.Last(), Time.time);
				Assert.True(tuto.BtnContinuar.active);
				Click(tuto.BtnContinuar.GetComponent<Continuar>());
				Assert.Equal(1f, Time.timeScale);
				Assert.False(tuto.BtnContinuar.active);
			}
		}
		return pauses;
	}

	[Fact]
	public void TheTimelineShowsEachStepRaisesItsFlagAndPausesOnce()
	{
		var patoo = GameObject.Find("Patoo").GetComponent<Animator>();
		var quak = GameObject.Find("Quak").GetComponent<Animator>();
		var flags = new Dictionary<string, Func<bool>>
		{
			["TutPat"] = () => tuto.TutPat, ["TutDes"] = () => tuto.TutDes, ["TutIns1"] = () => tuto.TutIns1,
			["TutCor"] = () => tuto.TutCor, ["TutBon1"] = () => tuto.TutBon1, ["TutIns2"] = () => tuto.TutIns2,
			["TutBon2"] = () => tuto.TutBon2, ["TutIns3"] = () => tuto.TutIns3,
			["Esquiva"] = () => patoo.GetBool("Esquiva"), ["Quieto"] = () => patoo.GetBool("Quieto"),
			["Running"] = () => quak.GetBool("Running"), ["Mover"] = () => patoo.GetBool("Mover"),
		};
		var seen = new Dictionary<string, (float first, float last)>();
		var shown = new List<string> { "0 1 2" };
		var pauses = PlayThrough(() =>
		{
			float t = Time.time - start;
			foreach (var flag in flags.Where(f => f.Value()))
				seen[flag.Key] = seen.TryGetValue(flag.Key, out var s) ? (s.first, t) : (t, t);
			var now = string.Join(" ", Enumerable.Range(0, 8).Where(i => tuto.Elementos[i].active));
			if (now != shown.Last())
				shown.Add(now);
			if (t > 5f && t < 9f)
				Assert.False(quak.GetBool("Running") || patoo.GetBool("Mover"));
		});

		Assert.True(tuto.InTuto);
		var windows = new Dictionary<string, (float, float)>
		{
			["TutPat"] = (4f, 10f), ["TutDes"] = (10f, 14f), ["TutIns1"] = (14f, 17f), ["TutCor"] = (17f, 20f),
			["TutBon1"] = (20f, 21f), ["TutIns2"] = (21f, 25f), ["TutBon2"] = (25f, 26.5f), ["TutIns3"] = (26.5f, 30f),
			["Esquiva"] = (14f, 17f), ["Quieto"] = (20f, 31f), ["Running"] = (0f, 17f), ["Mover"] = (0f, 14f),
		};
		foreach (var (flag, (from, to)) in windows)
		{
			Assert.InRange(seen[flag].first, from - 0.02f, from + 0.02f);
			// The last time is allowed 0.04 s early because it comes from the final frame sampled
			// before the flag drops.
			Assert.InRange(seen[flag].last, to - 0.04f, to + 0.02f);
		}
		Assert.Equal(new[] { "0 1 2", "3", "4", "5", "6", "7", "" }, shown);
		// Five pauses, one for each entry in Pausas.
		Assert.Equal(new[] { 9.3f, 13.3f, 16.3f, 18.3f, 21f }, pauses.Select(p => (float)Math.Round(p, 1)));
		Assert.False(tuto.Desactivar[0].active);
		Assert.True(tuto.BtnContinuarJuego.active && tuto.BtnRepetir.active);
	}

	[Fact]
	public void OnlyTheCountedTutorialItemsAndDucksComeInTheirWindows()
	{
		Seen.items.Clear();
		// Seen records every copy spawned from these prefabs. Duck copies carry no ObjectMove, so
		// they appear with a null item.
		instancia.Obstaculo.AddComponent<Seen>();
		GameObject.Find("DuckInstancia").GetComponent<DuckInstancia>().Pato[0].AddComponent<Seen>();
		bool immune = false, gloves = false;
		PlayThrough(() =>
		{
			immune |= GameObject.Find("Quak").GetComponent<Movement>().Inmune;
			gloves |= GameObject.Find("Guante(Clone)") != null;
		});

		var items = Seen.items.Select(i => (t: i.time - start, i.item)).ToList();
		// Windows are half-open, [from, to), and every item of a kind must fall inside one of
		// them.
		void Made(Func<ObjectMove, bool> kind, int count, params (float from, float to)[] windows)
		{
			var made = items.Where(i => i.item != null && kind(i.item)).ToList();
			Assert.Equal(count, made.Count);
			Assert.All(made, i => Assert.Contains(windows, w => i.t >= w.from && i.t < w.to));
		}
		Made(i => !i.Indestruible && !i.Corazon && !i.Bonus && !i.Poder, 3, (10f, 14f));
		Made(i => i.Indestruible, 6, (14f, 17f), (21f, 25f), (26.5f, 30f));
		Made(i => i.Corazon, 1, (17f, 20f));
		Made(i => i.Bonus, 1, (20f, 21f));
		Made(i => i.Poder, 1, (25f, 26.5f));
		Assert.Contains(items, i => i.item == null);
		Assert.All(items.Where(i => i.item == null), d => Assert.InRange(d.t, 4f, 10f));
		// Quak must have been immune, and a glove must have existed, on at least one frame; both
		// power buttons must end up charged.
		Assert.True(immune && gloves);
		Assert.True(GameObject.Find("BInmu").GetComponent<ControlPoderInmu>().cargado);
		Assert.True(GameObject.Find("BPoder").GetComponent<ControlPoderGua>().cargado);
	}

	/// <summary>
	/// ContinuarJuego, pressed while paused, removes the tutorial objects, restores time and starts
	/// Carga, which loads Escena 3 by 3.5 s. Repetir reloads level 1 on the next frame with a new
	/// TutoModel.
	/// </summary>
	[Fact]
	public void TheEndButtonsGoOnToTheChosenLevelOrRepeatTheTutorial()
	{
		AnimarBarra.Escena = 3;
		Host.Step();
		Time.timeScale = 0f;
		tuto.BtnContinuarJuego.active = tuto.BtnRepetir.active = true;
		Click(tuto.BtnContinuarJuego.GetComponent<Continuar>());
		Assert.Null(GameObject.Find("TutoModel") ?? GameObject.Find("Repetir") ?? GameObject.Find("ContinuarJuego"));
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("Carga"));
		Play(3.5f);
		Assert.Equal(3, Application.loadedLevel);

		Application.LoadLevel(1);
		Host.Step();
		var before = GameObject.Find("TutoModel");
		var repetir = before.GetComponent<TutoInicio>().BtnRepetir;
		repetir.active = true;
		Time.timeScale = 0f;
		Click(repetir.GetComponent<Continuar>());
		Assert.Equal(1f, Time.timeScale);
		Host.Step();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(before, GameObject.Find("TutoModel"));
	}
}
