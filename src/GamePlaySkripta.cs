/*
 * Sets up and runs a round for two to four local players. Start reads the chosen player count and
 * characters from PlayerPrefs, activates the matching layout and character objects, and collects
 * the characters into AktivniIgraci and the on-screen controls into AktivneKontrole. It then
 * randomizes the players' starting facing and the direction of the flying object. During play, the
 * control callbacks drive the duck and hit animations through the shared static button flags, and
 * OkreniIgrace turns players when given a collider name. UgasiIgraca removes a losing player; when
 * only one remains, the winner's stored win count goes up and the trophies and win dialog are
 * updated. The scene then either reloads for the next round or, at three wins, runs the game over
 * flow with ribbons and a rate prompt or interstitial.
 */
using UnityEngine;
using System.Collections;

public class GamePlaySkripta : MonoBehaviour {

	//PUBLIC promenljive
	public static int brojIgraca;
	/// <summary>
	/// Parent whose children are the layouts for each player count. Start activates the child at
	/// index player count minus 2.
	/// </summary>
	public GameObject GamePlayPostavka;
	public GameObject PomocniEkrani;
	public GameObject rateDijalog;
	public GameObject rateDijalog2;
	/// <summary>
	/// Disabled during the sped-up countdown after Continue and re-enabled by
	/// UpaliDugmePauzaNakonContinue when it ends.
	/// </summary>
	public GameObject GOzaTouch;
	//PRIVATE promenljive
	GameObject aktivnaPostavka;
	/// <summary>
	/// Selected character objects still in the match, each a direct child of a "PlayerN" holder.
	/// Lookups by player match on that parent's name, and UgasiIgraca removes entries as players
	/// lose.
	/// </summary>
	ArrayList AktivniIgraci;
	/// <summary>
	/// Filled in Start with every child of the active layout's "Kontrole" holder.
	/// </summary>
	ArrayList AktivneKontrole;
	/// <summary>
	/// Stays false until PaliRibone finishes the game over flow, so Escape can only return to scene
	/// 0 after that point.
	/// </summary>
	bool dozvoljenBackNaPrvuScenu;

	//STANJA DUGMICA
	//---------Player1-----------
	public static bool pritisnutoDuckP1;
	/// <summary>
	/// The held-button flags are static, so other code can read them without a reference and their
	/// values survive a scene reload until Start resets them. Each duck or hit method checks the
	/// opposite flag of the same player before starting its animation.
	/// </summary>
	public static bool pritisnutoHitP1;
	//---------Player2-----------
	public static bool pritisnutoDuckP2;
	public static bool pritisnutoHitP2;
	//---------Player3-----------
	public static bool pritisnutoDuckP3;
	public static bool pritisnutoHitP3;
	//---------Player4-----------
	public static bool pritisnutoDuckP4;
	public static bool pritisnutoHitP4;

	//--------Kod Izlaska-Ulaska Aplikacije------
	void OnApplicationPause(bool pauseStatus){		
		//ZAJEDNO--
		GameObject ekrani = GameObject.Find("Ekrani").transform.FindChild(
			"PomocniEkrani").gameObject;

		//-------Dugmici i Dijalozi-----------
		GameObject dugmicPauza = ekrani.transform.FindChild("DijalogPauza").gameObject;
		GameObject animacijaNakonStisnutogPlay = ekrani.transform.FindChild("PlayButton").gameObject;
		GameObject dijalogZaPobedu = ekrani.transform.FindChild("DijalogPobeda").gameObject;
		GameObject AnimacijaStart = ekrani.transform.FindChild("AnimacijaZaPocetakIgre").gameObject;
		// True while the countdown shown after Play or Continue is still running.
		bool pustenaAnimacijaBrojanja = AnimacijaStart.GetComponent<Animation>().IsPlaying(KONSTANTE.ImeAnimacijeOdbrojavanje);
		//-------Dugmici i Dijalozi-----------
		if (pauseStatus) { //Kad aplikacija iska
			// On going to the background, the pause dialog opens only when nothing else is
			// covering the game: not the pause dialog, play button or win dialog, not the
			// countdown, and neither rate dialog. Returning from the background only logs.
			if (!dugmicPauza.activeInHierarchy && !animacijaNakonStisnutogPlay.activeInHierarchy && !dijalogZaPobedu.activeInHierarchy
				&& !pustenaAnimacijaBrojanja && !rateDijalog.activeInHierarchy && !rateDijalog2.activeInHierarchy){
				dugmicPauza.SetActive(true);
			}
			Debug.Log("--------->Odlazi u pauzu");
		}else {
			Debug.Log("--------->Vraca se iz pauze");
		}
	}//OnApplicationPause

