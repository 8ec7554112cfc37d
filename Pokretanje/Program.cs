// Pokretanje: igra ulogu Unity engine-a. Gradi scene, ucitava scenu 0, pa cita komande (jednu po liniji) sa standardnog
// ulaza i pretvara ih u poruke dugmica, dodire, klikove, tastere, vreme, pauzu aplikacije i sudare krofne.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Each step moves Domacin's clock by 0.02 s times Time.timeScale. At scale 1, fifty steps make
	/// one second. At scale 0 the clock stands still, but Update still runs every step.
	/// </summary>
	const float trajanjeKadra = 0.02f;

	public static void Main()
	{
		Pocni();
		string linija;
		while ((linija = Console.ReadLine()) != null)
		{
			Izvrsi(linija);
		}
	}

	public static void Pocni()
	{
		Scene.Registruj();
		Domacin.UcitajScenu(0);
		Korak();
	}

	// jedan kadar; kad se u njemu ucita nova scena, jos dva: Start njenih skripti, pa korutine koje cekaju sledeci kadar
	static void Korak()
	{
		if (Domacin.Kadar(trajanjeKadra))
		{
			Domacin.Kadar(trajanjeKadra);
			Domacin.Kadar(trajanjeKadra);
		}
	}

	public static void Izvrsi(string linija)
	{
		linija = linija.Trim();
		// Blank lines and # lines are dropped without an echo. Every other line is echoed with ">
		// " before any output it causes.
		if (linija == "" || linija.StartsWith("#")) return;
		Console.WriteLine("> " + linija);
		// Splits at the first space only. For example, "dodir 1.5 -2" gives the command dodir and
		// the rest "1.5 -2", which Tacka reads as (1.5, -2).
		string[] d = linija.Split(new[] { ' ' }, 2);
		string ostatak = d.Length > 1 ? d[1].Trim() : "";
		try
		{
			switch (d[0])
			{
				case "poruka":
					Poruka(ostatak.Split(new[] { ' ' }, 3));
					break;
				case "dodir":
					// A tap spans two frames, Began and then Ended, because Domacin clears
					// touches, mouse state and key after every frame.
					Domacin.Dodiri(new Touch { position = Tacka(ostatak), phase = TouchPhase.Began });
					Korak();
					Domacin.Dodiri(new Touch { position = Tacka(ostatak), phase = TouchPhase.Ended });
					Korak();
					break;
				case "klik":
					Domacin.Mis(true, false, Tacka(ostatak));
					Korak();
					Domacin.Mis(false, true, Tacka(ostatak));
					Korak();
					break;
				case "taster":
					Domacin.Taster((KeyCode)Enum.Parse(typeof(KeyCode), ostatak));
					Korak();
					break;
				case "cekaj":
					// The loop counts steps, not game time. "cekaj 1" runs exactly 50 steps, and
					// the 0.001 margin keeps float drift in t from adding a 51st. At timeScale 0.5
					// those 50 steps move the game clock only 0.5 s.
					for (float t = 0; t < float.Parse(ostatak, CultureInfo.InvariantCulture) - 0.001f; t += trajanjeKadra)
					{
						Korak();
					}
					break;
				case "pauza":
				case "nastavak":
					Domacin.PauzaAplikacije(d[0] == "pauza");
					Korak();
					break;
				case "sudar":
					Collider drugi = Nadji(ostatak).GetComponent<Collider>();
					// Prints the miss when the named object has no collider, or when Sudar refuses
					// because a collider is off or an object is inactive. A name with no active
					// object throws in Nadji instead.
					if (drugi == null || !Domacin.Sudar(Nadji("KrofnaP"), drugi)) Console.WriteLine("Nema sudara sa " + ostatak);
					Korak();
					break;
				case "scena":
					// LoadLevel only records the index. The step then loads the scene at the end
					// of its frame and runs the two extra frames.
					Application.LoadLevel(int.Parse(ostatak));
					Korak();
					break;
				case "ekran":
					foreach (GameObject g in Domacin.Koreni())
					{
						Ispisi(g.transform, "");
					}
					break;
				default:
					Console.WriteLine("Nepoznata komanda: " + d[0]);
					break;
			}
		}
		catch (Exception e)
		{
			// Parse errors and missing objects land here. Exceptions thrown inside script methods
			// are logged by Domacin instead.
			Console.WriteLine("Greska: " + e.Message);
		}
	}

	// dugme scene: argument dobija tip parametra metode
	static void Poruka(string[] d)
	{
		GameObject cilj = Nadji(d[0]);
		object argument = null;
		// With only two words the argument stays null, and Domacin.Pozovi then passes the
		// parameter type's default, such as 0 for int.
		if (d.Length > 2)
		{
			foreach (MonoBehaviour m in cilj.GetComponents<MonoBehaviour>())
			{
				// An overloaded name makes GetMethod throw, which is reported as Greska. If
				// several scripts have the method, the last one's parameter type decides the
				// conversion.
				MethodInfo metoda = m.GetType().GetMethod(d[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (metoda != null && metoda.GetParameters().Length == 1)
				{
					argument = Convert.ChangeType(d[2], metoda.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture);
				}
			}
		}
		cilj.SendMessage(d[1], argument);
		Korak();
	}

	static GameObject Nadji(string putanja)
	{
		GameObject g = GameObject.Find(putanja);
		if (g == null) throw new Exception("nema aktivnog objekta " + putanja);
		return g;
	}

	static Vector2 Tacka(string xy)
	{
		string[] d = xy.Split(' ');
		return new Vector2(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture));
	}

	static void Ispisi(Transform t, string uvlaka)
	{
		// activeSelf is checked on every node, so an inactive object hides its whole subtree from
		// the dump.
		if (!t.gameObject.activeSelf) return;
		string opis = uvlaka + t.name;
		TextMesh tekst = t.GetComponent<TextMesh>();
		if (tekst != null) opis += " \"" + tekst.text + "\"";
		Vector3 r = t.localRotation.eulerAngles;
		if (r.x != 0 || r.y != 0 || r.z != 0) opis += " rotacija " + r;
		SpriteRenderer slika = t.GetComponent<SpriteRenderer>();
		if (slika != null && slika.color.a < 1) opis += " alfa " + slika.color.a.ToString(CultureInfo.InvariantCulture);
		Renderer renderer = t.GetComponent<Renderer>();
		if (renderer != null && renderer.sortingLayerName != null) opis += " sloj " + renderer.sortingLayerName + "/" + renderer.sortingOrder;
		Animation animacija = t.GetComponent<Animation>();
		if (animacija != null)
		{
			foreach (AnimationState s in animacija)
			{
				// Only states playing right now are listed. A negative speed, as after the racket
				// flips the donut's spin, is shown as unazad.
				if (animacija.IsPlaying(s.name)) opis += " animacija " + s.name + (s.speed < 0 ? " unazad" : "");
			}
		}
		Console.WriteLine(opis);
		for (int i = 0; i < t.childCount; i++)
		{
			Ispisi(t.GetChild(i), uvlaka + "  ");
		}
	}
}
