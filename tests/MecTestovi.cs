/*
 * Exercises the match scene reached through the menu, using the helpers inherited from Osnova. Mec
 * picks the players and IgraPocela also dismisses the tutorial, presses Play and waits out the
 * countdown. Each test then drives the program with K and inspects objects by path with G, or
 * reads the captured log for sound and ad lines. The tests cover which layout and tennis players
 * load, facing angles, the countdown and pause flow, duck and hit rules, racket returns and
 * knockouts, trophies, game over, and touch routing in scene 2. Several tests read or set static
 * fields such as SkriptaLeteciObjekat.smerLoptice, so they depend on the tests running one at a
 * time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MecTestovi : Osnova
{
	/// <summary>
	/// Path prefix of the helper screens, such as buttons, dialogs and the countdown.
	/// </summary>
	const string pomocni = "Ekrani/PomocniEkrani/";

	/// <summary>
	/// Joins the Y euler angle of each of the n players' Teniser transforms in player order, e.g.
	/// "180 0 180 180" for four players, so a whole arrangement is compared as one string.
	/// </summary>
	static string Rotacije(int n)
	{
		return string.Join(" ", Enumerable.Range(1, n).Select(i => Teniser(n, i).localRotation.eulerAngles.y));
	}

	/// <summary>
	/// The Animation on the object that plays the countdown before a round.
	/// </summary>
	static Animation Odbrojavanje()
	{
		return G(pomocni + "AnimacijaZaPocetakIgre").GetComponent<Animation>();
	}

	/// <summary>
	/// For each player count: only the matching layout exists, each slot holds just its chosen
	/// tennis player, no trophy is shown yet, facings follow the random arrangement, and the first
	/// touch closes the tutorial and leaves the Play button.
	/// </summary>
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void PocetakMeca_PostavkaIzabraniTeniseriINasumicanRaspored(int n)
	{
		Mec(n);
		// p runs over all three layouts, and postavke[p - 2] maps 2, 3 and 4 to their names, so
		// only the layout for n may be found.
		for (int p = 2; p <= 4; p++)
		{
			Assert.Equal(p == n, G("GamePlayPostavka/" + postavke[p - 2]) != null);
		}
		// Mec has player i pick Scene.Teniseri[i - 1], so slot i must contain that name and none
		// of the others.
		for (int i = 1; i <= n; i++)
		{
			foreach (string ime in Scene.Teniseri)
			{
				Assert.Equal(ime == Scene.Teniseri[i - 1], G(Igrac(n, i) + ime) != null);
			}
		}
		Assert.Null(G(Igrac(n, 1) + "BrojPehara/HolderPehar1"));
		// l and d are the facings that depend on the ball direction: a negative smerLoptice gives
		// l "180" and d "0", and any other value gives l "0" and d "180".
		string l = SkriptaLeteciObjekat.smerLoptice < 0 ? "180" : "0", d = l == "0" ? "180" : "0";
		// Keys join the player count with LeteciObjekat's Z angle, and values are the expected Y
		// angles; e.g. 3 players, Z 60 and smerLoptice 1 expect "180 0 180". A key missing from
		// this table makes the lookup throw.
		Dictionary<string, string> rasporedi = new Dictionary<string, string> {
			{ "2 90", "180 180" }, { "2 -90", "0 0" },
			{ "3 60", "180 " + l + " 180" }, { "3 180", "0 180 " + d }, { "3 -60", l + " 0 0" },
			{ "4 0", "180 0 180 180" }, { "4 90", "180 180 180 0" }, { "4 180", "0 180 0 0" }, { "4 -90", "0 0 0 180" } };
		Assert.Equal(rasporedi[n + " " + G("LeteciObjekat").transform.localRotation.eulerAngles.z], Rotacije(n));
		Assert.NotNull(G("Ekrani/TutorijalDrugaScena"));
		// A touch at 0 0 closes the tutorial screen.
		K("dodir 0 0");
		Assert.Null(G("Ekrani/TutorijalDrugaScena"));
		Assert.NotNull(G(pomocni + "PlayButton"));
	}

	/// <summary>
	/// After KliknutPlay the countdown runs and a pause request is ignored; once "cekaj 3.1"
	/// outlasts it, the pause button appears and KrofnaP spins in the ball's direction.
	/// </summary>
	[Fact]
	public void Play_OdbrojavanjePaDugmePauzaIKrofnaUSvomSmeru()
	{
		Mec(2);
		// "pauza" is sent during the countdown; the asserts that follow check that it opened no
		// pause dialog.
		K("dodir 0 0", "poruka GamePlay KliknutPlay", "pauza");
		Assert.True(Odbrojavanje().IsPlaying(KONSTANTE.ImeAnimacijeOdbrojavanje));
		Assert.Null(G(pomocni + "PlayButton"));
		Assert.Null(G(pomocni + "PauseButton"));
		Assert.Null(G(pomocni + "DijalogPauza"));
		K("cekaj 3.1");
		Assert.NotNull(G(pomocni + "PauseButton"));
		Animation krofna = G("LeteciObjekat/KrofnaP").GetComponent<Animation>();
		Assert.True(krofna.IsPlaying(KONSTANTE.ImeAnimacijeRotacijaLetecegObjekta));
		// The rotation speed must equal smerLoptice, so the spin's sign follows the flight
		// direction.
		Assert.Equal(SkriptaLeteciObjekat.smerLoptice, krofna[KONSTANTE.ImeAnimacijeRotacijaLetecegObjekta].speed);
		K("pauza");
		Assert.NotNull(G(pomocni + "DijalogPauza"));
	}

	/// <summary>
	/// For each of four players: while ducking, a hit is refused; releasing duck plays the duck
	/// animation backwards, and once that ends a hit plays for that player only.
	/// </summary>
	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void DuckIHit_NemaUdarcaDokJeSagnutPustenDuckIdeUnazad(int igrac)
	{
		Mec(4);
		Animation a = Teniser(4, igrac).GetComponent<Animation>();
		// The hit is requested after the duck, so it must be ignored while the duck animation
		// plays.
		K("poruka GamePlay PokreniDuck " + igrac, "poruka GamePlay PokreniHit " + igrac);
		Assert.True(a.IsPlaying(KONSTANTE.ImeAnimacijeDuck));
		Assert.False(a.IsPlaying(KONSTANTE.ImeAnimacijeHit));
		// Releasing hit and then duck leaves the duck animation playing, now at speed -1.
		K("poruka GamePlay ZaustaviHit " + igrac, "poruka GamePlay ZaustaviDuck " + igrac);
		Assert.True(a.IsPlaying(KONSTANTE.ImeAnimacijeDuck));
		Assert.Equal(-1, a[KONSTANTE.ImeAnimacijeDuck].speed);
		// "cekaj 1" lets the reversed duck finish, after which the hit is accepted.
		K("cekaj 1", "poruka GamePlay PokreniHit " + igrac);
		Assert.True(a.IsPlaying(KONSTANTE.ImeAnimacijeHit));
		// igrac % 4 + 1 picks the next player cyclically, e.g. 4 gives 1, to check that the hit
		// did not spread to another player.
		Assert.False(Teniser(4, igrac % 4 + 1).GetComponent<Animation>().IsPlaying(KONSTANTE.ImeAnimacijeHit));
	}

	/// <summary>
	/// Each case turns every player to 90, sets the direction and triggers the turning collider
	/// named by kolajder; rotacije lists the Y angles that must result.
	/// </summary>
	[Theory]
	[InlineData(2, 1, "P1Iznad", "180 180")]
	[InlineData(2, -1, "P2Iznad", "180 180")]
	[InlineData(3, 1, "P3Preko", "90 90 180")]
	[InlineData(3, -1, "P2Preko", "90 180 90")]
	[InlineData(4, 1, "P2Iznad", "90 180 90 0")]
	[InlineData(4, -1, "P3Iznad", "180 90 180 90")]
	public void KolajderZaOkretanje_OkreceIgracePremaBrojuISmeru(int n, int smer, string kolajder, string rotacije)
	{
		Mec(n);
		for (int i = 1; i <= n; i++)
		{
			Teniser(n, i).localRotation = Quaternion.Euler(0, 90, 0);
		}
		SkriptaLeteciObjekat.smerLoptice = smer;
		// kolajder[1] - '0' turns the digit into the owning slot number, e.g. "P2Iznad" gives 2.
		K("sudar " + Igrac(n, kolajder[1] - '0') + "ColiderOkreniIgrace" + kolajder);
		Assert.Equal(rotacije, Rotacije(n));
	}

	/// <summary>
	/// A racket hit reverses smerLoptice and the rotation speed. A hit on player 2's body resets
	/// his arm, disables his collider and his hit button, dims the button sprite to alpha 0.2 and
	/// plays the knockout animation, while the round goes on with two players.
	/// </summary>
	[Fact]
	public void Reket_VracaKrofnu_PogodjenTeniserIspada()
	{
		IgraPocela(3);
		int smer = SkriptaLeteciObjekat.smerLoptice;
		AnimationState rotacija = G("LeteciObjekat/KrofnaP").GetComponent<Animation>()[KONSTANTE.ImeAnimacijeRotacijaLetecegObjekta];
		K("sudar " + Igrac(3, 1) + "Plavi/Teniser/Telo/ReketParent");
		Assert.Equal(-smer, SkriptaLeteciObjekat.smerLoptice);
		Assert.Equal(-smer, rotacija.speed);
		Transform ruka = G(Igrac(3, 2) + "Crveni/Teniser/Telo/Ruka/teniser-ruka").transform;
		ruka.localRotation = Quaternion.Euler(0, 0, 45);
		K("sudar " + Igrac(3, 2) + "Crveni/Teniser");
		Assert.Equal(0, ruka.localRotation.eulerAngles.z);
		Assert.False(Teniser(3, 2).GetComponent<Collider>().enabled);
		Assert.True(G(Igrac(3, 2) + "Crveni").GetComponent<Animation>().IsPlaying("DuckIzgubioFinalnoAnim"));
		string dugme = "GamePlayPostavka/TriIgraca/Kontrole/Player2/HitDugme";
		Assert.False(G(dugme).GetComponent<Collider>().enabled);
		Assert.Equal(0.2f, G(dugme + "/pozadina/slika").GetComponent<SpriteRenderer>().color.a);
		// Hitting the knocked-out player again must log "Nema sudara", his collider being
		// disabled; after "cekaj 1.1" the ball still exists and no win dialog shows, since two
		// players remain.
		K("sudar " + Igrac(3, 2) + "Crveni/Teniser", "cekaj 1.1");
		Assert.Contains("Nema sudara", log.ToString());
		Assert.NotNull(G("LeteciObjekat"));
		Assert.Null(G(pomocni + "DijalogPobeda"));
	}

	/// <summary>
	/// With two players, knocking out player 2 ends the round at once: the ball object goes, player
	/// 1's stored win count becomes 1, a trophy holder appears and the winner sound is logged. The
	/// win dialog waits for "cekaj 1.1", and after "cekaj 2" the next countdown starts by itself
	/// without the tutorial.
	/// </summary>
	[Fact]
	public void PoslednjiPreostali_OsvajaPeharIRundaKreceSama()
	{
		IgraPocela(2);
		K("sudar " + Igrac(2, 2) + "Crveni/Teniser");
		Assert.Null(G("LeteciObjekat"));
		Assert.Equal(1, PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_pobeda_prvog_igraca));
		Assert.NotNull(G(Igrac(2, 1) + "BrojPehara/HolderPehar1"));
		Assert.Contains("Zvuk: pobednik", log.ToString());
		Assert.Null(G(pomocni + "DijalogPobeda"));
		K("cekaj 1.1");
		string dijalog = pomocni + "DijalogPobeda/2Igraca/Igrac1/ParentIgraca/";
		// The winner text sorts at 20, and for one win only the first trophy image is shown.
		Assert.Equal(20, G(dijalog + "PobednikTxt").GetComponent<Renderer>().sortingOrder);
		Assert.NotNull(G(dijalog + "Plavi/pobedio/OsvojeniPehari/pehar1.png"));
		Assert.Null(G(dijalog + "Plavi/pobedio/OsvojeniPehari/pehar2.png"));
		Assert.NotNull(G(pomocni + "DijalogPobeda/2Igraca/Igrac2/ParentIgraca/Crveni/izgubio"));
		K("cekaj 2");
		Assert.True(Odbrojavanje().IsPlaying(KONSTANTE.ImeAnimacijeOdbrojavanje));
		Assert.NotNull(G(Igrac(2, 1) + "BrojPehara/HolderPehar1"));
		Assert.Null(G("Ekrani/TutorijalDrugaScena"));
	}

	/// <summary>
	/// Starting each match at 2 wins makes the next win the third and ends the match. Setting the
	/// entry count to brojSesijaZarate makes the rate dialog eligible, and it must appear after the
	/// first match only. Escape on game over keeps level 1, and a later Escape loads level 0.
	/// </summary>
	[Fact]
	public void TreciPehar_ZavrsavaMec_RateDijalogSamoJednom_EscapeKuci()
	{
		Mec(2);
		PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_ulaza_u_aplikaciju, KONSTANTE.brojSesijaZarate);
		for (int partija = 1; partija <= 2; partija++)
		{
			PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_pobeda_prvog_igraca, 2);
			// "cekaj 1.6" covers the delay between the knockout and the game over screen.
			K("dodir 0 0", "poruka GamePlay KliknutPlay", "cekaj 3.1", "sudar " + Igrac(2, 2) + "Crveni/Teniser", "cekaj 1.6", "taster Escape");
			Assert.NotNull(G("RiboniGameOverEkran/2PlayerMode/RibbonPlayer1"));
			Assert.Equal(30, G(pomocni + "GameOverEkran/GameOverTxt").GetComponent<Renderer>().sortingOrder);
			Assert.Null(G(pomocni + "PauseButton"));
			Assert.Equal(partija == 1, G("RateDijalog") != null);
			Assert.Equal(1, Application.loadedLevel);
			if (partija == 1) K("poruka GamePlay KliknutRestart");
		}
		Assert.Contains("Zvuk: konacni pobednik", log.ToString());
		Assert.Contains("Reklama: interstitial Game Over", log.ToString());
		K("taster Escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// The pause dialog uses the "Dijalozi" sorting layer. Continue closes it and sets timeScale to
	/// 1 / FaktorUbrazanjaKodContinue, with GOzaTouch absent until "cekaj 3.1" restores timeScale
	/// 1. Restart stores kljuc_pocinje_novu_igru as 1 and shows Play again.
	/// </summary>
	[Fact]
	public void PauzaContinueRestart_VremeUsporenoDoKrajaOdbrojavanja()
	{
		IgraPocela(2);
		K("poruka GamePlay KliknutaPauza");
		Assert.Equal("Dijalozi", G(pomocni + "DijalogPauza/PauzaTxt").GetComponent<Renderer>().sortingLayerName);
		K("poruka GamePlay KliknutContinue");
		Assert.Null(G(pomocni + "DijalogPauza"));
		Assert.Equal(1f / KONSTANTE.FaktorUbrazanjaKodContinue, Time.timeScale);
		Assert.Null(G("GOzaTouch"));
		K("cekaj 3.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(G("GOzaTouch"));
		Assert.NotNull(G(pomocni + "PauseButton"));
		K("poruka GamePlay KliknutRestart");
		Assert.Equal(1, PlayerPrefs.GetInt(KONSTANTE.kljuc_pocinje_novu_igru));
		Assert.NotNull(G(pomocni + "PlayButton"));
	}

	/// <summary>
	/// Appends, in order of arrival, each OnTouchDown, OnTouchUp and OnTouchExit message its object
	/// receives, so a test can compare the sequence.
	/// </summary>
	public class Slusalac : MonoBehaviour
	{
		public string poruke = "";
		void OnTouchDown(Vector3 tacka) { poruke += "Down "; }
		void OnTouchUp(Vector3 tacka) { poruke += "Up "; }
		void OnTouchExit(Vector3 tacka) { poruke += "Exit "; }
	}

	/// <summary>
	/// Loading scene 2 directly clears GamePlay.pritisnutoDuckP1; Play starts the countdown, and
	/// after it the ball and the restart button appear. Touches on HitP1 are then checked for the
	/// messages they send.
	/// </summary>
	[Fact]
	public void GamePlayScena2_PlayPustaLeteciObjekatDodiriIduKolajderima()
	{
		GamePlay.pritisnutoDuckP1 = true;
		K("scena 2");
		Assert.False(GamePlay.pritisnutoDuckP1);
		Assert.Null(G("LeteciObjekat"));
		Assert.Null(G("RestartButton"));
		K("poruka GamePlay KliknutPlay");
		Assert.Null(G("PlayButton"));
		Assert.NotNull(G("AnimacijaZaPocetakIgre"));
		K("cekaj 3.1", "poruka GamePlay PrikaziGameOverEkran");
		Assert.NotNull(G("LeteciObjekat"));
		Assert.Null(G("AnimacijaZaPocetakIgre"));
		Assert.NotNull(G("RestartButton"));
		Slusalac s = G("HitP1").AddComponent<Slusalac>();
		// The tap gives Down Up; the touch beginning at (2, -2) and moving to (-2, -2), each phase
		// followed by a 0.02 s frame, gives Down then Exit.
		K("dodir 2 -2");
		Domacin.Dodiri(new Touch { position = new Vector2(2, -2), phase = TouchPhase.Began });
		Domacin.Kadar(0.02f);
		Domacin.Dodiri(new Touch { position = new Vector2(-2, -2), phase = TouchPhase.Moved });
		Domacin.Kadar(0.02f);
		Assert.Equal("Down Up Down Exit ", s.poruke);
	}
}
