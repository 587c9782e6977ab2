/*
 * Plays level 2 as built by Level.Build and checks the game's rules from outside. Each LevelTests
 * case loads the level and finds the Instances and Player scripts. It then drives frames, touches,
 * button clicks and field values, and it asserts on lives, scores, saved PlayerPrefs, drawn
 * labels, menus and the loaded level. Drop places items by copying the level's Item prefab, and
 * NoDrops and Watch change the level around the moment its scripts start. LevelPartTests puts
 * single scripts into an empty scene instead.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Levels 2 to 4, built by the example's level builder and loaded as the game loads them.
public class LevelTests : Scene
{
	readonly Instancia instancia;
	readonly Movement player;

	/// <summary>
	/// LoadLevel only marks level 2 as pending, and the Step builds it at the end of the frame. At
	/// that point the scripts have had Awake but not Start, which runs on the next Step.
	/// </summary>
	public LevelTests()
	{
		Host.Levels[2] = Level.Build;
		Application.LoadLevel(2);
		Host.Step();
		instancia = GameObject.Find("Instances").GetComponent<Instancia>();
		player = GameObject.Find("Player").GetComponent<Movement>();
	}

	// Stops Instancia's drops, before its Start.
	void NoDrops()
	{
		// The following Step is the first one since the load, so every level script's Start runs
		// with these speeds already in place.
		instancia.MinSpeed = instancia.MaxSpeed = 1000f;
		Host.Step();
	}

	ObjectMove Drop(float x, float y)
	{
		// Each copy is named Item(Clone), sits at z 0 and gets Awake at once. Because vel is set
		// after Awake, it replaces whatever Awake left.
		var item = (GameObject)Object.Instantiate(instancia.Obstaculo, new Vector3(x, y), Quaternion.identity);
		item.GetComponent<ObjectMove>().vel = 3f;
		return item.GetComponent<ObjectMove>();
	}

	List<(float time, float x, ObjectMove item, float vel)> Watch()
	{
		// The list is static and outlives each test, so it is emptied first. Adding Seen to the
		// prefab makes every later copy carry it. With the player's only collider off, Host leaves
		// the player out of its trigger check, so the player catches no item.
		Seen.items.Clear();
		instancia.Obstaculo.AddComponent<Seen>();
		player.GetComponent<BoxCollider2D>().enabled = false;
		return Seen.items;
	}

	[Fact]
	public void ItemsFallFromAnotherPointEachTimeWithHeartsOnlyWhenLivesAreShort()
	{
		var items = Watch();
		// 9000 steps of 1/60 s give 150 s of game time, with five lives in the first half and two
		// in the second.
		for (int frame = 0; frame < 150 * 60; frame++)
		{
			instancia.Vida = frame < 75 * 60 ? 5 : 2;
			Host.Step();
		}

		var gaps = items.Zip(items.Skip(1), (a, b) => b.time - a.time).Take(10);
		Assert.All(gaps, g => Assert.InRange(g, 0.8f, 1.6f));
		Assert.All(items.Zip(items.Skip(1)), p => Assert.NotEqual(p.First.x, p.Second.x));
		Assert.Contains(items, i => i.item.tag == "Item" && !i.item.Indestruible);
		Assert.Contains(items, i => i.item.Indestruible);
		Assert.Contains(items, i => i.item.Bonus && i.item.tag == "Untagged");
		Assert.Contains(items, i => i.item.Poder);
		Assert.DoesNotContain(items, i => i.item.Corazon && i.time < 75);
		Assert.Contains(items, i => i.item.Corazon);
	}

	[Theory]
	[InlineData("Facil", 0.38f)]
	[InlineData("Medio", 0.27f)]
	[InlineData("Dificil", 0.21f)]
	public void ItemsFallFasterAndMoreOftenDownToTheFloorOfTheirDificultad(string dificultad, float floor)
	{
		instancia.Dificultad = dificultad;
		// These values are far below the level's 100 and 60, so the faster drops show up within
		// the 30 s played.
		instancia.VelocidadCreacion = 10;
		instancia.VelocidadCaida = 5;
		var items = Watch();
		Play(30f);

		Assert.All(items.Take(3), i => Assert.InRange(i.vel, 2f, 4f));
		Assert.All(items.Where(i => i.time > 20f), i => Assert.True(i.vel >= 6f));
		var late = items.Where(i => i.time > 20f).ToList();
		Assert.All(late.Zip(late.Skip(1), (a, b) => b.time - a.time), g => Assert.InRange(g, floor, floor + 0.02f));
	}

	[Fact]
	public void ItemsFallAtTheirSpeedUpTo5Point3AndGoAtTheFloor()
	{
		NoDrops();
		var slow = Drop(-6f, 1f);
		var fast = Drop(6f, 1f);
		fast.vel = 10f;
		Play(1f);
		// An item starting at y 1 with speed 3 for 1 s reaches y -2. The fast item at speed 10
		// would reach -9, but it is held to 5.3 a second, so it ends at 1 - 5.3 = -4.3.
		Assert.Equal(-2f, slow.transform.position.y, 1);
		Assert.Equal(-4.3f, fast.transform.position.y, 1);
		Play(1.5f);
		// Both items then meet the floor box at y -5.5. At x -6 and x 6 their boxes stay clear of
		// the player's box, so lives and points do not change.
		Assert.Null(GameObject.Find("Item(Clone)"));
		Assert.Equal(3, instancia.Vida);
		Assert.Equal(0, instancia.PuntuacionObjetos);
	}

	[Fact]
	public void AShiningItemTakesALifeExplodesAndShowsAFaceUnlessThePlayerIsImmune()
	{
		NoDrops();
		var item = Drop(0f, -2f);
		item.Indestruible = true;
		item.imagenExplo = new Sprite();
		// Dropped at y -2, the item moves 0.9 in 0.3 s to y -2.9, and its box from -3.3 to -2.5
		// overlaps the player's top edge at -2.75.
		Play(0.3f);
		Assert.Equal(2, instancia.Vida);
		var explosion = GameObject.Find("Explosion(Clone)");
		Assert.True(explosion.GetComponent<Explosion>().enabled);
		Assert.Same(item.imagenExplo, explosion.GetComponent<SpriteRenderer>().sprite);
		Assert.Contains(instancia.Caras, c => c.active);
		Assert.Null(GameObject.Find("Item(Clone)"));

		player.Inmune = true;
		Drop(0f, -2f).Indestruible = true;
		Play(0.3f);
		Assert.Equal(2, instancia.Vida);
		Assert.Equal(1, instancia.PuntuacionObjetos);
	}

	[Fact]
	public void PickupsChargeThePowersAndHeartsAddLivesUpToFive()
	{
		NoDrops();
		Drop(0f, -2f).Bonus = true;
		Play(0.3f);
		Assert.True(GameObject.Find("BInmu").GetComponent<ControlPoderInmu>().cargado);
		Drop(0f, -2f).Poder = true;
		Play(0.3f);
		Assert.True(GameObject.Find("BPoder").GetComponent<ControlPoderGua>().cargado);
		Assert.False(player.Inmune);

		// Lives start at 3 here, so three hearts would make 6 but stop at 5.
		for (int i = 0; i < 3; i++)
		{
			Drop(0f, -2f).Corazon = true;
			Play(0.3f);
		}
		Assert.Equal(5, instancia.Vida);
		Assert.Equal(0, instancia.PuntuacionObjetos);
	}

	[Fact]
	public void NormalItemsScoreOnThePlayerAndGlovesScoreAnyItem()
	{
		NoDrops();
		Drop(0f, -2f);
		Play(0.3f);
		Assert.Equal(1, instancia.PuntuacionObjetos);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));

		// The glove copy is placed in the item's path. It takes an indestructible item without
		// costing a life, and it is still there afterwards.
		var glove = Object.Instantiate(player.PrGuantes, new Vector3(-5f, 0f), Quaternion.identity);
		Drop(-5f, 1f).Indestruible = true;
		Play(0.3f);
		Assert.Equal(2, instancia.PuntuacionObjetos);
		Assert.Equal(3, instancia.Vida);
		Assert.NotNull(GameObject.Find("Guante(Clone)"));
	}

	[Fact]
	public void ATouchOverCubeTMovesAndTurnsThePlayer()
	{
		NoDrops();
		var animator = player.GetComponent<Animator>();
		GameObject.Find("CubeT").SendMessage("OnMouseEnter");
		void Touch(float x, float y, float drag)
		{
			Host.Touches.Clear();
			Host.Touches.Add(new Touch(TouchPhase.Moved, new Vector2(x, y), new Vector2(drag, 0f)));
			Host.Step();
		}

		Touch(960f, 300f, 5f);
		// At x 960 of 1280, the ray's near-plane x is (0.75 × 2 − 1) × 0.3 × tan 30° × 1280 / 720
		// ≈ 0.154. The player's x is that value times 28, about 4.31.
		Assert.Equal(Camera.main.ScreenPointToRay(new Vector3(960f, 300f)).origin.x * 28, player.transform.position.x, 3);
		Assert.True(player.transform.position.x > 4f);
		Assert.True(animator.GetBool("Running"));
		Assert.True(player.transform.localScale.x > 0);
		Touch(320f, 300f, -5f);
		Assert.True(player.transform.position.x < -4f);
		Assert.True(player.transform.localScale.x < 0);

		// A touch at y 650, and any touch while Pausa is set, leave the player where it was.
		Touch(960f, 650f, 0f);
		Assert.True(player.transform.position.x < -4f);
		player.Pausa = true;
		Touch(960f, 300f, 0f);
		Assert.True(player.transform.position.x < -4f);

		GameObject.Find("CubeT").SendMessage("OnMouseExit");
		Play(0.2f);
		Assert.False(animator.GetBool("Running"));
	}

	[Fact]
	public void AChargedImmunityTapMakesThePlayerImmuneForAWhile()
	{
		NoDrops();
		var inmu = GameObject.Find("BInmu").GetComponent<ControlPoderInmu>();
		var animator = player.GetComponent<Animator>();
		Click(inmu);
		Assert.False(player.Inmune);

		inmu.cargado = true;
		// The checks fall at 1 s, 3.5 s and 5.5 s after this tap. At 1 s the bar is showing and
		// shrinking, and at 3.5 s the button's animation is gone but the player is still immune.
		// At 5.5 s immunity has ended, past the level's TiempoInmune of 5 s.
		Click(inmu);
		Assert.True(player.Inmune);
		Assert.Same(player.PersonajeControla[1], animator.runtimeAnimatorController);
		Assert.True(inmu.Ani.enabled);
		Play(1f);
		Assert.True(player.BarraInmuS.enabled);
		Assert.True(player.BarraInmu.transform.localScale.x < 0.4f);
		Play(2.5f);
		Assert.False(inmu.Ani.enabled);
		Assert.True(player.Inmune);
		Play(2f);
		Assert.False(player.Inmune);
		Assert.Same(player.PersonajeControla[0], animator.runtimeAnimatorController);
	}

	[Fact]
	public void AChargedGloveTapSendsTwoGlovesUpThatScoreItems()
	{
		NoDrops();
		var poder = GameObject.Find("BPoder").GetComponent<ControlPoderGua>();
		Click(poder);
		Host.Step();
		Assert.Null(GameObject.Find("Guante(Clone)"));

		poder.cargado = true;
		Click(poder);
		// The first copy found is at x -1, the first of Level's two PuntosGuantes at -1 and 1. One
		// item is then dropped above each glove.
		Assert.Equal(-1f, GameObject.Find("Guante(Clone)").transform.position.x);
		Drop(-1f, 2f);
		Drop(1f, 2f);
		Play(1f);
		Assert.Equal(2, instancia.PuntuacionObjetos);
		Assert.False(poder.cargado);
		Play(2f);
		Assert.Null(GameObject.Find("Guante(Clone)"));
	}

	[Fact]
	public void DucksFlyInWavesScoreAtTheirFinishAndFallWhenHit()
	{
		NoDrops();
		Play(3f);
		var duck = GameObject.Find("Pato(Clone)").GetComponent<DUCK>();
		Assert.Equal(2f, duck.speed);
		// Labels[2] is the duck count that SumarPunto raises, so a non-zero value after 12 s means
		// that ducks have scored.
		Play(9f);
		Assert.NotEqual("0", Host.Labels[2].text);

		duck = GameObject.Find("Pato(Clone)").GetComponent<DUCK>();
		float y = duck.transform.position.y;
		// At half a unit beside the duck, the two boxes overlap at once, since 0.5 × 2 is less
		// than the summed widths 1 + 0.8.
		Drop(duck.transform.position.x + 0.5f, y);
		Play(0.5f);
		Assert.True(duck.transform.position.y < y - 1f);
		Play(0.5f);
		Assert.NotSame(duck.gameObject, GameObject.Find("Pato(Clone)"));
	}

	[Fact]
	public void TheHudDrawsTheScoresAndOneIconPerLife()
	{
		NoDrops();
		instancia.PuntuacionObjetos = 7;
		instancia.SumarPunto();
		for (int vida = 1; vida <= 5; vida++)
		{
			instancia.Vida = vida;
			Host.Step();
			// The first four labels are the item score, its icon, the duck count (1 after one
			// SumarPunto) and the duck icon.
			Assert.Equal(new[] { "7", "destruidos", "1", "pato" }, Host.Labels.Take(4).Select(l => l.text ?? l.image.name));
			Assert.Equal(vida, Host.Labels.Count(l => l.image?.name == "vida"));
		}
	}

	/// <summary>
	/// Each total is p1 + p2 + bonus, for example 150 + 135 + 10 = 295 on Facil, and p1 is also
	/// added to CoinQuaks. On Dificil the best of 1000 is above 420, so the best stays saved and no
	/// record label shows.
	/// </summary>
	[Theory]
	[InlineData("Facil", "PuntosActualF", 10, 150, 135, 10, 295)]
	[InlineData("Medio", "PuntosActualM", 10, 180, 150, 10, 340)]
	[InlineData("Dificil", "PuntosActualD", 1000, 220, 180, 20, 420)]
	public void AtZeroLivesTheScoreIsWorkedOutSavedAndShown(string dificultad, string key, int best, int p1, int p2, int bonus, int total)
	{
		PlayerPrefs.SetInt(key, best);
		PlayerPrefs.SetInt("CoinQuaks", 100);
		instancia.Dificultad = dificultad;
		NoDrops();
		instancia.SumarPunto();
		instancia.SumarPunto();
		instancia.PuntuacionObjetos = 3;
		instancia.TiempoJuego = 1000f;
		instancia.Vida = 0;

		// The game-over frame prints only the ads line, stops time and turns off the player's
		// collider. The menus switch on the following Step.
		Assert.Equal("Ads: on", Output(() => Host.Step()).Trim());
		Assert.False(player.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(System.Math.Max(best, total), PlayerPrefs.GetInt(key));
		Assert.Equal(100 + p1, PlayerPrefs.GetInt("CoinQuaks"));
		var labels = Host.Labels.Select(l => l.text).ToList();
		Assert.Equal(new[] { $"{p1}", $"{p2}", $" + {bonus}" }, labels.Take(3));
		Assert.Contains($"{total}", labels);
		Assert.Equal(total > best, labels.Contains("¡¡NUEVO RECORD!!"));
		Assert.Equal(0f, Time.timeScale);
		Host.Step();
		Assert.Equal(new[] { false, false, true }, new[] { "HUD", "MenuPausa", "MenuFinal" }.Select(m => GameObject.Find(m) != null));
	}

	[Fact]
	public void TheTimeBonusCountsTheSecondsPlayed()
	{
		NoDrops();
		Play(150f);
		instancia.Vida = 0;
		Host.Step();
		Assert.Equal(" + 1", Host.Labels[2].text);
	}

	[Fact]
	public void PauseMenuButtonsPauseResumeRestartAndGoHome()
	{
		NoDrops();
		Assert.Equal("Ads: on", Output(() => Click(GameObject.Find("BPausa").GetComponent<Menus>())).Trim());
		Assert.Equal(0f, Time.timeScale);
		Assert.True(player.Pausa);
		Assert.NotNull(GameObject.Find("MenuPausa"));
		Assert.Equal("Ads: off", Output(() => Click(GameObject.Find("BContinuar").GetComponent<Menus>())).Trim());
		Assert.Equal(1f, Time.timeScale);
		Assert.False(player.Pausa);
		Assert.Null(GameObject.Find("MenuPausa"));

		Click(GameObject.Find("BPausa").GetComponent<Menus>());
		// Restart from the pause menu reloads level 2 at the end of the next Step, which gives a
		// new Instancia.
		Click(GameObject.Find("BPReiniciar").GetComponent<Menus>());
		Host.Step();
		var again = GameObject.Find("Instances").GetComponent<Instancia>();
		Assert.NotSame(instancia, again);

		Host.Step();
		Click(GameObject.Find("BPausa").GetComponent<Menus>());
		// Level 0 has no builder here, so loading it only empties the scene. The loop steps until
		// that happens or until 10 s of game time pass.
		Click(GameObject.Find("BPHome").GetComponent<Menus>());
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(again.enabled);
		Assert.NotNull(GameObject.Find("Cargando"));
		while (Application.loadedLevel != 0 && Time.time < 10f)
			Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameOverButtonsRestartTheLevelOrGoHome()
	{
		NoDrops();
		instancia.Vida = 0;
		Host.Step();
		Click(GameObject.Find("BFReiniciar").GetComponent<Menus>());
		Host.Step();
		var again = GameObject.Find("Instances").GetComponent<Instancia>();
		Assert.NotSame(instancia, again);

		// This Step runs the reloaded scripts' Start, after which time runs again at scale 1.
		Host.Step();
		Assert.Equal(1f, Time.timeScale);
		again.Vida = 0;
		Host.Step();
		Click(GameObject.Find("BFHome").GetComponent<Menus>());
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

}

// Level parts that need no level around them.
public class LevelPartTests : Scene
{
	[Fact]
	public void MovementEscalaMovesInStagesByPlayTime()
	{
		// As in Level, a disabled TutoInicio named TutoModel sits in the scene beside the scale
		// under test.
		Add<TutoInicio>("TutoModel").enabled = false;
		var escala = Add<MovementEscala>("Escala");
		escala.posicion = new[] { new Vector3(0f, 0f), new Vector3(0f, 3f), new Vector3(3f, 3f), new Vector3(3f, 0f) };
		// The play times add up to 29, 50, 200 and 400 s. At those times the scale is still at the
		// start, then at the second point (y 3), the third (x 3) and the fourth (y 0).
		Play(29f);
		Assert.Equal(0f, escala.transform.position.y);
		Play(21f);
		Assert.Equal(3f, escala.transform.position.y);
		Play(150f);
		Assert.Equal(3f, escala.transform.position.x);
		Play(200f);
		Assert.Equal(0f, escala.transform.position.y);
	}

	[Fact]
	public void AnExplosionShowsItsImageAndGoesWhileDesactivarKeepsAdsOff()
	{
		var explosion = Make("Boom").AddComponent<SpriteRenderer>().gameObject.AddComponent<Explosion>();
		explosion.imagenExplo = new Sprite();
		Add<desactivar>("Desactivar");
		AdvertisementHandler.EnableAds();

		// Desactivar turns ads off on this Step and again after they are switched back on.
		Assert.Equal("Ads: off", Output(() => Host.Step()).Trim());
		Assert.Same(explosion.imagenExplo, explosion.GetComponent<SpriteRenderer>().sprite);
		AdvertisementHandler.EnableAds();
		Assert.Equal("Ads: off", Output(() => Host.Step()).Trim());
		Play(0.3f);
		Assert.NotNull(GameObject.Find("Boom"));
		Play(0.15f);
		Assert.Null(GameObject.Find("Boom"));
	}
}
