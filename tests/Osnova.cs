using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// engine je staticki: testovi idu jedan po jedan
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Svaki test pocinje kao novi korisnik: cista podesavanja, pa start programa (meni, scena 0)
public abstract class Osnova
{
	/// <summary>
	/// Each test gets a new instance, so this log holds only the output written since this test's
	/// constructor ran.
	/// </summary>
	protected StringWriter log = new StringWriter();
	protected static readonly string[] postavke = { "DvaIgraca", "TriIgraca", "CetiriIgraca" };

	/// <summary>
	/// xUnit builds a new instance for every test, so this reset runs before each test. Static
	/// fields outlive a test, so each one a test can change is reset here.
	/// </summary>
	protected Osnova()
	{
		PlayerPrefs.DeleteAll();
		// A test can end with time still slowed by Continue, which would make the next test's
		// waits too short.
		Time.timeScale = 1f;
		kontrole.usaoIzDrugeSceneUPrvu = false;
		Komunikacija.prikazanChartboost = false;
		// Tests search this log for output lines such as "Zvuk: pobednik" or "Nema sudara".
		Console.SetOut(log);
		Program.Pocni();
	}

	protected static void K(params string[] komande)
	{
		foreach (string k in komande)
		{
			Program.Izvrsi(k);
		}
	}

	protected static GameObject G(string putanja)
	{
		return GameObject.Find(putanja);
	}

	// mec kroz meni: igrac i bira tenisera iz reda i, pa Ready
	protected static void Mec(int brojIgraca)
	{
		K("poruka Ekrani IzabranBrojIgraca " + brojIgraca);
		// Player i picks from row i. The last player's pick loads scene 1.
		for (int i = 1; i <= brojIgraca; i++)
		{
			// Row i sits at y = 2.5 - i: row 1 at 1.5, row 2 at 0.5, row 3 at -0.5, row 4 at -1.5.
			// InvariantCulture keeps a decimal point even under a culture with a decimal comma.
			K("klik 0 " + (2.5f - i).ToString(CultureInfo.InvariantCulture), "poruka Ekrani/BiranjeIgraca KliknutIgracNaEkranu " + i);
		}
	}

	// mec pocet: tutorijal ugasen dodirom, Play i odbrojavanje
	protected static void IgraPocela(int brojIgraca)
	{
		Mec(brojIgraca);
		K("dodir 0 0", "poruka GamePlay KliknutPlay", "cekaj 3.1");
	}

	protected static string Igrac(int brojIgraca, int i)
	{
		// Only 2 to 4 players index postavke. For example, Igrac(3, 2) gives
		// "GamePlayPostavka/TriIgraca/Player2/".
		return "GamePlayPostavka/" + postavke[brojIgraca - 2] + "/Player" + i + "/";
	}

	protected static Transform Teniser(int brojIgraca, int i)
	{
		// This path holds only when player i chose Scene.Teniseri[i - 1], as Mec makes them do.
		return G(Igrac(brojIgraca, i) + Scene.Teniseri[i - 1] + "/Teniser").transform;
	}
}
