// ZAMENA (stand-in) za zvuke igre: nista ne pusta, samo belezi sta bi se pustilo.
using UnityEngine;

public class Zvuci : MonoBehaviour {

	public void podesiJacinuEfekata()
	{
		Debug.Log("Zvuk: jacina efekata");
	}

	public void podesiJacinuMuzike()
	{
		Debug.Log("Zvuk: jacina muzike");
	}

	public void PodesiJacinuPozadinskogZvuka(float jacina)
	{
		Debug.Log("Zvuk: pozadina " + jacina);
	}

	public void PustiOdbrojavanjeSound()
	{
		Debug.Log("Zvuk: odbrojavanje");
	}

	public void PustiOdbrojavanjeSoundSaIzmenjenimTimeScalom()
	{
		Debug.Log("Zvuk: ubrzano odbrojavanje");
	}

	public void PustiWinnerSound()
	{
		Debug.Log("Zvuk: pobednik");
	}

	public void PustiFinalWinnerSound()
	{
		Debug.Log("Zvuk: konacni pobednik");
	}
}
