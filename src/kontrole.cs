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

		usaoIzDrugeSceneUPrvu=true;
        GameObject.Find("XmlParser").SendMessage("SetujJezikInicijalno","Engleski");

		UpaliEkran(0);
	}
	
	// Update is called once per frame
	void Update () {
	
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
