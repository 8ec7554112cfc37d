/*
 * Reacts by name to each collider the donut enters. A turn collider sends OkreniIgrace with its
 * name to GamePlay, the racket flips smerLoptice and the spin speed, and a tenniser body sends
 * UgasiIgraca.
 */
using UnityEngine;

public class SkriptaLeteciObjekat : MonoBehaviour {

	//Smer leta krofne: 1 desno, -1 levo
	public static int smerLoptice = 1;

	void OnTriggerEnter(Collider drugi)
	{
		if (drugi.name.Contains("ColiderOkreniIgrace"))
		{
			GameObject.Find("GamePlay").SendMessage("OkreniIgrace", drugi.name);
		}
		else if (drugi.name == "ReketParent")
		{
			//Reket vraca krofnu nazad
			smerLoptice = -smerLoptice;
			GetComponent<Animation>()[KONSTANTE.ImeAnimacijeRotacijaLetecegObjekta].speed *= -1;
		}
		else if (drugi.name == "Teniser")
		{
			GameObject.Find("GamePlay").SendMessage("UgasiIgraca", drugi.gameObject);
		}
	}
}
