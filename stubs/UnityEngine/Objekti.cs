// ZAMENA (stand-in) za Unity engine: objekti i komponente scene, samo ono sto skripte igre zovu.
// Unity ne moze da radi ovde; nista se ne crta, poruke i zivotni ciklus idu kao u Unity-ju (vidi Domacin).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		internal List<Component> komponente = new List<Component>();
		bool aktivan = true;

		public GameObject(string ime)
		{
			name = ime;
			AddComponent<Transform>();
			Domacin.objekti.Add(this);
		}

		public Transform transform { get { return (Transform)komponente[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return aktivan; } }
		public bool activeInHierarchy { get { return aktivan && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool vrednost)
		{
			bool bio = activeInHierarchy;
			aktivan = vrednost;
			if (!bio && activeInHierarchy)
			{
				Domacin.Probudi(this);
			}
			else if (bio && !activeInHierarchy)
			{
				Domacin.Uspavaj(this);
			}
		}

		public static GameObject Find(string ime)
		{
			string[] delovi = ime.Split('/');
			foreach (GameObject g in Domacin.objekti.ToArray())
			{
				Transform t = g.name == delovi[0] && g.activeInHierarchy ? g.transform : null;
				for (int i = 1; i < delovi.Length && t != null; i++)
				{
					t = t.FindChild(delovi[i]);
					if (t != null && !t.gameObject.activeInHierarchy) t = null;
				}
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component k in komponente)
			{
				if (k is T) return k as T;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			return komponente.FindAll(k => k is T).ConvertAll(k => k as T).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T k = new T();
			k.gameObject = this;
			komponente.Add(k);
			if (k is MonoBehaviour && activeInHierarchy) Domacin.Probudi(this);
			return k;
		}

		public void SendMessage(string ime, object argument = null, SendMessageOptions opcije = SendMessageOptions.RequireReceiver)
		{
			bool primljeno = false;
			if (activeInHierarchy)
			{
				foreach (Component k in komponente.ToArray())
				{
					if (k is MonoBehaviour && Domacin.Pozovi(k, ime, argument)) primljeno = true;
				}
			}
			if (!primljeno && opcije == SendMessageOptions.RequireReceiver)
			{
				Debug.Log("SendMessage " + ime + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		Transform roditelj;
		List<Transform> deca = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public int childCount { get { return deca.Count; } }

		public Transform parent
		{
			get { return roditelj; }
			set
			{
				if (roditelj != null) roditelj.deca.Remove(this);
				// The local position is kept as it is, so the world position changes. Unity's
				// parent setter keeps the world position instead.
				roditelj = value;
				if (value != null) value.deca.Add(this);
			}
		}

		public Transform GetChild(int indeks)
		{
			return deca[indeks];
		}

		public Transform FindChild(string ime)
		{
			return deca.Find(d => d.name == ime);
		}

		// polozaj u svetu: zbir lokalnih polozaja do korena (rotacije se ne racunaju)
		internal Vector3 svetskaPozicija
		{
			get { return roditelj == null ? localPosition : roditelj.svetskaPozicija + localPosition; }
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool probudjen, ukljucen, startovan;

		public void StartCoroutine(string ime, object argument = null)
		{
			MethodInfo metoda = GetType().GetMethod(ime, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)metoda.Invoke(this, metoda.GetParameters().Length == 1 ? new object[] { argument } : null));
		}

		public void StartCoroutine(IEnumerator rutina)
		{
			Domacin.PokreniKorutinu(this, rutina);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Renderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;

		public override string ToString()
		{
			return text;
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float speed = 1;
		public float normalizedTime;
		public int layer;
		internal bool pusten, petlja;
		internal double kraj;
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> stanja = new List<AnimationState>();

		public AnimationState this[string ime]
		{
			get { return stanja.Find(s => s.name == ime); }
		}

		// poziva domacin kad gradi scenu: stanje sa svojom duzinom (petlja se vrti dok se ne zaustavi)
		public void DodajStanje(string ime, float duzina, bool petlja = false)
		{
			stanja.Add(new AnimationState { name = ime, length = duzina, petlja = petlja });
		}

		public void Play(string ime)
		{
			// An unknown name throws here, whereas Unity's Play returns false. Other states in the
			// same layer keep playing here, whereas Unity stops them by default.
			AnimationState s = this[ime];
			s.pusten = true;
			s.kraj = Domacin.vreme + s.length / Math.Abs(s.speed);
		}

		public void Stop(string ime)
		{
			this[ime].pusten = false;
		}

		public bool IsPlaying(string ime)
		{
			AnimationState s = this[ime];
			return s.pusten && (s.petlja || Domacin.vreme < s.kraj);
		}

		public IEnumerator GetEnumerator()
		{
			return stanja.GetEnumerator();
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			// Finds the camera by object name and throws when there is none. Unity uses the
			// MainCamera tag and returns null.
			get { return GameObject.Find("Main Camera").GetComponent<Camera>(); }
		}

		// tacka ekrana je ista x, y tacka sveta
		public Ray ScreenPointToRay(Vector3 tacka)
		{
			return new Ray { origin = tacka };
		}
	}
}
