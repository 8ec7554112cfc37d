// ZAMENA (stand-in) za Unity engine: kuke domacina (nisu Unity API) za program koji igra ulogu engine-a i za testove:
// scene po indeksu, kadrovi sa zivotnim ciklusom i korutinama u skaliranom vremenu, ulaz, pauza aplikacije, sudari.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Domacin
	{
		class Korutina
		{
			public MonoBehaviour vlasnik;
			public IEnumerator telo;
			public double nastavak;
			public int kadar;
		}

		internal static List<GameObject> objekti = new List<GameObject>();
		internal static double vreme;
		internal static int zahtevanaScena = -1;
		internal static Touch[] dodiri = new Touch[0];
		internal static bool misDole, misGore;
		internal static Vector3 mis;
		internal static KeyCode? taster;
		static int kadar;
		static bool ucitava;
		static Dictionary<int, Action> scene = new Dictionary<int, Action>();
		static List<Korutina> korutine = new List<Korutina>();

		public static void RegistrujScenu(int indeks, Action graditelj)
		{
			scene[indeks] = graditelj;
		}

		// gradi scenu (bez Awake dok se gradi), pa budi skripte aktivnih objekata
		public static void UcitajScenu(int indeks)
		{
			objekti = new List<GameObject>();
			korutine.Clear();
			zahtevanaScena = -1;
			Application.loadedLevel = indeks;
			ucitava = true;
			try
			{
				scene[indeks]();
			}
			finally
			{
				ucitava = false;
			}
			foreach (GameObject g in Koreni())
			{
				if (g.activeSelf) Probudi(g);
			}
		}

		public static List<GameObject> Koreni()
		{
			return objekti.FindAll(g => g.transform.parent == null);
		}

		// jedan kadar: Start pa Update skripti, pa korutine koje su na redu; vraca true kad je na kraju ucitana nova scena
		public static bool Kadar(float trajanje)
		{
			kadar++;
			vreme += trajanje * Time.timeScale;
			List<MonoBehaviour> skripte = Skripte();
			foreach (MonoBehaviour m in skripte)
			{
				if (!m.startovan && Aktivna(m))
				{
					m.startovan = true;
					Pozovi(m, "Start", null);
				}
			}
			foreach (MonoBehaviour m in skripte)
			{
				if (Aktivna(m)) Pozovi(m, "Update", null);
			}
			foreach (Korutina k in korutine.ToArray())
			{
				if (korutine.Contains(k) && k.kadar < kadar && vreme >= k.nastavak) Nastavi(k);
			}
			dodiri = new Touch[0];
			misDole = misGore = false;
			taster = null;
			if (zahtevanaScena < 0) return false;
			UcitajScenu(zahtevanaScena);
			return true;
		}

		// ulaz za sledeci kadar
		public static void Dodiri(params Touch[] d)
		{
			dodiri = d;
		}

		public static void Mis(bool dole, bool gore, Vector3 pozicija)
		{
			misDole = dole;
			misGore = gore;
			mis = pozicija;
		}

		public static void Taster(KeyCode k)
		{
			taster = k;
		}

		public static void PauzaAplikacije(bool status)
		{
			foreach (MonoBehaviour m in Skripte())
			{
				if (Aktivna(m)) Pozovi(m, "OnApplicationPause", status);
			}
		}

		// objekat (krofna) dodiruje kolajder drugi: OnTriggerEnter skriptama objekta, samo za ukljucene kolajdere aktivnih objekata
		public static bool Sudar(GameObject objekat, Collider drugi)
		{
			Collider svoj = objekat.GetComponent<Collider>();
			if (svoj == null || !svoj.enabled || !drugi.enabled || !objekat.activeInHierarchy || !drugi.gameObject.activeInHierarchy) return false;
			// Only the donut's own scripts get OnTriggerEnter here, and no trigger or rigidbody is
			// required. Unity requires one trigger collider and a rigidbody, and sends the message
			// to both objects.
			foreach (Component k in objekat.komponente.ToArray())
			{
				if (k is MonoBehaviour) Pozovi(k, "OnTriggerEnter", drugi);
			}
			return true;
		}

		internal static void Probudi(GameObject g)
		{
			if (ucitava) return;
			foreach (GameObject o in Stablo(g))
			{
				foreach (Component k in o.komponente.ToArray())
				{
					MonoBehaviour m = k as MonoBehaviour;
					if (m == null || m.ukljucen || !o.activeInHierarchy) continue;
					m.ukljucen = true;
					if (!m.probudjen)
					{
						m.probudjen = true;
						Pozovi(m, "Awake", null);
					}
					Pozovi(m, "OnEnable", null);
				}
			}
		}

		// ugasen objekat: skripte iskljucene, njihove korutine staju
		internal static void Uspavaj(GameObject g)
		{
			foreach (GameObject o in Stablo(g))
			{
				foreach (Component k in o.komponente)
				{
					// Deactivation only clears the enabled flag, and OnDisable is never called
					// here. Unity calls OnDisable on each script that goes inactive.
					if (k is MonoBehaviour) ((MonoBehaviour)k).ukljucen = false;
				}
			}
			korutine.RemoveAll(k => !k.vlasnik.gameObject.activeInHierarchy);
		}

		internal static void PokreniKorutinu(MonoBehaviour vlasnik, IEnumerator telo)
		{
			Korutina k = new Korutina { vlasnik = vlasnik, telo = telo };
			korutine.Add(k);
			Nastavi(k);
		}

		static void Nastavi(Korutina k)
		{
			bool dalje;
			try
			{
				dalje = k.telo.MoveNext();
			}
			catch (Exception e)
			{
				Debug.Log(e);
				dalje = false;
			}
			if (!dalje)
			{
				korutine.Remove(k);
				return;
			}
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, even a nested
			// IEnumerator that Unity would run to its end first, resumes on the next frame.
			WaitForSeconds cekanje = k.telo.Current as WaitForSeconds;
			k.nastavak = vreme + (cekanje != null ? cekanje.sekunde : 0);
			k.kadar = kadar;
		}

		// poruka kao u Unity-ju: metoda tog imena, javna ili privatna, sa 0 ili 1 parametrom; izuzetak se belezi
		internal static bool Pozovi(Component k, string ime, object argument)
		{
			MethodInfo metoda = Array.Find(k.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
				mi => mi.Name == ime && mi.GetParameters().Length <= 1);
			if (metoda == null) return false;
			object[] argumenti = null;
			if (metoda.GetParameters().Length == 1)
			{
				Type tip = metoda.GetParameters()[0].ParameterType;
				argumenti = new object[] { argument ?? (tip.IsValueType ? Activator.CreateInstance(tip) : null) };
			}
			try
			{
				metoda.Invoke(k, argumenti);
			}
			catch (Exception e)
			{
				Debug.Log(e.InnerException ?? e);
			}
			return true;
		}

		static List<GameObject> Stablo(GameObject g)
		{
			List<GameObject> lista = new List<GameObject> { g };
			for (int i = 0; i < g.transform.childCount; i++)
			{
				lista.AddRange(Stablo(g.transform.GetChild(i).gameObject));
			}
			return lista;
		}

		static List<MonoBehaviour> Skripte()
		{
			List<MonoBehaviour> lista = new List<MonoBehaviour>();
			foreach (GameObject koren in Koreni())
			{
				foreach (GameObject o in Stablo(koren))
				{
					foreach (Component k in o.komponente)
					{
						if (k is MonoBehaviour) lista.Add((MonoBehaviour)k);
					}
				}
			}
			return lista;
		}

		static bool Aktivna(MonoBehaviour m)
		{
			return m.ukljucen && m.gameObject.activeInHierarchy;
		}
	}
}
