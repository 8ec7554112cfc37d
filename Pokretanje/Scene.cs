// Scene igre napravljene u kodu, sa imenima koja skripte traze; slike su prazne.
// 0: meni (glavni ekran i biranje igraca), 1: mec (GamePlaySkripta), 2: jednostavnija igra (GamePlay).
using UnityEngine;

public static class Scene
{
	// cetiri tenisera za biranje, po jedan u svakom redu, ista u svakoj sceni
	public static readonly string[] Teniseri = { "Plavi", "Crveni", "Zeleni", "Zuti" };
	static readonly string[] redovi = { "Prvi red", "Drugi red", "Treci red", "Cetvrti red" };

	public static void Registruj()
	{
		// These indexes are the ones used by Application.LoadLevel and the scena command.
		// Registering an index again replaces its builder.
		Domacin.RegistrujScenu(0, Meni);
		Domacin.RegistrujScenu(1, Mec);
		Domacin.RegistrujScenu(2, JednostavnaIgra);
	}

	/// <summary>
	/// Builders run while Domacin is loading, so SetActive here wakes no scripts. Awake and
	/// OnEnable come after the whole scene exists, and only for objects that are then active in the
	/// hierarchy.
	/// </summary>
	static GameObject N(string ime, GameObject roditelj, bool aktivan = true)
	{
		GameObject g = new GameObject(ime);
		if (roditelj != null) g.transform.parent = roditelj.transform;
		g.SetActive(aktivan);
		return g;
	}

	static TextMesh Tekst(string ime, GameObject roditelj, string tekst)
	{
		GameObject g = N(ime, roditelj);
		// The plain Renderer gives every text the sorting fields that the ekran dump prints once a
		// layer name is set.
		g.AddComponent<Renderer>();
		TextMesh t = g.AddComponent<TextMesh>();
		t.text = tekst;
		return t;
	}

	static void Zajednicko()
	{
		// The camera must keep this name, because Camera.main looks the object up by it.
		N("Main Camera", null).AddComponent<Camera>();
		N("Zvuci", null).AddComponent<Zvuci>();
		N("Reklame", null).AddComponent<Reklame>();
		N("Komunikacija", null).AddComponent<Komunikacija>();
		GameObject xml = N("XmlParser", null);
		XMLParserGamePlay parser = xml.AddComponent<XMLParserGamePlay>();
		// Creates 33 text slots, each an empty child of XmlParser named Tekst0 to Tekst32. The
		// fonts and materials are empty objects that carry only a name.
		parser.Tekstovi = new TextMesh[33];
		for (int i = 0; i < parser.Tekstovi.Length; i++)
		{
			parser.Tekstovi[i] = Tekst("Tekst" + i, xml, "");
		}
		parser.obicanFont = new Font { name = "Obican" };
		parser.arapskiFont = new Font { name = "Arapski" };
		parser.taiFont = new Font { name = "Tajlandski" };
		parser.obicanMaterial = new Material { name = "Obican" };
		parser.arapskinMaterial = new Material { name = "Arapski" };
		parser.taiMaterial = new Material { name = "Tajlandski" };
	}

