/*
 * Runs the menu scene's start sequence: applies sound volumes through the Zvuci object, shows an
 * interstitial on re-entry or counts app launches on first entry, sets the language, then shows
 * screen 0. UpaliEkran keeps only the chosen Ekrani entry active, and IzabranBrojIgraca saves the
 * player count and opens screen 1.
 */
using UnityEngine;

public class kontrole : MonoBehaviour {

	//EKRANI ZA MENJANJE......
	public GameObject[] Ekrani;
	public static bool usaoIzDrugeSceneUPrvu=false;

	// Use this for initialization
	void Start () {

        GameObject.Find("Zvuci").SendMessage("podesiJacinuEfekata");

        GameObject.Find("Zvuci").SendMessage("podesiJacinuMuzike");
        GameObject.Find("Zvuci").SendMessage("PodesiJacinuPozadinskogZvuka",1f);
		if (usaoIzDrugeSceneUPrvu)
		{
			GameObject.Find("Reklame").SendMessage("PustiInterstitial",KONSTANTE.ChartBoostLokacijaHomeScreenEkran);
			Debug.Log("---------->Zove Reklame iz Kontrola za argument "+KONSTANTE.ChartBoostLokacijaHomeScreenEkran);
		}
		else
		{
			PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_ulaza_u_aplikaciju,PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_ulaza_u_aplikaciju)+1);
		}

		// The static flag stays true for later loads of this scene, so only the first Start
		// increments the launch count.
		usaoIzDrugeSceneUPrvu=true;
        GameObject.Find("XmlParser").SendMessage("SetujJezikInicijalno","Engleski");

		UpaliEkran(0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//IZABRAN BROJ IGRACA NA GLAVNOM EKRANU (2, 3 ILI 4).....
	public void IzabranBrojIgraca(int brojIgraca)
	{
		PlayerPrefs.SetInt(KONSTANTE.kljuc_izabran_broj_igraca,brojIgraca);
		UpaliEkran(1);
	}

	//FUNKCIJA ZA UPALJIVANJE JOP NEKOG EKRANA.....
	public void UpaliEkran(int brojEkrana)
	{
		for(int i=0;i<Ekrani.Length;i++)
		{
			if(brojEkrana==i)
			{
				Ekrani[i].SetActive(true);
			}
			else
			{
				Ekrani[i].SetActive(false);
			}

		}
	}
}
