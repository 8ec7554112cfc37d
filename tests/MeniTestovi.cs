/*
 * Exercises the menu scene that the base class starts for each test. It checks that a first launch
 * counts one entry and sets English, and that a return from a match plays an ad without counting
 * an entry. Choosing a player count stores it and lays out the selection dialogs, and the last
 * Ready starts the match. Escape handling and language switches of XmlParser texts, fonts and
 * scale are also covered.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MeniTestovi : Osnova
{
	const string biranje = "Ekrani/BiranjeIgraca/";

	/// <summary>
	/// A fresh start stores entry count 1 and "Engleski", fills Tekst0 with "PLAYER 1" and shows
	/// the main screen only.
	/// </summary>
	[Fact]
	public void Start_BrojiPrviUlazPostavljaEngleskiIPaliGlavniEkran()
	{
		Assert.Equal(1, PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_ulaza_u_aplikaciju));
		Assert.Equal("Engleski", PlayerPrefs.GetString(KONSTANTE.kljuc_jezik_igre));
		Assert.Equal("PLAYER 1", G("XmlParser/Tekst0").GetComponent<TextMesh>().text);
		Assert.Contains("Zvuk: jacina efekata", log.ToString());
		Assert.NotNull(G("Ekrani/GlavniEkran"));
		Assert.Null(G("Ekrani/BiranjeIgraca"));
	}

	/// <summary>
	/// Home from a match loads level 0 with the "Home Screen" interstitial, keeps the entry count
	/// at 1, and no tutorial cloud shows on the next selection.
	/// </summary>
	[Fact]
	public void PovratakIzMeca_PustaReklamuNeBrojiUlazIBezOblaka()
	{
		Assert.DoesNotContain("Reklama: interstitial", log.ToString());
		Mec(2);
		K("poruka GamePlay KliknutHome");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("Reklama: interstitial Home Screen", log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_ulaza_u_aplikaciju));
		K("poruka Ekrani IzabranBrojIgraca 2");
		Assert.Null(G(biranje + "Igrac1/OblakTutorijal"));
	}

	/// <summary>
	/// Choosing n stores it and resets player 1's win count; only slots 1 to n exist and only
	/// player 1 starts with a dialog and a tutorial cloud. Player 2's dialog turns 180 with Ready
	/// at y 2.75 for two players, or 0 and -2.75 otherwise.
	/// </summary>
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void IzborBrojaIgraca_CuvaBrojIPostavljaDijaloge(int n)
	{
		PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_pobeda_prvog_igraca, 2);
		K("poruka Ekrani IzabranBrojIgraca " + n);
		Assert.Equal(n, PlayerPrefs.GetInt(KONSTANTE.kljuc_izabran_broj_igraca));
		Assert.Equal(0, PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_pobeda_prvog_igraca));
		Assert.Null(G("Ekrani/GlavniEkran"));
		for (int i = 1; i <= 4; i++)
		{
			Assert.Equal(i <= n, G(biranje + "Igrac" + i) != null);
		}
		Assert.NotNull(G(biranje + "Igrac1/Dijalog"));
		Assert.NotNull(G(biranje + "Igrac1/OblakTutorijal"));
		Assert.Null(G(biranje + "Igrac2/Dijalog"));
		Transform drugi = G(biranje + "Igrac2").transform;
		Assert.Equal(n == 2 ? 180 : 0, drugi.FindChild("Dijalog").localRotation.eulerAngles.z);
		Assert.Equal(n == 2 ? 2.75f : -2.75f, drugi.FindChild("ReadyBtn").localPosition.y);
	}

	/// <summary>
	/// A click at 5 5 stores no choice. Clicks at y -0.5, 1.5 and 0.5 pick Zeleni, Plavi and Crveni
	/// for players 1 to 3, markers p1 and p2 show on player 3's dialog, and level 1 loads only
	/// after player 3's Ready.
	/// </summary>
	[Fact]
	public void BiranjeIReady_CuvaDodirnutogTeniseraOznacavaGaIPoslednjiPokreceMec()
	{
		K("poruka Ekrani IzabranBrojIgraca 3", "klik 5 5");
		Assert.False(PlayerPrefs.HasKey(KONSTANTE.kljuc_ime_izabranog_prvog_igraca));
		K("klik 0 -0.5", "poruka Ekrani/BiranjeIgraca KliknutIgracNaEkranu 1", "klik 0 1.5");
		Assert.Equal("Zeleni", PlayerPrefs.GetString(KONSTANTE.kljuc_ime_izabranog_prvog_igraca));
		Assert.Equal("Plavi", PlayerPrefs.GetString(KONSTANTE.kljuc_ime_izabranog_drugog_igraca));
		K("poruka Ekrani/BiranjeIgraca KliknutIgracNaEkranu 2");
		string teniseri = biranje + "Igrac3/Dijalog/Teniseri/";
		Assert.NotNull(G(teniseri + "Treci red/Zeleni/biraniTeniseri/p1"));
		Assert.NotNull(G(teniseri + "Prvi red/Plavi/biraniTeniseri/p2"));
		Assert.Null(G(teniseri + "Prvi red/Plavi/biraniTeniseri/p1"));
		Assert.Equal(0, Application.loadedLevel);
		K("klik 0 0.5", "poruka Ekrani/BiranjeIgraca KliknutIgracNaEkranu 3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(G(Igrac(3, 1) + "Zeleni"));
		Assert.NotNull(G(Igrac(3, 3) + "Crveni"));
	}

	/// <summary>
	/// With an ad shown, the first Escape only closes it and stays on selection; the second returns
	/// to the main screen.
	/// </summary>
	[Fact]
	public void Escape_GasiPrikazanuReklamuPaVracaNaGlavniEkran()
	{
		K("poruka Ekrani IzabranBrojIgraca 2");
		Komunikacija.prikazanChartboost = true;
		K("taster Escape");
		Assert.False(Komunikacija.prikazanChartboost);
		Assert.NotNull(G("Ekrani/BiranjeIgraca"));
		K("taster Escape");
		Assert.NotNull(G("Ekrani/GlavniEkran"));
		Assert.Null(G("Ekrani/BiranjeIgraca"));
	}

	/// <summary>
	/// Under a comma-decimal culture, Tekst24 must equal kasnije using the Arabic font and
	/// material, Tekst22 must still read scale 0.9, and the text must stay the same after scene 0
	/// reloads.
	/// </summary>
	[Fact]
	public void Arapski_OblikovanObrnutSaSkalomIOstajeZaSledeciUlaz()
	{
		const string kasnije = "\uFE8E\uFED8\uFEA3\uFE8E\uFEDF";
		// uredjaj sa decimalnim zarezom: skala iz XML-a ostaje 0.9
		CultureInfo.CurrentCulture = new CultureInfo("sr-Latn-RS");
		K("poruka XmlParser PromeniJezik Arapski");
		TextMesh tekst = G("XmlParser/Tekst24").GetComponent<TextMesh>();
		Assert.Equal(kasnije, tekst.text);
		Assert.Equal("Arapski", tekst.font.name);
		Assert.Equal("Arapski", tekst.GetComponent<Renderer>().material.name);
		Assert.Equal(0.9f, G("XmlParser/Tekst22").transform.localScale.x, 4);
		K("scena 0");
		Assert.Equal(kasnije, G("XmlParser/Tekst24").GetComponent<TextMesh>().text);
	}

	/// <summary>
	/// Thai changes Tekst0's text and font; English restores "PLAYER 1", the "Obican" font and
	/// scale 1.
	/// </summary>
	[Fact]
	public void TajlandskiPaEngleski_MenjajuTekstoveIFont()
	{
		K("poruka XmlParser PromeniJezik Tajlandski");
		TextMesh tekst = G("XmlParser/Tekst0").GetComponent<TextMesh>();
		Assert.Equal("ผู้เล่น 1", tekst.text);
		Assert.Equal("Tajlandski", tekst.font.name);
		K("poruka XmlParser PromeniJezik Engleski");
		Assert.Equal("PLAYER 1", tekst.text);
		Assert.Equal("Obican", tekst.font.name);
		Assert.Equal(1f, G("XmlParser/Tekst22").transform.localScale.x, 4);
	}
}