	static void Meni()
	{
		Zajednicko();
		GameObject ekrani = N("Ekrani", null);
		GameObject biranje = N("BiranjeIgraca", ekrani, false);
		// GlavniEkran is index 0 of Ekrani but is created after BiranjeIgraca, so the dump lists
		// BiranjeIgraca first. BiranjeIgraca starts inactive, so its script wakes only when it is
		// activated.
		ekrani.AddComponent<kontrole>().Ekrani = new GameObject[] { N("GlavniEkran", ekrani), biranje };
		BiranjeIgracaEkran b = biranje.AddComponent<BiranjeIgracaEkran>();
		b.BiranjeIgraca = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			b.BiranjeIgraca[i] = N("Igrac" + (i + 1), biranje);
			GameObject dijalog = N("Dijalog", b.BiranjeIgraca[i]);
			N("dijalog_strelica", N("pozadina", dijalog));
			GameObject teniseri = N("Teniseri", dijalog);
			for (int r = 0; r < 4; r++)
			{
				GameObject red = N(redovi[r], teniseri);
				// Rows are one unit apart: y = 1.5, 0.5, -0.5 and -1.5 for r = 0 to 3. With the
				// default 1x1 box, a tap at y 0.6 hits only the second row, since |0.6 - 0.5| <=
				// 0.5. All four panels share these coordinates, so the raycast takes the first one
				// created among those that are active.
				red.transform.localPosition = new Vector3(0, 1.5f - r, 0);
				GameObject teniser = N(Teniseri[r], red);
				teniser.AddComponent<BoxCollider>();
				GameObject birani = N("biraniTeniseri", teniser);
				for (int p = 1; p <= 4; p++)
				{
					N("p" + p, birani);
				}
			}
			N("ReadyBtn", b.BiranjeIgraca[i]);
			N("OblakTutorijal", b.BiranjeIgraca[i]);
		}
	}

	static void Mec()
	{
		Zajednicko();
		// The object must be named GamePlay, because SkriptaLeteciObjekat finds it by that name to
		// send OkreniIgrace and UgasiIgraca.
		GamePlaySkripta igra = N("GamePlay", null).AddComponent<GamePlaySkripta>();
		GameObject ekrani = N("Ekrani", null);
		igra.PomocniEkrani = N("PomocniEkrani", ekrani);
		GameObject pauza = N("DijalogPauza", igra.PomocniEkrani, false);
		pauza.AddComponent<textOrderingInLayer>().tekstovi = new TextMesh[] { Tekst("PauzaTxt", pauza, "PAUSE") };
		N("PlayButton", igra.PomocniEkrani);
		GameObject pobeda = N("DijalogPobeda", igra.PomocniEkrani, false);
		// Builds one win layout per player count, 2Igraca to 4Igraca. Each player there holds a
		// WINNER text at sorting order 20. Under every tenniser it also holds izgubio and pobedio
		// branches with three cups each, which makes 24 cups per player.
		for (int n = 2; n <= 4; n++)
		{
			GameObject mod = N(n + "Igraca", pobeda);
			for (int i = 1; i <= n; i++)
			{
				GameObject roditelj = N("ParentIgraca", N("Igrac" + i, mod));
				Tekst("PobednikTxt", roditelj, "WINNER").gameObject.AddComponent<TextLayer>().sortingOrder = 20;
				foreach (string ime in Teniseri)
				{
					GameObject teniser = N(ime, roditelj);
					foreach (string ishod in new[] { "izgubio", "pobedio" })
					{
						GameObject pehari = N("OsvojeniPehari", N(ishod, teniser));
						for (int p = 1; p <= 3; p++)
						{
							N("pehar" + p + ".png", pehari);
						}
					}
				}
			}
		}
		GameObject odbrojavanje = N("AnimacijaZaPocetakIgre", igra.PomocniEkrani);
		// The countdown state lasts 3 s. Each digit child, created in the order 3, 2, 1, gets a 1
		// s AnimStart state.
		odbrojavanje.AddComponent<Animation>().DodajStanje(KONSTANTE.ImeAnimacijeOdbrojavanje, 3f);
		for (int i = 3; i >= 1; i--)
		{
			N(i.ToString(), odbrojavanje).AddComponent<Animation>().DodajStanje(KONSTANTE.ImeAnimacijeStart, 1f);
		}
		N("PauseButton", igra.PomocniEkrani, false);
		GameObject kraj = N("GameOverEkran", igra.PomocniEkrani, false);
		kraj.AddComponent<textOrderingInLayer2>().tekstovi = new TextMesh[] { Tekst("GameOverTxt", kraj, "GAME OVER") };
		N("TutorijalDrugaScena", ekrani, false).AddComponent<tutorial>();
		GameObject riboni = N("RiboniGameOverEkran", null);
		GameObject dva = N("2PlayerMode", riboni);
		GameObject triCetiri = N("3_4_PlayerMode", riboni);
		for (int i = 1; i <= 4; i++)
		{
			if (i <= 2) N("RibbonPlayer" + i, dva, false);
			N("RibbonPlayer" + i, triCetiri, false);
		}
		igra.GamePlayPostavka = N("GamePlayPostavka", null);
		string[] postavke = { "DvaIgraca", "TriIgraca", "CetiriIgraca" };
		for (int n = 2; n <= 4; n++)
		{
			GameObject postavka = N(postavke[n - 2], igra.GamePlayPostavka);
			for (int i = 1; i <= n; i++)
			{
				GameObject igrac = N("Player" + i, postavka);
				// The name must contain ColiderOkreniIgrace, which the donut matches and forwards
				// to GamePlay. Only the three-player setup adds a second, Preko, collider per
				// player.
				N("ColiderOkreniIgraceP" + i + "Iznad", igrac).AddComponent<BoxCollider>();
				if (n == 3) N("ColiderOkreniIgraceP" + i + "Preko", igrac).AddComponent<BoxCollider>();
				GameObject pehari = N("BrojPehara", igrac);
				for (int h = 1; h <= 3; h++)
				{
					N("HolderPehar" + h, pehari);
				}
				foreach (string ime in Teniseri)
				{
					Teniser(ime, igrac);
				}
			}
			GameObject kontrole = N("Kontrole", postavka);
			for (int i = 1; i <= n; i++)
			{
				GameObject dugmici = N("Player" + i, kontrole);
				foreach (string ime in new[] { "HitDugme", "DuckDugme" })
				{
					GameObject dugme = N(ime, dugmici);
					dugme.AddComponent<BoxCollider>();
					N("slika", N("pozadina", dugme)).AddComponent<SpriteRenderer>();
				}
			}
		}
		// The donut needs its Collider for Domacin.Sudar, and the sudar command finds it by the
		// name KrofnaP. Its 2 s spin state loops until it is stopped.
		GameObject krofna = N("KrofnaP", N("LeteciObjekat", null));
		krofna.AddComponent<Animation>().DodajStanje(KONSTANTE.ImeAnimacijeRotacijaLetecegObjekta, 2f, true);
		krofna.AddComponent<CapsuleCollider>();
		krofna.AddComponent<SkriptaLeteciObjekat>();
		igra.rateDijalog = N("RateDijalog", null, false);
		igra.rateDijalog2 = N("RateDijalog2", null, false);
		igra.GOzaTouch = N("GOzaTouch", null);
	}

	static void Teniser(string ime, GameObject igrac)
	{
		// These names are what SkriptaLeteciObjekat compares. Hitting the Teniser body sends
		// UgasiIgraca, and hitting ReketParent reverses the donut.
		GameObject teniser = N(ime, igrac);
		teniser.AddComponent<Animation>().DodajStanje("DuckIzgubioFinalnoAnim", 1f);
		GameObject telo = N("Teniser", teniser);
		Animation animacija = telo.AddComponent<Animation>();
		// On the body, Duck lasts 0.6 s and Hit 0.4 s. The outer object only has the 1 s
		// DuckIzgubioFinalnoAnim state.
		animacija.DodajStanje(KONSTANTE.ImeAnimacijeDuck, 0.6f);
		animacija.DodajStanje(KONSTANTE.ImeAnimacijeHit, 0.4f);
		telo.AddComponent<CapsuleCollider>();
		telo = N("Telo", telo);
		// The body, arm and racket sprites get InicijalnaPoza, which stores their local pose in
		// Awake so that PokreniInicijalno can restore it.
		N("teniser-telo", telo).AddComponent<InicijalnaPoza>();
		N("teniser-ruka", N("Ruka", telo)).AddComponent<InicijalnaPoza>();
		GameObject reket = N("ReketParent", telo);
		reket.AddComponent<CapsuleCollider>();
		N("teniser-reket", N("Reket", reket)).AddComponent<InicijalnaPoza>();
	}

	static void JednostavnaIgra()
	{
		// This scene skips Zajednicko. It holds only a camera, the GamePlay script with its four
		// referenced objects, and four buttons.
		N("Main Camera", null).AddComponent<Camera>();
		GamePlay igra = N("GamePlay", null).AddComponent<GamePlay>();
		igra.RestartButton = N("RestartButton", null);
		igra.PlayButton = N("PlayButton", null);
		igra.LeteciObjekat = N("LeteciObjekat", null);
		igra.AnimacijaZaPocetakIgre = N("AnimacijaZaPocetakIgre", null, false);
		igra.AnimacijaZaPocetakIgre.AddComponent<Animation>().DodajStanje(KONSTANTE.ImeAnimacijeOdbrojavanje, 3f);
		// dugmici za dodir: duck i hit za dva igraca
		for (int i = 0; i < 4; i++)
		{
			// i = 0 to 3 gives DuckP1 at (-2, -2), HitP1 at (2, -2), DuckP2 at (-2, 2) and HitP2
			// at (2, 2). So duck is on the left and hit on the right, with player 1 below and
			// player 2 above.
			GameObject dugme = N((i % 2 == 0 ? "Duck" : "Hit") + "P" + (i / 2 + 1), null);
			dugme.transform.localPosition = new Vector3(i % 2 == 0 ? -2 : 2, i < 2 ? -2 : 2, 0);
			dugme.AddComponent<BoxCollider>();
		}
	}
}
