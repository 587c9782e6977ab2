/*
 * The host's part for the easy level (2): builds in code the objects that its scripts look up, as
 * the level's scene holds them, with blank placeholder art and no sound.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Every object is placed at z 0, and the GameObject constructor adds it to Host.scene, so it is
/// found and updated from the next frame on unless Host.Prefab takes it out.
/// </summary>
public static class Level
{
	public static GameObject Make(string name, float x = 0f, float y = 0f, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// The scale is also the collider size, because Host's trigger check treats each object as a
	/// box of its position plus or minus half its scale. For example, the player made at (0, -3.5)
	/// with size 1.5 by 1.5 covers x -0.75 to 0.75 and y -4.25 to -2.75.
	/// </summary>
	static GameObject Sized(string name, float x, float y, float w, float h, string tag)
	{
		var go = Make(name, x, y, tag);
		go.transform.localScale = new Vector3(w, h, 1f);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	/// <summary>
	/// Makes count placeholder assets named name plus index; for example, Blank&lt;AudioClip&gt;(2,
	/// "golpe") gives golpe0 and golpe1.
	/// </summary>
	static T[] Blank<T>(int count, string name) where T : Object, new()
	{
		return Enumerable.Range(0, count).Select(i => new T { name = name + i }).ToArray();
	}

	/// <summary>
	/// The SpriteRenderer goes on first because AddComponent calls Awake at once, so the script's
	/// Awake can already find its renderer.
	/// </summary>
	static T Scripted<T>(GameObject go) where T : Component, new()
	{
		go.AddComponent<SpriteRenderer>();
		return go.AddComponent<T>();
	}

	// Level 2, Facil.
	public static void Build()
	{
		Make("Main Camera", 0f, 0f).AddComponent<Camera>();
		// Host.Step gives a disabled script no Start and no Update, so this tutorial script stays
		// idle for the whole level.
		Make("TutoModel").AddComponent<TutoInicio>().enabled = false;
		Make("CubeT").AddComponent<Tocada>();

		var player = Sized("Player", 0f, -3.5f, 1.5f, 1.5f, "Player");
		player.AddComponent<Animator>();
		var movement = Scripted<Movement>(player);
		movement.PersonajeControla = new RuntimeAnimatorController[2];
		movement.SonidosGolpe = Blank<AudioClip>(2, "golpe");
		movement.SonidosPoder = Blank<AudioClip>(3, "poder");
		movement.TiempoInmune = 5f;
		movement.BarraInmu = Make("BarraInmu", 0f, -2f);
		movement.BarraInmuS = movement.BarraInmu.AddComponent<SpriteRenderer>();
		movement.PuntosGuantes = new[] { Make("PuntoGuantes1", -1f, -2.5f), Make("PuntoGuantes2", 1f, -2.5f) };
		// Host.Prefab takes the glove out of the scene, so Find never returns it and it is never
		// updated. Only its copies, named Guante(Clone), take part in play.
		var guante = Host.Prefab(Sized("Guante", 0f, 0f, 0.5f, 0.5f, "Guante"));
		guante.AddComponent<SubirGuantes>().vel = 6f;
		movement.PrGuantes = guante;

		var item = Host.Prefab(Make("Item", 0f, 0f, "Item"));
		// At scale 0.8 each copied item's box is 0.8 by 0.8, because Host tests boxes and ignores
		// the circle shape.
		item.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		item.AddComponent<Animator>();
		item.AddComponent<CircleCollider2D>();
		Scripted<ObjectMove>(item);

		var explosion = Make("Explosion", 0f, 20f, "Explosion");
		explosion.AddComponent<Animator>();
		Scripted<Explosion>(explosion).enabled = false;

		var instancia = Make("Instances").AddComponent<Instancia>();
		instancia.Dificultad = "Facil";
		// Five drop points named Punto0 to Punto4, at x -4, -2, 0, 2 and 4, all at y 6.
		instancia.InstancePoints = new[] { -4f, -2f, 0f, 2f, 4f }.Select((x, i) => Make("Punto" + i, x, 6f)).ToArray();
		instancia.Obstaculo = item;
		instancia.MinSpeed = 0.8f;
		instancia.MaxSpeed = 1.5f;
		instancia.MinSpeedObj = 2;
		instancia.MaxSpeedObj = 4;
		instancia.VelocidadCreacion = 100;
		instancia.VelocidadCaida = 60;
		instancia.ImagenesNormal = Blank<Sprite>(3, "normal");
		instancia.ImagenesBrillo = Blank<Sprite>(2, "brillo");
		instancia.ImagenBonus = Blank<Sprite>(3, "bonus");
		instancia.ImagenExplo = Blank<Sprite>(2, "explo");
		instancia.ControladoresNormal = Blank<RuntimeAnimatorController>(3, "normal");
		instancia.ControladoresBrillo = Blank<RuntimeAnimatorController>(2, "brillo");
		instancia.ControladorBonus = Blank<RuntimeAnimatorController>(3, "bonus");
		instancia.ControladoresExplo = Blank<RuntimeAnimatorController>(2, "explo");
		// The names vida, pato and destruidos are the names that the HUD's image labels carry, so
		// the host and the tests can tell the icons apart.
		instancia.Botones = new[] { "vida", "pato", "destruidos" }.Select(n => new Texture2D { name = n }).ToArray();
		instancia.Caras = Enumerable.Range(0, 3).Select(i => Make("Cara" + i)).ToArray();
		// Setting active to false also stops any coroutines on that face and hides it from Find
		// until it is switched back on.
		foreach (var cara in instancia.Caras)
		{
			Scripted<CtrCaras>(cara);
			cara.active = false;
		}
		instancia.Sonidos = Blank<AudioClip>(2, "golpe");
		instancia.Mapas = new[] { Make("Mapa0"), Make("Mapa1") };
		foreach (var mapa in instancia.Mapas)
			mapa.active = false;
		instancia.CPersonajeN = Blank<RuntimeAnimatorController>(3, "personaje");
		instancia.CPersonajeB = Blank<RuntimeAnimatorController>(3, "brillante");
		instancia.TutoCrear = new int[7];

		var inmu = Scripted<ControlPoderInmu>(Make("BInmu", -7f, -4f));
		inmu.Texturas = Blank<Sprite>(2, "inmu");
		inmu.Ani = Make("AniInmu", -7f, -4f).AddComponent<SpriteRenderer>();
		inmu.Ani.enabled = false;
		Scripted<ControlPoderGua>(Make("BPoder", 7f, -4f)).Texturas = Blank<Sprite>(2, "guantes");

		// Host only tests boxes, so the duck's polygon collider counts as a 1 by 1 box from its
		// default scale.
		var pato = Host.Prefab(Make("Pato"));
		pato.AddComponent<PolygonCollider2D>();
		pato.AddComponent<DUCK>().Sonidos = Blank<AudioClip>(2, "cuac");
		var patos = Make("DuckInstancia", -9f, 3f).AddComponent<DuckInstancia>();
		patos.Pato = new[] { pato };
		patos.MinNumInstan = 2;
		patos.MaxNumInstan = 5;
		patos.TiempoInstancia = 0.6f;
		patos.MinNumTanda = 120;
		patos.MaxNumTanda = 300;
		patos.VelocidadPatos = 2f;

		// These three boxes carry no script. The floor covers y -6.5 to -5.5 across x -20 to 20,
		// FinPatos spans x 9.5 to 10.5 and y 1 to 5 level with the duck spawner, and LimiteGuantes
		// lies at y 7.5 to 8.5.
		Sized("Suelo", 0f, -6f, 40f, 1f, "Finish");
		Sized("FinPatos", 10f, 3f, 1f, 4f, "FinishPato");
		Sized("LimiteGuantes", 0f, 8f, 40f, 1f, "LimiteGuantes");

		var menus = new[] { Make("HUD"), Make("MenuPausa"), Make("MenuFinal") };
		// Only the HUD starts active; the pause menu and the final menu stay hidden and out of
		// Find.
		menus[1].active = menus[2].active = false;
		var cargando = Make("Cargando");
		var barra = cargando.AddComponent<AnimarBarraJuego>();
		barra.Escena = 0;
		barra.Objetos = Enumerable.Range(0, 4).Select(i => Make("Barra" + i)).ToArray();
		foreach (var parte in barra.Objetos)
			parte.active = false;
		// The four bar parts are made while Cargando is still active, and then Cargando itself is
		// hidden, so its AnimarBarraJuego is not started until something activates it.
		cargando.active = false;
		// Each button gets an AudioSource before its Menus script, for the same Awake reason as in
		// Scripted. All six buttons share one menus array and one Cargando object.
		foreach (var boton in new[] { "BPausa", "BContinuar", "BPReiniciar", "BPHome", "BFReiniciar", "BFHome" })
		{
			var go = Make(boton);
			go.AddComponent<AudioSource>();
			var menu = go.AddComponent<Menus>();
			menu.NombreBoton = boton;
			menu.BMenus = menus;
			menu.cargando = cargando;
			menu.DifLevel = 2;
		}
	}
}
