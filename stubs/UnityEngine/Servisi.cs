// ZAMENA (stand-in) za Unity engine: servisi (log, vreme, slucajni brojevi, podesavanja igraca, resursi, scene, ulaz, fizika),
// samo ono sto skripte igre zovu.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object poruka)
		{
			Console.WriteLine(poruka);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Random
	{
		static System.Random izvor = new System.Random();

		public static int Range(int min, int max)
		{
			return izvor.Next(min, max);
		}
	}

	// podesavanja se cuvaju u maloj datoteci, pa ih sledece pokretanje pamti
	public static class PlayerPrefs
	{
		const string datoteka = "PlayerPrefs.txt";
		static Dictionary<string, string> vrednosti;

		static Dictionary<string, string> Vrednosti
		{
			get
			{
				if (vrednosti == null)
				{
					vrednosti = File.Exists(datoteka) ? File.ReadAllLines(datoteka).Select(l => l.Split('\t')).ToDictionary(d => d[0], d => d[1]) : new Dictionary<string, string>();
				}
				return vrednosti;
			}
		}

		static void Postavi(string kljuc, string vrednost)
		{
			Vrednosti[kljuc] = vrednost;
			File.WriteAllLines(datoteka, vrednosti.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string kljuc)
		{
			string v;
			return Vrednosti.TryGetValue(kljuc, out v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : 0;
		}

		public static string GetString(string kljuc)
		{
			string v;
			return Vrednosti.TryGetValue(kljuc, out v) && v[0] == 's' ? v.Substring(1) : "";
		}

		public static void SetInt(string kljuc, int vrednost)
		{
			Postavi(kljuc, "i" + vrednost);
		}

		public static void SetString(string kljuc, string vrednost)
		{
			Postavi(kljuc, "s" + vrednost);
		}

		public static bool HasKey(string kljuc)
		{
			return Vrednosti.ContainsKey(kljuc);
		}

		public static void DeleteAll()
		{
			Vrednosti.Clear();
			File.Delete(datoteka);
		}
	}

	// cita Resources/<putanja>.xml pored programa
	public static class Resources
	{
		public static Object Load(string putanja)
		{
			// Reads only .xml files and throws when the file is missing. Unity's Resources.Load
			// returns null instead.
			string tekst = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", putanja + ".xml"));
			return new TextAsset { name = putanja, text = tekst };
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// nova scena se ucitava na kraju kadra
		public static void LoadLevel(int indeks)
		{
			Domacin.zahtevanaScena = indeks;
		}
	}

	public static class Input
	{
		public static int touchCount { get { return Domacin.dodiri.Length; } }
		public static Touch[] touches { get { return Domacin.dodiri; } }
		public static Vector3 mousePosition { get { return Domacin.mis; } }

		public static bool GetMouseButtonDown(int dugme)
		{
			// Buttons other than 0 always read false here, whereas Unity reports them.
			return dugme == 0 && Domacin.misDole;
		}

		public static bool GetMouseButtonUp(int dugme)
		{
			return dugme == 0 && Domacin.misGore;
		}

		public static bool GetKeyUp(KeyCode taster)
		{
			return Domacin.taster == taster;
		}
	}

	// zrak pogadja ukljucen kolajder aktivnog objekta ciji je polozaj u svetu (x, y) u okviru kolajdera
	public static class Physics
	{
		/// <summary>
		/// Distance and mask are ignored, and the first matching object in creation order is
		/// returned. Unity returns the closest hit along the ray.
		/// </summary>
		public static bool Raycast(Ray zrak, out RaycastHit pogodak, float duzina, int maska = -1)
		{
			pogodak = new RaycastHit();
			foreach (GameObject g in Domacin.objekti.ToArray())
			{
				Collider c = g.GetComponent<Collider>();
				if (c == null || !c.enabled || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.svetskaPozicija;
				float dx = Math.Abs(zrak.origin.x - p.x), dy = Math.Abs(zrak.origin.y - p.y);
				BoxCollider kutija = c as BoxCollider;
				float r = kutija == null ? ((CapsuleCollider)c).radius : 0;
				if (kutija != null ? dx <= kutija.size.x / 2 && dy <= kutija.size.y / 2 : dx * dx + dy * dy <= r * r)
				{
					pogodak.transform = g.transform;
					pogodak.point = new Vector3(zrak.origin.x, zrak.origin.y, p.z);
					return true;
				}
			}
			return false;
		}
	}

	public class WaitForSeconds
	{
		internal float sekunde;

		public WaitForSeconds(float sekunde)
		{
			this.sekunde = sekunde;
		}
	}
}
