/*
 * Drives the main-menu scripts through the Scene helpers. Each test builds objects with Make or
 * Add and presses buttons by sending OnMouseUp through Click. It advances frames with Host.Step or
 * Play, then checks active flags, animator bools, PlayerPrefs and the statics the scripts share.
 * Button gives every ButtonMain a full set of targets named after it, so a test only supplies the
 * name that selects the button's behaviour. A Host.Step after building lets each script run its
 * start-up before the first click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level 0: the main menu's buttons, clicked as Unity clicks them.
public class MainMenuTests : Scene
{
	/// <summary>
	/// Created for every test and wired to no button, so a script can reach them only through their
	/// names; tests read their Entrar and Salir bools.
	/// </summary>
	readonly Animator informacion, dificultad;

	public MainMenuTests()
	{
		informacion = Add<Animator>("Informacion");
		dificultad = Add<Animator>("Dificultad");
	}

	/// <summary>
	/// ObjetoActivar starts hidden and ObjetoDesactivar shown, so a click that swaps them is
	/// visible. The two Texturas are the mute and sound images that the sound test tells apart by
	/// index.
	/// </summary>
	static ButtonMain Button(string nombre)
	{
		var button = Add<ButtonMain>(nombre);
		button.gameObject.AddComponent<AudioSource>();
		button.gameObject.AddComponent<Renderer>();
		button.Nombre = nombre;
		button.Texturas = new[] { new Texture2D(), new Texture2D() };
		button.ObjetoActivar = Make(nombre + "Activar", false);
		button.ObjetoDesactivar = Make(nombre + "Desactivar");
		button.ObjetoTuto = Make(nombre + "Tuto", false);
		button.TextDificultad = Make(nombre + "Texto", false);
		button.Brillos = new[] { Make("Brillo1", false), Make("Brillo2", false) };
		return button;
	}

	[Fact]
	public void JugarOpensTheDifficultyPanelAndCerrarPlayClosesIt()
	{
		var jugar = Button("Jugar");
		var cerrar = Button("CerrarPlay");
		// Sharing jugar's glows lets the test check that CerrarPlay switches off the glows that
		// Jugar switched on.
		cerrar.Brillos = jugar.Brillos;
		Host.Step();

		Click(jugar);
		Assert.True(jugar.ObjetoActivar.active);
		Assert.False(jugar.ObjetoDesactivar.active);
		Assert.All(jugar.Brillos, b => Assert.True(b.active));

		Click(cerrar);
		Assert.True(cerrar.ObjetoActivar.active);
		Assert.False(cerrar.ObjetoDesactivar.active);
		Assert.All(jugar.Brillos, b => Assert.False(b.active));
	}

	/// <summary>
	/// Each difficulty maps to a level index: F to 2, M to 3, D to 4. With noRecordar true, as for
	/// JugarM, the prompt is skipped after about half a second: ObjetoActivar shows instead of
	/// ObjetoTuto, VerTuto is cleared and Escena becomes 3.
	/// </summary>
	[Theory]
	[InlineData("JugarF", 2, false)]
	[InlineData("JugarM", 3, true)]
	[InlineData("JugarD", 4, false)]
	public void ADifficultyChoosesItsLevelThenOffersTheTutorialUnlessRemembered(string nombre, int escena, bool noRecordar)
	{
		var button = Button(nombre);
		Container.NoRecordarTuto = noRecordar;
		AnimarBarra.VerTuto = true;
		Host.Step();

		Click(button);
		Assert.True(button.TextDificultad.active);
		// Right after the click only the difficulty text is shown; the prompt or the next panel
		// waits for the delay.
		Assert.False(button.ObjetoTuto.active || button.ObjetoActivar.active);
		Play(0.55f);
		Assert.Equal(!noRecordar, button.ObjetoTuto.active);
		Assert.Equal(noRecordar, button.ObjetoActivar.active);
		Assert.Equal(!noRecordar, AnimarBarra.VerTuto);
		Assert.True(dificultad.GetBool("Salir"));
		Assert.Equal(escena, AnimarBarra.Escena);
		Assert.False(button.ObjetoDesactivar.active);
	}

	/// <summary>
	/// CheckTuto moves in the opposite sense to its check mark. Starting from false, the first
	/// click sets NoRecordarTuto and hides ObjetoActivar, and the second click reverses both.
	/// </summary>
	[Fact]
	public void TheTutorialPromptSetsVerTutoAndCheckTutoTogglesTheRememberChoice()
	{
		var si = Button("SiTuto");
		var no = Button("NoTuto");
		var check = Button("CheckTuto");
		Host.Step();

		Click(si);
		Assert.True(AnimarBarra.VerTuto);
		Assert.True(si.ObjetoActivar.active);
		Click(no);
		Assert.False(AnimarBarra.VerTuto);
		Assert.True(no.ObjetoActivar.active);

		Click(check);
		Assert.True(Container.NoRecordarTuto);
		Assert.False(check.ObjetoActivar.active);
		Click(check);
		Assert.False(Container.NoRecordarTuto);
		Assert.True(check.ObjetoActivar.active);
	}

	static GameObject[] Bar()
	{
		return Enumerable.Range(0, 4).Select(i => Make("Barra" + i, false)).ToArray();
	}

	/// <summary>
	/// Times add up: one segment at 0.3 s, all four at 1.0 s, no load yet, then level 1 by 3.5 s
	/// even though Escena is 3, because VerTuto is set. The remember choice is also saved as "true"
	/// under RecTuto.
	/// </summary>
	[Fact]
	public void TheLoadingBarFillsThenLoadsTheTutorialWhenAskedFor()
	{
		var barra = Add<AnimarBarra>("Carga");
		barra.Objetos = Bar();
		AnimarBarra.Escena = 3;
		AnimarBarra.VerTuto = Container.NoRecordarTuto = true;

		Play(0.3f);
		Assert.Equal(new[] { true, false, false, false }, barra.Objetos.Select(o => o.active));
		Play(0.7f);
		Assert.All(barra.Objetos, o => Assert.True(o.active));
		Assert.Equal(0, Application.loadedLevel);
		Play(2.5f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("true", PlayerPrefs.GetString("RecTuto"));
	}

	/// <summary>
	/// With Tutorial set, the bar loads Escena itself. Level 3's builder clears NoRecordarTuto
	/// before adding Container, so finding it true afterwards shows that Container restores the
	/// choice at start-up.
	/// </summary>
	[Fact]
	public void TheTutorialsOwnBarLoadsTheChosenLevelWhereContainerReadsTheChoice()
	{
		var barra = Add<AnimarBarra>("Carga");
		barra.Objetos = Bar();
		barra.Tutorial = true;
		AnimarBarra.Escena = 3;
		AnimarBarra.VerTuto = Container.NoRecordarTuto = true;
		Host.Levels[3] = () =>
		{
			Container.NoRecordarTuto = false;
			Add<Container>("Container");
		};

		Play(3.5f);
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Container.NoRecordarTuto);

		// AnimarBarraJuego is the same bar for the game levels; with Escena 0 it takes the player
		// back to level 0.
		var juego = Add<AnimarBarraJuego>("CargaJuego");
		juego.Objetos = Bar();
		juego.Escena = 0;
		Play(3.5f);
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// Sonido on ButtonMain toggles MuteActivo, showing Texturas[0] while muted and Texturas[1]
	/// otherwise. The ButtonMainS of the same name switches AudioListener.volume between 0 and 1.
	/// </summary>
	[Fact]
	public void SoundButtonsToggleMuteAndTheListenerVolume()
	{
		var sonido = Button("Sonido");
		var sonidoS = Add<ButtonMainS>("SonidoS");
		sonidoS.gameObject.AddComponent<AudioSource>();
		sonidoS.gameObject.AddComponent<Renderer>();
		sonidoS.Nombre = "Sonido";
		sonidoS.Texturas = sonido.Texturas;
		Host.Step();

		Click(sonido);
		Assert.True(ButtonMain.MuteActivo);
		Assert.Same(sonido.Texturas[0], sonido.renderer.material.mainTexture);
		Click(sonido);
		Assert.False(ButtonMain.MuteActivo);
		Assert.Same(sonido.Texturas[1], sonido.renderer.material.mainTexture);

		Click(sonidoS);
		Assert.Equal(0f, AudioListener.volume);
		Click(sonidoS);
		Assert.Equal(1f, AudioListener.volume);
	}

	/// <summary>
	/// Info enters the Informacion animator and hides its ObjetoDesactivar after 0.15 s. Creditos
	/// and CerrarCre switch between Salir and Entrar. CerrarInf leaves, and its ObjetoActivar
	/// appears only after 0.15 s.
	/// </summary>
	[Fact]
	public void InfoAndCreditsDriveTheInformacionAnimator()
	{
		var info = Button("Info");
		var creditos = Button("Creditos");
		var cerrarInf = Button("CerrarInf");
		var cerrarCre = Button("CerrarCre");
		Host.Step();

		Click(info);
		Assert.True(informacion.GetBool("Entrar") && !informacion.GetBool("Salir"));
		Play(0.15f);
		Assert.False(info.ObjetoDesactivar.active);

		Click(creditos);
		Assert.True(creditos.ObjetoActivar.active);
		Assert.True(!informacion.GetBool("Entrar") && informacion.GetBool("Salir"));

		Click(cerrarCre);
		Assert.True(informacion.GetBool("Entrar") && !informacion.GetBool("Salir"));
		Assert.False(cerrarCre.ObjetoDesactivar.active);

		Click(cerrarInf);
		Assert.True(!informacion.GetBool("Entrar") && informacion.GetBool("Salir"));
		Assert.False(cerrarInf.ObjetoActivar.active);
		Play(0.15f);
		Assert.True(cerrarInf.ObjetoActivar.active);
	}

	/// <summary>
	/// One extra frame is needed before level 1 shows as loaded; Escena is reset to 0 by the click.
	/// </summary>
	[Fact]
	public void TutoForgetsTheChoiceAndLoadsTheTutorial()
	{
		var tuto = Button("Tuto");
		Container.NoRecordarTuto = true;
		AnimarBarra.Escena = 3;
		Host.Step();

		Click(tuto);
		Host.Step();
		Assert.False(Container.NoRecordarTuto);
		Assert.Equal("false", PlayerPrefs.GetString("RecTuto"));
		Assert.Equal(0, AnimarBarra.Escena);
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// Before the click no labels are drawn. The labels read the PuntosActualF, M and D keys, and
	/// the button moves to ObjetoDesactivar's x when opened and to ObjetoTuto's x when closed.
	/// </summary>
	[Fact]
	public void ScoreShowsTheSavedBestScoresInTheCurrentLanguage()
	{
		PlayerPrefs.SetInt("PuntosActualF", 100);
		PlayerPrefs.SetInt("PuntosActualM", 200);
		PlayerPrefs.SetInt("PuntosActualD", 300);
		Add<IdiomaMain>("Idioma");
		Add<Puntuacion>("Puntuacion");
		var score = Button("Score");
		score.ObjetoDesactivar.transform.position = new Vector3(3f, 3f);
		score.ObjetoTuto.transform.position = new Vector3(-3f, -3f);
		Host.Step();
		Assert.Empty(Host.Labels);

		Click(score);
		Host.Step();
		// The expected strings keep the exact trailing spaces that the script draws in Spanish.
		Assert.Equal(new[] { "100 Puntos ", "200 Puntos", "300 Puntos " }, Host.Labels.Select(l => l.text));
		Assert.Equal(3f, score.transform.position.x);
		IdiomaMain.IdiomaActual = "Ing";
		// The labels follow IdiomaActual on the next frame, without another click.
		Host.Step();
		Assert.Equal(new[] { "100 Points", "200 Points", "300 Points" }, Host.Labels.Select(l => l.text));

		Click(score);
		Host.Step();
		Assert.False(ButtonMain.MostrarStats);
		Assert.Equal(-3f, score.transform.position.x);
		Assert.Empty(Host.Labels);
	}

	/// <summary>
	/// Start-up sets the language to "Esp", although Scene leaves it null. CambiarTextIdioma picks
	/// up a change one frame later.
	/// </summary>
	[Fact]
	public void LanguageButtonsSwitchTheLanguageAndItsSprites()
	{
		Add<IdiomaMain>("Idioma");
		var texto = Make("Texto").AddComponent<SpriteRenderer>().gameObject.AddComponent<CambiarTextIdioma>();
		texto.TexturaEsp = new Sprite();
		texto.TexturaIng = new Sprite();
		var ing = Add<IdiomaClick>("Ing");
		ing.Idioma = "Ing";
		ing.Activar = Make("IngActivo", false);
		ing.Desactivar = Make("EspActivo");
		Host.Step();
		Assert.Equal("Esp", IdiomaMain.IdiomaActual);
		Assert.Same(texto.TexturaEsp, texto.SR.sprite);

		Click(ing);
		Host.Step();
		Assert.Equal("Ing", IdiomaMain.IdiomaActual);
		Assert.True(ing.Activar.active);
		Assert.False(ing.Desactivar.active);
		Assert.Same(texto.TexturaIng, texto.SR.sprite);
	}

	[Fact]
	public void SocialButtonsOpenTheirAddresses()
	{
		var buttons = new[] { "Calificanos", "Facebook", "Google", "Youtube" }.Select(Button).ToList();
		Host.Step();

		// Output captures what each click writes to the console; the four buttons must print four
		// different https addresses.
		var opened = buttons.Select(b => Output(() => Click(b)).Trim()).ToList();
		Assert.All(opened, o => Assert.StartsWith("Application.OpenURL https://", o));
		Assert.Equal(4, opened.Distinct().Count());
	}

	/// <summary>
	/// Each Salir has its own PlayerS. After Escape only the one on the Si dialog stays enabled,
	/// and Dificil acts as a resume button.
	/// </summary>
	[Fact]
	public void EscapeOpensTheExitDialogWhereSiQuitsAndTheOthersResume()
	{
		var textos = new[] { Make("Info"), Make("Sonido"), Make("Stats") };
		Salir Dialog(string tipo)
		{
			var salir = Add<Salir>(tipo);
			salir.Tipo = tipo;
			salir.TexturasSalir = Make("TexturasSalir", false);
			salir.TexturasInfYSon = textos;
			salir.PlayerS = Add<SpriteRenderer>("PlayerS");
			return salir;
		}
		var si = Dialog("Si");
		var dificil = Dialog("Dificil");

		Host.Keys.Add(KeyCode.Escape);
		Host.Step();
		// Clearing the key after one frame keeps Escape from staying held into the frames that
		// follow.
		Host.Keys.Clear();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(si.TexturasSalir.active);
		Assert.All(textos, t => Assert.False(t.active));
		Assert.False(dificil.PlayerS.enabled);
		Assert.True(si.PlayerS.enabled);

		Click(dificil);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(dificil.TexturasSalir.active);
		Assert.All(textos, t => Assert.True(t.active));
		Assert.True(dificil.PlayerS.enabled);
		Assert.Equal("Application.Quit", Output(() => Click(si)).Trim());
	}

	/// <summary>
	/// The face is still shown at 0.3 s and hidden by 0.5 s. The Destruir object is still there at
	/// 0.5 s and gone by 1.1 s.
	/// </summary>
	[Fact]
	public void DestruirRemovesItsObjectAndCtrCarasHidesItsFace()
	{
		Add<Destruir>("Destruir");
		var cara = Add<CtrCaras>("Cara");

		Play(0.3f);
		Assert.True(cara.gameObject.active);
		Play(0.2f);
		Assert.False(cara.gameObject.active);
		Assert.NotNull(GameObject.Find("Destruir"));
		Play(0.6f);
		Assert.Null(GameObject.Find("Destruir"));
	}
}
