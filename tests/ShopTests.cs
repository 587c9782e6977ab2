/*
 * Checks the shop scripts through the CoinQuaks and unlock keys in PlayerPrefs and Tienda's static
 * MapActual and SkinActual. It then builds level 2 to confirm that the level uses the chosen map
 * and skin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The shop: the coins, the selected map and skin, purchases and prices.
public class ShopTests : Scene
{
	[Fact]
	public void TiendaShowsTheCoinsAndMarksTheSelectedSkinAndMap()
	{
		PlayerPrefs.SetInt("CoinQuaks", 42);
		var tienda = Add<Tienda>("Tienda");
		// The markers take the y of the selected item: skin 1 puts MarSkin at 2, and the default
		// map 0 puts MarMap at 3.
		tienda.SkinPack = new[] { Level.Make("Skin0", 1f, 1f), Level.Make("Skin1", 2f, 2f) };
		tienda.MapPack = new[] { Level.Make("Mapa0", 3f, 3f), Level.Make("Mapa1", 4f, 4f) };
		tienda.MarSkin = Make("MarSkin");
		tienda.MarMap = Make("MarMap");
		Tienda.SkinActual = 1;
		Host.Step();

		Assert.Equal("Quak Coins: 42", Assert.Single(Host.Labels).text);
		Assert.Equal(2f, tienda.MarSkin.transform.localPosition.y);
		Assert.Equal(3f, tienda.MarMap.transform.localPosition.y);
	}

	[Fact]
	public void TheSelectedMapAndSkinAreUsedByTheLevel()
	{
		// A Select stores INum into Tienda's map or skin selection, according to Item.
		Select Choice(string item, int num)
		{
			var select = Add<Select>(item + num);
			select.gameObject.AddComponent<AudioSource>();
			select.Item = item;
			select.INum = num;
			return select;
		}
		Click(Choice("Mapa", 1));
		Click(Choice("Skin", 2));
		Assert.Equal(1, Tienda.MapActual);
		Assert.Equal(2, Tienda.SkinActual);

		// Within a few frames of loading, only Mapas[1] is active, and the player uses index 2 of
		// both character arrays.
		Host.Levels[2] = Level.Build;
		Application.LoadLevel(2);
		Play(0.05f);
		var instancia = GameObject.Find("Instances").GetComponent<Instancia>();
		var player = GameObject.Find("Player").GetComponent<Movement>();
		Assert.Equal(new[] { false, true }, instancia.Mapas.Select(m => m.active));
		Assert.Same(instancia.CPersonajeN[2], player.GetComponent<Animator>().runtimeAnimatorController);
		Assert.Same(instancia.CPersonajeB[2], player.PersonajeControla[1]);
	}

	/// <summary>
	/// The non-zero entry of posicion names the key: (2, 0) writes MapaDesblo2 and (0, 1) writes
	/// SkinDesblo1. Sonidos[0] plays on a purchase and Sonidos[1] on a refusal.
	/// </summary>
	static Desblock Unlock(int mapa, int skin, int price)
	{
		var unlock = Add<Desblock>($"Desblock{mapa}{skin}");
		unlock.gameObject.AddComponent<AudioSource>();
		unlock.gameObject.AddComponent<Collider>();
		unlock.gameObject.AddComponent<SpriteRenderer>();
		unlock.QuaksNec = price;
		unlock.posicion = new[] { mapa, skin };
		unlock.Sonidos = new[] { new AudioClip(), new AudioClip() };
		return unlock;
	}

	[Fact]
	public void DesblockBuysWithEnoughCoinsOnlyAndBoughtButtonsGo()
	{
		// The 30 coins exactly buy the map, leaving 0, so the 10-coin skin is then refused and
		// keeps its sprite.
		PlayerPrefs.SetInt("CoinQuaks", 30);
		var mapa = Unlock(2, 0, 30);
		var skin = Unlock(0, 1, 10);
		Host.Step();

		Click(mapa);
		Assert.Equal(0, PlayerPrefs.GetInt("CoinQuaks"));
		Assert.Equal("true", PlayerPrefs.GetString("MapaDesblo2"));
		Assert.Same(mapa.Sonidos[0], mapa.audio.clip);
		Assert.False(mapa.gameObject.collider.enabled || mapa.GetComponent<SpriteRenderer>().enabled);

		Host.Step();
		Click(skin);
		Assert.Same(skin.Sonidos[1], skin.audio.clip);
		Assert.Equal("", PlayerPrefs.GetString("SkinDesblo1"));
		Assert.True(skin.GetComponent<SpriteRenderer>().enabled);

		// A new unlock button for the already bought map 2 removes itself within a few frames.
		Unlock(2, 0, 30).gameObject.name = "Comprado";
		Play(0.05f);
		Assert.Null(GameObject.Find("Comprado"));
	}

	[Fact]
	public void GUIPrecioShowsThePricesOrComprado()
	{
		var precio = Add<GUIPrecio>("Precios");
		precio.QuaksNecM = new[] { "100", "200" };
		precio.QuaksNecS = new[] { "50", "80" };
		PlayerPrefs.SetString("MapaDesblo2", "true");
		PlayerPrefs.SetString("SkinDesblo1", "true");
		Host.Step();

		// Labels run map 1, map 2, skin 1, skin 2. A key with suffix N replaces the Nth price of
		// its kind with "Comprado".
		Assert.Equal(new[] { "100", "Comprado", "Comprado", "80" }, Host.Labels.Select(l => l.text));
	}
}