	void Start () {
		// Lowers the background sound to 0.2 and asks the ad object to cache two locations and
		// load an interstitial before any gameplay starts.
		GameObject.Find("Zvuci").SendMessage("PodesiJacinuPozadinskogZvuka", 0.2f);
		//---keOvde, da pre prve pustene reklame krene saver, da bi prva pustena reklama u stvari bila sa getsa
		GameObject.Find("Reklame").SendMessage("KesirajChartBoost", KONSTANTE.ChartBoostLokacijaHomeScreenEkran);
		GameObject.Find("Reklame").SendMessage("KesirajChartBoost", KONSTANTE.ChartBoostLokacijaGameOver);
		GameObject.Find("Reklame").SendMessage("UcitajAdMobInterstitial");
		// PlayerPrefs.GetInt returns 0 when the key does not exist.
		brojIgraca =  PlayerPrefs.GetInt(KONSTANTE.kljuc_izabran_broj_igraca);
		// The flags are static and keep their values across scene reloads, so they are cleared
		// here before any input arrives.
		ResetujPromenljiveStanjaDugmica();
		AktivniIgraci = new ArrayList();
		AktivneKontrole = new ArrayList();
		// Example: with 3 players, child 1 is activated and stored as aktivnaPostavka, while
		// children 0 and 2 are hidden.
		for (int i=0; i < GamePlayPostavka.transform.childCount; i++) {
			//Paljenje Aktiviranog
			if(brojIgraca - 2 == i){
					GamePlayPostavka.transform.GetChild(i).gameObject.SetActive(true);
					aktivnaPostavka = GamePlayPostavka.transform.GetChild(i).gameObject;
			}else{
				//Ostala havijanje
				GamePlayPostavka.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		//Otkrivanje ciji smo igraci aktivni i na kom se to infoObjektu nalaze 
		for (int i=0; i < aktivnaPostavka.transform.childCount; i++) {
			
			//Pokrivanje liste AktivnihIgraca
			GameObject igracHolder = aktivnaPostavka.transform.GetChild(i).gameObject;
			// For each player holder, the switch picks the PlayerPrefs key that stores that
			// player's chosen character name, defaulting to the first player's key.
			if(igracHolder.name.Contains("Player")){ //U sustini ovo je svaki od igraca ali ovo videti sa holderima...
				string imeIgraca = KONSTANTE.kljuc_ime_izabranog_prvog_igraca;
				switch (igracHolder.name) {
				case "Player1":
					imeIgraca = KONSTANTE.kljuc_ime_izabranog_prvog_igraca;
					break;
				case "Player2":
					imeIgraca = KONSTANTE.kljuc_ime_izabranog_drugog_igraca;
					break;
				case "Player3":
					imeIgraca = KONSTANTE.kljuc_ime_izabranog_treceg_igraca;
					break;
				case "Player4":
					imeIgraca = KONSTANTE.kljuc_ime_izabranog_cetvrtog_igraca;
					break;
				}
				for (int j=0; j < igracHolder.transform.childCount; j++) {
					GameObject kon = igracHolder.transform.GetChild(j).gameObject;
					// The child whose name equals the stored character name is enabled and added
					// to AktivniIgraci. The other children are hidden, except the
					// ColiderOkreniIgrace and BrojPehara children, which every holder keeps.
					if(kon.name == PlayerPrefs.GetString(imeIgraca)){
						kon.SetActive(true);
						//DEFINISANJE PRIORITETA ANIMACIJA
						//HIT - na visem sloju od DUCK animacije
						kon.transform.GetChild(0).gameObject.GetComponent<Animation>()[KONSTANTE.ImeAnimacijeDuck].layer = 0;
						kon.transform.GetChild(0).gameObject.GetComponent<Animation>()[KONSTANTE.ImeAnimacijeHit].layer = 1;
						AktivniIgraci.Add(kon);
					}else{
						if(!kon.name.Contains("ColiderOkreniIgrace") && !kon.name.Contains(
							"BrojPehara") ){
							//A sad za one koji nisu izabrani ugasi samo ako nisu obavezni deo igraca
							kon.SetActive(false);
						}
					}
				}
			}else if(igracHolder.name.Contains("Kontrole")){
				// Every child of the Kontrole holder is collected without any filtering.
				for (int j=0; j < igracHolder.transform.childCount; j++) {
					GameObject kon = igracHolder.transform.GetChild(j).gameObject;
					AktivneKontrole.Add(kon);
				}
			}
		}
		// A flag value of 1 (set by KliknutRestart) starts a fresh game with all trophy counts at
		// zero. A reload between rounds writes 0, so the counts carry over.
		if(PlayerPrefs.GetInt(KONSTANTE.kljuc_pocinje_novu_igru) == 1){
			RestartujBrojPehara();
		}
		// Must run after AktivniIgraci is filled, because it walks that list to show each holder's
		// trophies.
		PodesiBrojPehara();
		//Podesavanje tipa postavke igraca 2,3,4
		StartCoroutine("PodesiPocetnuPostavku", brojIgraca);
		//Pokretanje play dugmeta
		if(PlayerPrefs.GetInt(KONSTANTE.kljuc_pocinje_novu_igru) == 0){
			KliknutPlay();
		}
		//Ako je u pitanju oprvo upaljen GameDesin tutorial pali se
		if(!PlayerPrefs.HasKey(KONSTANTE.kljuc_odgledao_tutorijal_druga_scena)){
			PlayerPrefs.SetInt(KONSTANTE.kljuc_odgledao_tutorijal_druga_scena,1);
			UpaliTutorijalDrugaScena();
		}
	}
	public void UpaliTutorijalDrugaScena(){
		// Found through the "Ekrani" object by name, so that object has to be present and active
		// in the scene.
		GameObject tutorijal = GameObject.Find("Ekrani").transform.FindChild(
			"TutorijalDrugaScena").gameObject;
		tutorijal.SetActive(true);
	}
	//---------Provera za hardversko back dugme---------
	void Update(){
		// Escape returns to scene 0 only when no Chartboost ad is flagged as shown, the game over
		// flow has allowed it, and neither rate dialog is visible. If an ad is flagged, Escape
		// closes it and clears the flag instead. In any other state the key is ignored.
		if(Input.GetKeyUp (KeyCode.Escape)) {
			if(!Komunikacija.prikazanChartboost && dozvoljenBackNaPrvuScenu && !rateDijalog.activeInHierarchy && !rateDijalog2.activeInHierarchy){
				Time.timeScale = 1f; //Pre svakog ucitavanja nove scene time scale = 1....
				Application.LoadLevel(0);
			}else if(Komunikacija.prikazanChartboost){
				GameObject.Find("Komunikacija").SendMessage("UgasiChartBoost");
				Komunikacija.prikazanChartboost = false;
			}
		}
	}
	
	//------***********------------------***********
	//------***********Solo Coroutine***********
	//------***********------------------***********
	IEnumerator UgasiJednogZaDrugim(){
		// Every 2 seconds deactivates the next entry of AktivniIgraci, in list order.
		int i = 0;
		while (i < AktivniIgraci.Count) {
			yield return new WaitForSeconds(2);
			(AktivniIgraci [i] as GameObject).SetActive (false);
			i++;
		}
	}
	IEnumerator SpustajJedanZaDrugim(){
		// For each player in turn, waits 2 s, plays duck, waits 2 s more and plays hit. With four
		// players this takes 16 s.
		int i = 0;
		while (i < AktivniIgraci.Count) {
			yield return new WaitForSeconds(2);
			(AktivniIgraci [i] as GameObject).transform.GetChild(0).gameObject.GetComponent<Animation> ().Play (KONSTANTE.ImeAnimacijeDuck);
			yield return new WaitForSeconds(2);
			(AktivniIgraci [i] as GameObject).transform.GetChild(0).gameObject.GetComponent<Animation> ().Play (KONSTANTE.ImeAnimacijeHit);
			i++;
		}
	}

	void ResetujPromenljiveStanjaDugmica(){
		pritisnutoDuckP1 = false;
		pritisnutoHitP1 = false;
		pritisnutoDuckP2 = false;
		pritisnutoHitP2 = false;
		pritisnutoDuckP3 = false;
		pritisnutoHitP3 = false;
		pritisnutoDuckP4 = false;
		pritisnutoHitP4 = false;
	}
	GameObject VratiPlayera(int brojPlayera){
		// Returns child 0 (the animated object) of the active character whose holder name contains
		// the number as text; for example, 2 matches "Player2". Because the loop does not break,
		// the last match wins. The result is null once that player has been removed, which is why
		// the callers check for null.
		GameObject rez = null;
		for (int i = 0; i < AktivniIgraci.Count; i++) {
			if((AktivniIgraci[i] as GameObject).transform.parent.name.Contains(brojPlayera.ToString())){
				rez = ((AktivniIgraci[i] as GameObject).transform.GetChild(0).gameObject);
			}
		}
		return rez;
	}
	public void PokreniDuck(int redniBrIgraca){
		GameObject igrac = VratiPlayera(redniBrIgraca);
		string igrackaAnimacija = KONSTANTE.ImeAnimacijeDuck;
		if (igrac != null) {   //Provera zbog upaljenog upaljenog overflowa
			// The flag is set even when the animation does not start. Duck restarts from time 0 at
			// normal speed only while hit is not held, and Stop before resetting time makes a
			// repeated press start over.
			if(redniBrIgraca == 1){pritisnutoDuckP1 = true; if(!pritisnutoHitP1){
					igrac.GetComponent<Animation>().Stop(igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation>().Play(igrackaAnimacija);}}
			else if(redniBrIgraca == 2){pritisnutoDuckP2 = true;if(!pritisnutoHitP2){
					igrac.GetComponent<Animation>().Stop(igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation>().Play(igrackaAnimacija);}}
			else if(redniBrIgraca == 3){pritisnutoDuckP3 = true;if(!pritisnutoHitP3){
					igrac.GetComponent<Animation>().Stop(igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation>().Play(igrackaAnimacija);}}
			else if(redniBrIgraca == 4){pritisnutoDuckP4 = true;if(!pritisnutoHitP4){
					igrac.GetComponent<Animation>().Stop(igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation>().Play(igrackaAnimacija);}}
		}
	}
	/// <summary>
	/// Clears the duck flag first, so a later hit press is no longer blocked by it.
	/// </summary>
	public void ZaustaviDuck(int redniBrIgraca){
		GameObject igrac = VratiPlayera(redniBrIgraca);
		string igrackaAnimacija = KONSTANTE.ImeAnimacijeDuck;
		if (igrac != null) {  //Provera zbog upaljenog upaljenog overflowa
			if(redniBrIgraca == 1){pritisnutoDuckP1 = false;}
			if(redniBrIgraca == 2){pritisnutoDuckP2 = false;}
			if(redniBrIgraca == 3){pritisnutoDuckP3 = false;}
			if(redniBrIgraca == 4){pritisnutoDuckP4 = false;}
			// If duck is still playing, it is not cut off. It is replayed backwards (speed -1)
			// from a fixed normalized position, so the character returns from the duck pose.
			if(igrac.GetComponent<Animation>().IsPlaying(igrackaAnimacija)){
				igrac.GetComponent<Animation>().Stop(igrackaAnimacija);
				igrac.GetComponent<Animation>()[igrackaAnimacija].speed = -1;
				igrac.GetComponent<Animation>()[igrackaAnimacija].normalizedTime = 0.058333334f;
				igrac.GetComponent<Animation>().Play(igrackaAnimacija); 
			}
		}
	}
	/// <summary>
	/// Sets the flag, then starts hit from time 0 only when duck is not held and hit is not already
	/// playing. Pressing again during a swing does not restart it.
	/// </summary>
	public void PokreniHit(int redniBrIgraca){
		GameObject igrac = VratiPlayera(redniBrIgraca);
		string igrackaAnimacija = KONSTANTE.ImeAnimacijeHit;
		if (igrac != null) {   //Provera zbog upaljenog upaljenog overflowa
			if (redniBrIgraca == 1) {
				pritisnutoHitP1 = true;
				if (!pritisnutoDuckP1 && !igrac.GetComponent<Animation> ().IsPlaying(igrackaAnimacija)) {
					igrac.GetComponent<Animation> ().Stop (igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation> ().Play (igrackaAnimacija);
				}
			} else if (redniBrIgraca == 2) {
				pritisnutoHitP2 = true;
				if (!pritisnutoDuckP2 && !igrac.GetComponent<Animation> ().IsPlaying(igrackaAnimacija)) {
					igrac.GetComponent<Animation> ().Stop (igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation> ().Play (igrackaAnimacija);
				}
			} else if (redniBrIgraca == 3) {
				pritisnutoHitP3 = true;
				if (!pritisnutoDuckP3 && !igrac.GetComponent<Animation> ().IsPlaying(igrackaAnimacija)) {
					igrac.GetComponent<Animation> ().Stop (igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation> ().Play (igrackaAnimacija);
				}
			} else if (redniBrIgraca == 4) {
				pritisnutoHitP4 = true;
				if (!pritisnutoDuckP4 && !igrac.GetComponent<Animation> ().IsPlaying(igrackaAnimacija)) {
					igrac.GetComponent<Animation> ().Stop (igrackaAnimacija);
					igrac.GetComponent<Animation> () [igrackaAnimacija].speed = 1;
					igrac.GetComponent<Animation> () [igrackaAnimacija].normalizedTime = 0;
					igrac.GetComponent<Animation> ().Play (igrackaAnimacija);
				}
			}
		}
	}
	/// <summary>
	/// Only clears the flag; a hit animation already running plays to its end.
	/// </summary>
	public void ZaustaviHit(int redniBrIgraca){
		if(redniBrIgraca == 1){pritisnutoHitP1 = false;}
		else if(redniBrIgraca == 2){pritisnutoHitP2 = false;}
		else if(redniBrIgraca == 3){pritisnutoHitP3 = false;}
		else if(redniBrIgraca == 4){pritisnutoHitP4 = false;}
	}
	/// <summary>
	/// imecld is a collider name carrying a player marker such as "P1" with "Iznad" or "Preko".
	/// Together with the sign of SkriptaLeteciObjekat.smerLoptice, it picks a yaw of 0 or 180 for
	/// the affected players through podesiRotaciju. A name with no matching marker changes nothing.
	/// </summary>
	public void OkreniIgrace(string imecld){
		float rotacija1 = 0;
		float rotacija2 = 0;
		float rotacija3 = 0;
		float rotacija4 = 0;		
		// With two players, both are always turned to the same angle. Example: a positive
		// direction with "P1Iznad" sets both to 180; a non-positive direction with any name
		// containing "P1" sets both to 0.
		if (brojIgraca == 2) {
			if (SkriptaLeteciObjekat.smerLoptice > 0) { //Desno
				if (imecld.Contains ("P1Iznad")) {
					rotacija1 = 180f;
					rotacija2 = 180f;
					podesiRotaciju ("Player1", rotacija1);
					podesiRotaciju ("Player2", rotacija2);
				} else if (imecld.Contains ("P2Iznad")) {
					rotacija1 = 0;
					rotacija2 = 0;
					podesiRotaciju ("Player1", rotacija1);
					podesiRotaciju ("Player2", rotacija2);
				}
			} else if (imecld.Contains ("P1")) {
				rotacija1 = 0;
				rotacija2 = 0;
				podesiRotaciju ("Player1", rotacija1);
				podesiRotaciju ("Player2", rotacija2);
			} else if (imecld.Contains ("P2")) {
				rotacija1 = 180f;
				rotacija2 = 180f;
				podesiRotaciju ("Player1", rotacija1);
				podesiRotaciju ("Player2", rotacija2);
			}
		} else if (brojIgraca == 3) {
			if (SkriptaLeteciObjekat.smerLoptice > 0) { //Desno
				if (imecld.Contains ("P1Iznad")) {
					rotacija1 = 180f;
					podesiRotaciju ("Player1", rotacija1);
				} else if (imecld.Contains ("P1Preko")) {
					rotacija1 = 0;
					podesiRotaciju ("Player1", rotacija1);
				} else if (imecld.Contains ("P2Iznad")) {
					rotacija2 = 180f;
					podesiRotaciju ("Player2", rotacija2);
				} else if (imecld.Contains ("P2Preko")) {
					rotacija2 = 0;
					podesiRotaciju ("Player2", rotacija2);
				} else if (imecld.Contains ("P3Iznad")) {
					rotacija3 = 0;
					podesiRotaciju ("Player3", rotacija3);
				} else if (imecld.Contains ("P3Preko")) {
					rotacija3 = 180f;
					podesiRotaciju ("Player3", rotacija3);
				}
			} else if (imecld.Contains ("P1Iznad")) {
				rotacija1 = 0;
				podesiRotaciju ("Player1", rotacija1);
			} else if (imecld.Contains ("P1Preko")) {
				rotacija1 = 180f;
				podesiRotaciju ("Player1", rotacija1);
			} else if (imecld.Contains ("P2Iznad")) {
				rotacija2 = 0;
				podesiRotaciju ("Player2", rotacija2);
			} else if (imecld.Contains ("P2Preko")) {
				rotacija2 = 180f;
				podesiRotaciju ("Player2", rotacija2);
			} else if (imecld.Contains ("P3Iznad")) {
				rotacija3 = 180f;
				podesiRotaciju ("Player3", rotacija3);
			} else if (imecld.Contains ("P3Preko")) {
				rotacija3 = 0;
				podesiRotaciju ("Player3", rotacija3);
			}
		} else if (brojIgraca == 4) {
			if (SkriptaLeteciObjekat.smerLoptice > 0) { //Desno
				if (imecld.Contains ("P1Iznad")) {
					rotacija1 = 180f;
					rotacija3 = 180f;
					podesiRotaciju ("Player1", rotacija1);
					podesiRotaciju ("Player3", rotacija3);
				} else if (imecld.Contains ("P2Iznad")) {
					rotacija2 = 180f;
					rotacija4 = 0;
					podesiRotaciju ("Player2", rotacija2);
					podesiRotaciju ("Player4", rotacija4);
				} else if (imecld.Contains ("P3Iznad")) {
					rotacija1 = 0;
					rotacija3 = 0;
					podesiRotaciju ("Player1", rotacija1);
					podesiRotaciju ("Player3", rotacija3);
				} else if (imecld.Contains ("P4Iznad")) {
					rotacija2 = 0;
					rotacija4 = 180f;
					podesiRotaciju ("Player2", rotacija2);
					podesiRotaciju ("Player4", rotacija4);
				}
			}else if (imecld.Contains ("P1Iznad")) {
				rotacija1 = 0;
				rotacija3 = 0;
				podesiRotaciju ("Player1", rotacija1);
				podesiRotaciju ("Player3", rotacija3);
			} else if (imecld.Contains ("P2Iznad")) {
				rotacija2 = 0;
				rotacija4 = 180f;
				podesiRotaciju ("Player2", rotacija2);
				podesiRotaciju ("Player4", rotacija4);
			} else if (imecld.Contains ("P3Iznad")) {
				rotacija1 = 180f;
				rotacija3 = 180f;
				podesiRotaciju ("Player1", rotacija1);
				podesiRotaciju ("Player3", rotacija3);
			} else if (imecld.Contains ("P4Iznad")) {
				rotacija2 = 180f;
				rotacija4 = 0;
				podesiRotaciju ("Player2", rotacija2);
				podesiRotaciju ("Player4", rotacija4);
			}
		}
	}
	//Nasumicna pocetna postavka igraca i smera loptice, posebno za 2, 3 i 4 igraca.
	public IEnumerator PodesiPocetnuPostavku(int brigr){
		// Picks one of brigr starting setups at random, plus a random direction for the flying
		// object. It sets the object's z rotation and each active player's yaw to match that
		// setup.
		float rotacija1 = 0;
		float rotacija2 = 0;
		float rotacija3 = 0;
		float rotacija4 = 0;
		float rotacijaLetecegObjekta = 0; //Samo da nebude da je ostvano zarano kad se Random numb. vrti u shemi case kojoj se ne ocekuje
		// The integer Random.Range excludes its upper bound, so brigr 3 yields 1 to 3. The
		// direction draw yields 0 or 1, which maps to -1 or 1 below.
		int RandNumb = Random.Range (1,(brigr + 1));
		int smerLoptice = Random.Range (0,2); // 0-Levo,1-Desno
		if (smerLoptice == 0) {
			SkriptaLeteciObjekat.smerLoptice = -1; //Bitne promenljive od 1 ili -1...
		} else {
			SkriptaLeteciObjekat.smerLoptice = 1;
		}
		Debug.Log("Vrednost randoma zasmer lopte je----->"+ smerLoptice);
		Debug.Log ("Vrednost randoma za postavku je----->" + RandNumb);
			// Example: brigr 3, RandNumb 2 and direction 1 give the object 180 and players 1, 2
			// and 3 the yaws 0, 180 and 180.
			if (brigr == 2) {
				if (RandNumb == 1) { 
					rotacijaLetecegObjekta = 90;
					rotacija1 = 180;
					rotacija2 = 180;
				} else if (RandNumb == 2) {
					rotacijaLetecegObjekta = -90;
					rotacija1 = 0;
					rotacija2 = 0;
				} 	
			} else if (brigr == 3) {
				if (RandNumb == 1) {
					rotacijaLetecegObjekta = 60;
					rotacija1 = 180;
					if (smerLoptice == 0) {
						rotacija2 = 180;
					} else {
						rotacija2 = 0;
					}
					rotacija3 = 180;
				} else if (RandNumb == 2) {
					rotacijaLetecegObjekta = 180;
					rotacija1 = 0;
					rotacija2 = 180;
					if (smerLoptice == 0) {
						rotacija3 = 0;
					} else {
						rotacija3 = 180;
					}
				} else if (RandNumb == 3) {
					rotacijaLetecegObjekta = -60;
					if (smerLoptice == 0) {
						rotacija1 = 180;
					} else {
						rotacija1 = 0;
					}
					rotacija2 = 0;
					rotacija3 = 0;
				} 
			} else if (brigr == 4) {
				if (RandNumb == 1) {
					rotacijaLetecegObjekta = 0;
					rotacija1 = 180;
					rotacija2 = 0;
					rotacija3 = 180;
					rotacija4 = 180;
				} else if (RandNumb == 2) {
					rotacijaLetecegObjekta = 90;
					rotacija1 = 180;
					rotacija2 = 180;
					rotacija3 = 180;
					rotacija4 = 0;
				} else if (RandNumb == 3) {
					rotacijaLetecegObjekta = 180;
					rotacija1 = 0;
					rotacija2 = 180;
					rotacija3 = 0;
					rotacija4 = 0;
				} else if (RandNumb == 4) {
					rotacijaLetecegObjekta = -90;
					rotacija1 = 0;
					rotacija2 = 0;
					rotacija3 = 0;
					rotacija4 = 180;
				} 
			}
			// The flying object is rotated at once. The player yaws are applied only after the
			// yield below.
			GameObject.Find ("LeteciObjekat").transform.localRotation = Quaternion.Euler (0, 0, rotacijaLetecegObjekta);
		yield return new WaitForSeconds (0f);
		// Each active character's child 0 gets the yaw chosen for its holder. Any player slot not
		// covered by the table stays at 0.
		for (int i = 0; i < AktivniIgraci.Count; i++) {
			if((AktivniIgraci[i] as GameObject).transform.parent.name.Contains("Player1")){
				(AktivniIgraci[i] as GameObject).transform.GetChild (0).transform.localRotation = Quaternion.Euler (0, rotacija1, 0);
			}else if((AktivniIgraci[i] as GameObject).transform.parent.name.Contains("Player2")){
				(AktivniIgraci[i] as GameObject).transform.GetChild (0).transform.localRotation = Quaternion.Euler (0, rotacija2, 0);
			}else if((AktivniIgraci[i] as GameObject).transform.parent.name.Contains("Player3")){
				(AktivniIgraci[i] as GameObject).transform.GetChild (0).transform.localRotation = Quaternion.Euler (0, rotacija3, 0);
			}else if((AktivniIgraci[i] as GameObject).transform.parent.name.Contains("Player4")){
				(AktivniIgraci[i] as GameObject).transform.GetChild (0).transform.localRotation = Quaternion.Euler (0, rotacija4, 0);
			}
		}
	}
	/// <summary>
	/// Sets the yaw of child 0 for every active character whose holder name contains imeIgraca.
	/// </summary>
	void podesiRotaciju(string imeIgraca, float rotacija){
		for (int i = 0; i < AktivniIgraci.Count; i++) {
			if((AktivniIgraci[i] as GameObject).transform.parent.name.Contains(imeIgraca)){
				(AktivniIgraci[i] as GameObject).transform.GetChild (0).transform.localRotation = Quaternion.Euler (0, rotacija, 0);
			}
		}
	}

	/// <summary>
	/// igracZaGasenje is expected two levels below a player holder. Its grandparent's name is
	/// matched against the holders of AktivniIgraci to find the losing entry and its index.
	/// </summary>
	public void UgasiIgraca(GameObject igracZaGasenje){
		int brojIgracaAOstalo = AktivniIgraci.Count;
		int indeksZaBrisanje = 0;
		GameObject igracZaBrisanje = null;
		GameObject igracHolder = null;
		for (int i=0; i < brojIgracaAOstalo; i++) {
			if((igracZaGasenje.transform.parent.transform.parent.name) == (AktivniIgraci[i] as GameObject).transform.parent.name){
				indeksZaBrisanje = i;
				igracHolder = (AktivniIgraci[i] as GameObject).transform.parent.gameObject; //Nadredjeni igrac od koga se kasnije gasi dugmic
				igracZaBrisanje = AktivniIgraci[i] as GameObject; //Igrac koji je izgubio u meceu i/ili partiji
			}
		}
		// The loser's two control buttons are disabled and dimmed before the losing animation
		// starts.
		pogasiColidereButtona(igracHolder);
		//***********ANIM FINAL
		GameObject Teniser = igracZaBrisanje.transform.FindChild("Teniser").gameObject;
		// The colliders on Teniser and ReketParent are turned off, so the removed player no longer
		// collides with anything.
		Teniser.GetComponent<CapsuleCollider>().enabled = false;
		GameObject Telo = Teniser.transform.FindChild("Telo").gameObject;
		GameObject TenisTelo = Telo.transform.FindChild("teniser-telo").gameObject;
		GameObject TenisRuka = Telo.transform.FindChild("Ruka").gameObject.transform.FindChild("teniser-ruka").gameObject;
		GameObject Reket = Telo.transform.FindChild("ReketParent").gameObject;
		Reket.GetComponent<CapsuleCollider>().enabled = false;
		GameObject TenisReket = Reket.transform.FindChild("Reket").gameObject.transform.FindChild("teniser-reket").gameObject;
		//...........ANIM FINAL
		igracZaBrisanje.GetComponent<Animation>().Play ("DuckIzgubioFinalnoAnim");
		TenisTelo.SendMessage("PokreniInicijalno");
		TenisRuka.SendMessage("PokreniInicijalno");
		TenisReket.SendMessage("PokreniInicijalno");
		// Removed only after all lookups, using the index found in the loop above.
		AktivniIgraci.RemoveAt (indeksZaBrisanje);
		// With one entry left, that player's buttons are also disabled, the flying object is
		// hidden and the winner's holder name selects the win key and index.
		if (AktivniIgraci.Count == 1) { //KRAJ MECA! Ostao je samo jedan igrac
			igracHolder = (AktivniIgraci [0] as GameObject).transform.parent.gameObject;
			pogasiColidereButtona(igracHolder);
			GameObject.Find("LeteciObjekat").gameObject.SetActive(false);
			GameObject igracKojiJePobedio = (AktivniIgraci[0] as GameObject).transform.parent.gameObject;
			string vrednostKljuca = string.Empty;
			int indeksIgraca = 1; //Zbog metode u kojoj se uspostavlja dijalog zato ide od jedan, a ne od nula
			if(igracKojiJePobedio.name == "Player1"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_prvog_igraca;
				indeksIgraca = 1;
			}else if(igracKojiJePobedio.name == "Player2"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_drugog_igraca;
				indeksIgraca = 2;
			}else if(igracKojiJePobedio.name == "Player3"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_treceg_igraca;
				indeksIgraca = 3;
			}else if(igracKojiJePobedio.name == "Player4"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_cetvrtog_igraca;
				indeksIgraca = 4;
			}
			// Example: a stored count of 1 becomes 2 and play continues; a count of 2 becomes 3
			// and the match ends.
			int brojDoSadDobijenih = PlayerPrefs.GetInt(vrednostKljuca);
			brojDoSadDobijenih++;
			PlayerPrefs.SetInt(vrednostKljuca,brojDoSadDobijenih);
			PodesiBrojPehara();
			bool krajPartije = false;
			// At three wins the dialog is set up as final and shown after 1 s, and no reload is
			// scheduled.
			if(brojDoSadDobijenih == 3){
				krajPartije = true;
				//Gasi se Pause Button, da se u svakom slucaju korisnik
				//bar na finalnoj polje ne bi vratio i krenuo ponovo..
				PomocniEkrani.transform.FindChild("PauseButton").gameObject.SetActive(false);
				PodesiDijalogZaPobedu(indeksIgraca,krajPartije);
				StartCoroutine("UpaliPobednickiDijalog", PomocniEkrani.transform.FindChild(
					"DijalogPobeda").gameObject);
			}else{
				// Below three wins, TestNemaJosUvekPobednikaNastavi reloads the scene after 3 s
				// with the new-game flag at 0, so the next round keeps the counts and starts on
				// its own. The win dialog is shown 1 s into that wait.
				krajPartije = false;
				//Gasi se Pause Button, da se u svakom slucaju korisnik
				//bar na finalnoj polje ne bi vratio i krenuo ponovo..
				PomocniEkrani.transform.FindChild("PauseButton").gameObject.SetActive(false);
				PodesiDijalogZaPobedu(indeksIgraca,krajPartije);
				//Treba se nastaviti
				StartCoroutine("TestNemaJosUvekPobednikaNastavi");
				StartCoroutine(UpaliPobednickiDijalog(PomocniEkrani.transform.FindChild(
					"DijalogPobeda").gameObject));
			}
		}
	}//UGasi igrac
	IEnumerator UpaliPobednickiDijalog(GameObject dijalog){
		// The 1 s wait runs in scaled time.
		yield return new WaitForSeconds (1f);
		dijalog.SetActive (true);
	}
	void pogasiColidereButtona (GameObject go){
		// go's name must match a child of the layout's Kontrole holder. That child's first and
		// second children are the two buttons of the same player.
		GameObject udarac = aktivnaPostavka.transform.FindChild("Kontrole").
			gameObject.transform.FindChild(go.transform.name).GetChild(0).gameObject;
		GameObject skok = aktivnaPostavka.transform.FindChild("Kontrole").
			gameObject.transform.FindChild(go.transform.name).GetChild(1).gameObject;
		udarac.GetComponent<BoxCollider>().enabled = false;
		skok.GetComponent<BoxCollider>().enabled = false;
		// Only the alpha of each button background's first child is lowered, to 0.2. Red, green
		// and blue are kept.
		Color boja1 = udarac.transform.FindChild("pozadina").transform.GetChild(0).transform.GetComponent<SpriteRenderer>().color;
		Color boja2 = skok.transform.FindChild("pozadina").transform.GetChild(0).transform.GetComponent<SpriteRenderer>().color;
		udarac.transform.FindChild("pozadina").transform.GetChild(0).transform.GetComponent<SpriteRenderer>().color = 
			new Color(boja1.r,boja1.g,boja1.b,0.2f);
		skok.transform.FindChild("pozadina").transform.GetChild(0).transform.GetComponent<SpriteRenderer>().color = 
			new Color(boja2.r,boja2.g,boja2.b,0.2f);	
		
	}
	public void pokreniLetecuKrofnu(){
		string animacijaZaKrofnu = KONSTANTE.ImeAnimacijeRotacijaLetecegObjekta;
		GameObject krofnaObj = GameObject.Find("KrofnaP");
		// Multiplies the clip's current speed by the direction, which is 1 or -1, so a negative
		// direction flips the rotation the other way.
		krofnaObj.GetComponent<Animation> () [animacijaZaKrofnu].speed = krofnaObj.GetComponent<Animation> () [animacijaZaKrofnu].speed * SkriptaLeteciObjekat.smerLoptice;
		krofnaObj.GetComponent<Animation>().Play(animacijaZaKrofnu);
	}
	
	//Metode za Pauznu Stranicu
	public void KliknutPlay(){
		Time.timeScale = 1f; //sigurnosti radi
		// Hides the play button and starts the countdown and its sound. UpaliDugmePauza shows the
		// pause button once the countdown ends.
		PomocniEkrani.transform.FindChild("PlayButton").gameObject.SetActive(false);
		PomocniEkrani.transform.FindChild("AnimacijaZaPocetakIgre").gameObject.
			GetComponent<Animation>().Play(KONSTANTE.ImeAnimacijeOdbrojavanje);
		GameObject.Find("Zvuci").SendMessage("PustiOdbrojavanjeSound");
		StartCoroutine("UpaliDugmePauza");
	}
	public void KliknutaPauza(){
		// Only shows the pause dialog; Time.timeScale is not changed here.
		PomocniEkrani.transform.FindChild("DijalogPauza").gameObject.SetActive(true);
	}
	public void KliknutContinue(){
		// Example with a factor of 2: the game runs at timeScale 0.5 during the countdown, while
		// the start animations at speed 2 still play at their normal real-time rate.
		Time.timeScale = 1f / KONSTANTE.FaktorUbrazanjaKodContinue; //Da se rotacije lakse uhvate
		PomocniEkrani.transform.FindChild("DijalogPauza").gameObject.SetActive(false);
		GameObject AnimacijaStart = PomocniEkrani.transform.FindChild("AnimacijaZaPocetakIgre").gameObject;
		// At speed 10000 the parent countdown clip finishes almost immediately, leaving only the
		// children's start animations visible.
		AnimacijaStart.GetComponent<Animation>()[KONSTANTE.ImeAnimacijeOdbrojavanje].speed = 10000;
		for (int i = 0; i < AnimacijaStart.transform.childCount; i++) {
			AnimacijaStart.transform.GetChild(i).GetComponent<Animation>()[KONSTANTE.ImeAnimacijeStart]
				.speed = KONSTANTE.FaktorUbrazanjaKodContinue;
		}
		AnimacijaStart.GetComponent<Animation>().Play(KONSTANTE.ImeAnimacijeOdbrojavanje);
		
		GameObject.Find("Zvuci").SendMessage("PustiOdbrojavanjeSoundSaIzmenjenimTimeScalom");
		GOzaTouch.SetActive(false);
		// Touch input stays off until UpaliDugmePauzaNakonContinue restores speeds and timeScale.
		StartCoroutine("UpaliDugmePauzaNakonContinue");
	}
	public void KliknutRestart(){
		Time.timeScale = 1f;
		// Flag 1 makes the reloaded Start reset trophies and wait on the play button.
		PlayerPrefs.SetInt(KONSTANTE.kljuc_pocinje_novu_igru,1);
		Application.LoadLevel(Application.loadedLevel);
	}
	public void KliknutHome(){
		// timeScale is restored first, since Continue can leave it below 1.
		Time.timeScale = 1f;
		Application.LoadLevel(0);
	}
	IEnumerator UpaliDugmePauza(){
		// WaitForSeconds uses scaled time; KliknutPlay has set timeScale to 1, so this equals the
		// countdown length.
		float duzinaAnimacije = PomocniEkrani.transform.FindChild (
			"AnimacijaZaPocetakIgre").gameObject.GetComponent<Animation> () [KONSTANTE.ImeAnimacijeOdbrojavanje].length;
		yield return new WaitForSeconds (duzinaAnimacije);
		PomocniEkrani.transform.FindChild ("PauseButton").gameObject.SetActive (true);
		// The flying object starts spinning only after the countdown.
		pokreniLetecuKrofnu ();
	}
	IEnumerator UpaliDugmePauzaNakonContinue(){
		float duzinaAnimacije = PomocniEkrani.transform.FindChild(
			"AnimacijaZaPocetakIgre").gameObject.GetComponent<Animation> () [KONSTANTE.ImeAnimacijeOdbrojavanje].length;
		// Example: countdown length 3 and factor 2 give a wait of 1.5 scaled seconds. At timeScale
		// 0.5 that is 3 real seconds, so the wait ends together with the countdown.
		yield return new WaitForSeconds (duzinaAnimacije / KONSTANTE.FaktorUbrazanjaKodContinue);
		GameObject AnimacijaStartObject = PomocniEkrani.transform.FindChild(
			"AnimacijaZaPocetakIgre").gameObject;
		// Puts the countdown and start animation speeds back to 1, so the next Play or Continue
		// starts from normal values.
		AnimacijaStartObject.GetComponent<Animation>()[KONSTANTE.ImeAnimacijeOdbrojavanje].speed = 1;
		for (int i = 0; i < AnimacijaStartObject.transform.childCount; i++) {
			AnimacijaStartObject.transform.GetChild(i).GetComponent<Animation>()[KONSTANTE.ImeAnimacijeStart].speed = 1;
		}
		GOzaTouch.SetActive(true);
		Time.timeScale = 1f;
		PomocniEkrani.transform.FindChild("PauseButton").gameObject.SetActive(true);
	}

	//BROJ PEHARA
	public void RestartujBrojPehara(){
		// All four counters are cleared, whatever the current player count.
		PlayerPrefs.SetInt (KONSTANTE.kljuc_broj_pobeda_prvog_igraca, 0);
		PlayerPrefs.SetInt (KONSTANTE.kljuc_broj_pobeda_drugog_igraca, 0);
		PlayerPrefs.SetInt (KONSTANTE.kljuc_broj_pobeda_treceg_igraca, 0);
		PlayerPrefs.SetInt (KONSTANTE.kljuc_broj_pobeda_cetvrtog_igraca, 0);
	}
	public void PodesiBrojPehara(){
		//Prolazak kroz svakog igraca
		for (int i = 0; i < AktivniIgraci.Count; i++) {
			GameObject igracHolder = (AktivniIgraci[i] as GameObject).transform.parent.gameObject; 
			GameObject iteratorKrozPehare = igracHolder.transform.FindChild("BrojPehara").gameObject;
			//Uvek na pocetku ugasi svaki Pehar
			for (int j = 0; j < iteratorKrozPehare.transform.childCount; j++) {
				iteratorKrozPehare.transform.GetChild(j).gameObject.SetActive(false);
			}
			string vrednostKljuca = string.Empty;
			if(igracHolder.name == "Player1"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_prvog_igraca;
			}else if(igracHolder.name == "Player2"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_drugog_igraca;
			}else if(igracHolder.name == "Player3"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_treceg_igraca;
			}else if(igracHolder.name == "Player4"){
				vrednostKljuca = KONSTANTE.kljuc_broj_pobeda_cetvrtog_igraca;
			}
			int brojDoSadDobijenih = PlayerPrefs.GetInt(vrednostKljuca);
			//Ocitava za svakog igraca sta se trenutno stanje plejera nalazi pa prikazuje pehare
			if(brojDoSadDobijenih == 1){
				iteratorKrozPehare.transform.FindChild("HolderPehar1").gameObject.SetActive(true);
			}else if(brojDoSadDobijenih == 2){
				iteratorKrozPehare.transform.FindChild("HolderPehar1").gameObject.SetActive(true);
				iteratorKrozPehare.transform.FindChild("HolderPehar2").gameObject.SetActive(true);
			}else if(brojDoSadDobijenih == 3){
				iteratorKrozPehare.transform.FindChild("HolderPehar1").gameObject.SetActive(true);
				iteratorKrozPehare.transform.FindChild("HolderPehar2").gameObject.SetActive(true);
				iteratorKrozPehare.transform.FindChild("HolderPehar3").gameObject.SetActive(true);
			}
		} 
	} //PodesiPehar
	//BROJ PEHARA
	//Kad jos nema pobednika partije ceka se 3 sekunde i onda se runda ponovo ucitava bez dijaloga...
	public IEnumerator TestNemaJosUvekPobednikaNastavi(){
		// The flag is written before the wait, so the reloaded Start skips both the trophy reset
		// and the play button.
		PlayerPrefs.SetInt(KONSTANTE.kljuc_pocinje_novu_igru,0);
		yield return new WaitForSeconds(3f);
		Application.LoadLevel(Application.loadedLevel);
	}
	public void PodesiDijalogZaPobedu(int indeksIgracaKojiJePobedio, bool krajpartije){
			//------------------- Dijalog za pobede---------------------
			//Pali se odgovarajuci modDialoga i pisu odgovarajuci igraci
			GameObject ekrani = GameObject.Find("Ekrani").transform.FindChild(
				"PomocniEkrani").gameObject;
			// All three mode children are hidden first, so only the mode for the current player
			// count stays visible.
			GameObject dijalogZaPobede = ekrani.transform.FindChild("DijalogPobeda").gameObject;
			GameObject modDijalogaZaPobedu = null;
			dijalogZaPobede.transform.FindChild("2Igraca").gameObject.SetActive(false);
			dijalogZaPobede.transform.FindChild("3Igraca").gameObject.SetActive(false);
			dijalogZaPobede.transform.FindChild("4Igraca").gameObject.SetActive(false);

			if(brojIgraca == 2){
				modDijalogaZaPobedu = dijalogZaPobede.transform.FindChild("2Igraca").gameObject;
			}else if(brojIgraca == 3){
				modDijalogaZaPobedu = dijalogZaPobede.transform.FindChild("3Igraca").gameObject;
			}else if(brojIgraca == 4){
				modDijalogaZaPobedu = dijalogZaPobede.transform.FindChild("4Igraca").gameObject;
			}
			// brojIgraca must be 2, 3 or 4 here, because only those counts choose a mode.
			modDijalogaZaPobedu.SetActive(true);
			// Indexes run from 1, matching the "IgracN" children and the index passed by
			// UgasiIgraca.
			for (int i = 1; i <= brojIgraca; i++) {
				if(indeksIgracaKojiJePobedio == i){
					PodesiIgracaUDijaloguZaPobedu(modDijalogaZaPobedu,i,true,krajpartije);
				}else{
					PodesiIgracaUDijaloguZaPobedu(modDijalogaZaPobedu,i,false,krajpartije);
				}
			}
			// Two players use the "2PlayerMode" ribbon set; three or four players share
			// "3_4_PlayerMode".
			GameObject gameOver = GameObject.Find("RiboniGameOverEkran").gameObject;
			GameObject modeDijalogaZaPobedu = null;
			if(brojIgraca == 2){
				modeDijalogaZaPobedu = gameOver.transform.FindChild("2PlayerMode").gameObject;
			}else{
				modeDijalogaZaPobedu = gameOver.transform.FindChild("3_4_PlayerMode").gameObject;
			}
			// The final win gets ribbons and the game over screen. An ordinary round only plays
			// the winner sound.
			if(krajpartije){
				//Paledje ribona i Puzstane dijalog
				StartCoroutine(PaliRibone(modeDijalogaZaPobedu,indeksIgracaKojiJePobedio));
			}else{
				GameObject.Find ("Zvuci").SendMessage ("PustiWinnerSound");
			}
	}//Pobednicki dijalog
	IEnumerator PaliRibone (GameObject mode ,int indeksIgracaKojiJePobedio) {
		// After 1 s the winner's ribbon, the game over screen and the final sound appear; the ad
		// or rate step follows 0.5 s later.
		yield return new WaitForSeconds (1f);
		mode.transform.FindChild ("RibbonPlayer" + indeksIgracaKojiJePobedio).gameObject.SetActive (true);
		//Upaljen game over ekran
		GameObject ekraniC = GameObject.Find("Ekrani").transform.FindChild(
					"PomocniEkrani").gameObject;
		GameObject gameoverekranC = ekraniC.transform.FindChild("GameOverEkran").gameObject;
		gameoverekranC.SetActive(true);
		GameObject.Find ("Zvuci").SendMessage ("PustiFinalWinnerSound");
		yield return new WaitForSeconds (0.5f);
		int brojSesije = PlayerPrefs.GetInt (KONSTANTE.kljuc_broj_ulaza_u_aplikaciju);
		bool prikazaoRateDijalog = PlayerPrefs.HasKey (KONSTANTE.kljuc_pusten_rate_dijalog);
		// The rate dialog appears once, after enough sessions; the stored key then blocks it for
		// good. Otherwise the game over interstitial is requested.
		if (brojSesije >= KONSTANTE.brojSesijaZarate && !prikazaoRateDijalog) {
			rateDijalog.SetActive (true);
			PlayerPrefs.SetInt (KONSTANTE.kljuc_pusten_rate_dijalog, 1);
		} else {
			GameObject.Find ("Reklame").SendMessage ("PustiInterstitial",KONSTANTE.ChartBoostLokacijaGameOver);
		}
		// Only now does Escape in Update return to the first scene.
		dozvoljenBackNaPrvuScenu = true;
	}
	public void PodesiIgracaUDijaloguZaPobedu(GameObject modDijalogaZaPobedu, int indeksIgraca,bool daLiJePobedio,bool krajPartije){
		string ime = string.Empty;
		int brojVinova = 0;
		// The index selects the player's stored character name and win count; any other index
		// leaves the name empty and the count at 0.
		if(indeksIgraca == 1){
			ime = PlayerPrefs.GetString(KONSTANTE.kljuc_ime_izabranog_prvog_igraca);
			brojVinova = PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_pobeda_prvog_igraca);
		}else if(indeksIgraca == 2){
			ime = PlayerPrefs.GetString(KONSTANTE.kljuc_ime_izabranog_drugog_igraca);
			brojVinova = PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_pobeda_drugog_igraca);
		}else if(indeksIgraca == 3){
			ime = PlayerPrefs.GetString(KONSTANTE.kljuc_ime_izabranog_treceg_igraca);
			brojVinova = PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_pobeda_treceg_igraca);
		}else if(indeksIgraca == 4){
			ime = PlayerPrefs.GetString(KONSTANTE.kljuc_ime_izabranog_cetvrtog_igraca);
			brojVinova = PlayerPrefs.GetInt(KONSTANTE.kljuc_broj_pobeda_cetvrtog_igraca);
		}
		GameObject parent = modDijalogaZaPobedu.transform.FindChild(
			"Igrac" + indeksIgraca).transform.FindChild(
				"ParentIgraca").gameObject;
		for (int i = 0; i < parent.transform.childCount; i++) {
			GameObject igracUDijalogu = parent.transform.GetChild(i).gameObject;
			// "PobednikTxt" is shown only for the round winner and is hidden on the final win. The
			// child named after the chosen character gets its trophy state, and all other children
			// are hidden.
			if(igracUDijalogu.transform.name == "PobednikTxt"){
				if(daLiJePobedio && !krajPartije){
						igracUDijalogu.SetActive(true);
				}else{
					igracUDijalogu.SetActive(false);
				}
			}else if(igracUDijalogu.transform.name == ime){
					NastelujBrojPeharaIgraca(igracUDijalogu,daLiJePobedio,brojVinova);
			}else{
				igracUDijalogu.SetActive(false);
			}
		}
	}
	public void NastelujBrojPeharaIgraca(GameObject igracUDijalogu,bool daLiJePobedio,int brojPehara){
		GameObject pobedaIzgubiljivost = null;
		// Both variants are hidden first, then only "pobedio" or "izgubio" is shown, depending on
		// the result.
		igracUDijalogu.transform.FindChild("izgubio").gameObject.SetActive(false);
		igracUDijalogu.transform.FindChild("pobedio").gameObject.SetActive(false);
		if(daLiJePobedio){
			pobedaIzgubiljivost = igracUDijalogu.transform.FindChild("pobedio").gameObject;
			pobedaIzgubiljivost.SetActive(true);
		}else{
			pobedaIzgubiljivost = igracUDijalogu.transform.FindChild("izgubio").gameObject;
			pobedaIzgubiljivost.SetActive(true);
		}
		GameObject parentPehara = pobedaIzgubiljivost.transform.FindChild("OsvojeniPehari").gameObject;
		// Example: brojPehara 2 shows pehar1.png and pehar2.png and hides pehar3.png.
		for (int i = 1; i <= 3; i++) {
			if(i <= brojPehara){
				parentPehara.transform.FindChild("pehar" + i + ".png").gameObject.SetActive(true);
			}else{
				parentPehara.transform.FindChild("pehar" + i + ".png").gameObject.SetActive(false);
			}
		}
		igracUDijalogu.SetActive(true);
	}
}
