/*
 * Runs a screen where two to four players take turns picking a tennis player by tapping, and saves
 * each pick and some session values in PlayerPrefs. OnEnable resets the win counters, reads the
 * player count, lays out and shows only the panels in use, clears every pick marker, then opens
 * the first panel's dialog. Update turns a press and release on the same collider into a pick for
 * whichever panel's dialog is visible. KliknutIgracNaEkranu moves from one panel to the next, and
 * each newly opened panel shows markers for the earlier players' picks.
 */
using UnityEngine;

public class BiranjeIgracaEkran : MonoBehaviour
{


	/// <summary>
	/// Name of the object hit when the press started; on release it must match a second raycast
	/// before it counts as a pick.
	/// </summary>
	private string rez; 

	/// <summary>
	/// Player count read from PlayerPrefs in OnEnable. It decides the layout, which panels are
	/// shown and which confirmation loads the next scene.
	/// </summary>
	private int brIgraca;
	
	/// <summary>
	/// Four selection panels, where index i belongs to player i+1. Each needs the children Dijalog
	/// (with pozadina/dijalog_strelica and Teniseri holding four named rows), ReadyBtn and
	/// OblakTutorijal, because they are looked up by name everywhere.
	/// </summary>
	public GameObject[] BiranjeIgraca;

	private void OnEnable()
	{
		// Hide every dialog and ready button first, so that at the end of setup only panel 0 is
		// left open.
		BiranjeIgraca[0].transform.FindChild("Dijalog").gameObject.SetActive(false);
		BiranjeIgraca[1].transform.FindChild("Dijalog").gameObject.SetActive(false);
		BiranjeIgraca[2].transform.FindChild("Dijalog").gameObject.SetActive(false);
		BiranjeIgraca[3].transform.FindChild("Dijalog").gameObject.SetActive(false);
		
		BiranjeIgraca[0].transform.FindChild("ReadyBtn").gameObject.SetActive(false);
		BiranjeIgraca[1].transform.FindChild("ReadyBtn").gameObject.SetActive(false);
		BiranjeIgraca[2].transform.FindChild("ReadyBtn").gameObject.SetActive(false);
		BiranjeIgraca[3].transform.FindChild("ReadyBtn").gameObject.SetActive(false);

		PlayerPrefs.SetInt(KONSTANTE.kljuc_pocinje_novu_igru,1);
		RestartujBrojPehara();
		// Must be read before PodesiPozicijeDugmicaZaOdabir and ResetujIndikatoreIzabranihIgraca,
		// because both branch on brIgraca.
		brIgraca = PlayerPrefs.GetInt(KONSTANTE.kljuc_izabran_broj_igraca);
		Debug.Log("Broj igraca je---------> " + brIgraca);
		PodesiPozicijeDugmicaZaOdabir();
		ResetujIndikatoreIzabranihIgraca();
		BiranjeIgraca[0].transform.FindChild("Dijalog").gameObject.SetActive(true);
		BiranjeIgraca[0].transform.FindChild("ReadyBtn").gameObject.SetActive(true);
		
		
	}
	
	private void Update()
	{
		// Nazad na glavni ekran 
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (Komunikacija.prikazanChartboost == false)
			{
				GameObject.Find("Ekrani").SendMessage("UpaliEkran",0);
			}
			else
			{
				GameObject.Find("Komunikacija").SendMessage ("UgasiChartBoost");
				Komunikacija.prikazanChartboost = false;
			}
			// Returning here keeps an Escape frame from also handling a tap.
			return;
		}

		
		if (Input.GetMouseButtonDown(0))
		{
			// An empty string means nothing was hit, and the release check below then ignores the
			// tap.
			rez =RaycastFunct(Input.mousePosition);
			if (rez != string.Empty)
			{	
				
			
			}
		}
		if (Input.GetMouseButtonUp(0) && rez != string.Empty)
		{	
			string rez1 =RaycastFunct(Input.mousePosition);

			// A pick counts only if press and release hit the same object name, so dragging off
			// the player cancels it.
			if (rez == rez1)
			{
				//Izabrani teniser je onaj dodirnut u dijalogu koji je upaljen
				string[] kljucevi = {KONSTANTE.kljuc_ime_izabranog_prvog_igraca, KONSTANTE.kljuc_ime_izabranog_drugog_igraca,
					KONSTANTE.kljuc_ime_izabranog_treceg_igraca, KONSTANTE.kljuc_ime_izabranog_cetvrtog_igraca};
				for (int i =0 ; i < 4; i++) {
					Transform teniseri = BiranjeIgraca[i].transform.FindChild("Dijalog").transform.FindChild("Teniseri");
					for (int r =0 ; r < teniseri.childCount; r++) {
						// Only the panel whose Teniseri is active in the hierarchy takes the pick,
						// and rez must name a direct child of one of its row items. A later tap
						// overwrites the stored name for that panel's key.
						if (teniseri.gameObject.activeInHierarchy && teniseri.GetChild(r).FindChild(rez) != null)
						{
							PlayerPrefs.SetString(kljucevi[i], rez);
						}
					}
				}
			}
		}
		
	
	}
	
	/// <summary>
	/// Takes the number of the panel being confirmed as a string, "1" to "4", which is panel index
	/// n-1. If n equals brIgraca, the tutorial is marked as seen and the next build-index scene
	/// loads; otherwise panel n closes and panel n+1 opens. Example with three players: "1" opens
	/// index 1, "2" opens index 2, "3" loads the scene.
	/// </summary>
	public void KliknutIgracNaEkranu(string aktivanEkranBiranja)
	{
		if (aktivanEkranBiranja == "1" )
		{
			BiranjeIgraca[0].transform.FindChild("Dijalog").gameObject.SetActive(false);
			BiranjeIgraca[0].transform.FindChild("ReadyBtn").gameObject.SetActive(false);
			
			BiranjeIgraca[1].transform.FindChild("Dijalog").gameObject.SetActive(true);
			BiranjeIgraca[1].transform.FindChild("ReadyBtn").gameObject.SetActive(true);
			// Marks player 1's pick on the newly opened panel index 1.
			PodesiIndikatoreIzabranihIgraca(1);


			for (int i =0 ; i < 4; i++) {
				
				BiranjeIgraca[i].transform.FindChild("OblakTutorijal").gameObject.SetActive(false);
			}


			// The key is only set when the next scene loads, so the cloud shows on every panel
			// until one full selection has been completed.
			if (!PlayerPrefs.HasKey(KONSTANTE.kljuc_odgledao_tutorijal_prva_scena)) {
				BiranjeIgraca[1].transform.FindChild("OblakTutorijal").gameObject.SetActive(true);
			}

		}
		else if (aktivanEkranBiranja == "2")		
		{
			
			if(brIgraca == 2)
			{
				PlayerPrefs.SetInt(KONSTANTE.kljuc_odgledao_tutorijal_prva_scena,1);
				// Loads the scene whose build index comes right after the current one.
				Application.LoadLevel(Application.loadedLevel+1);
			}
			else
			{
				BiranjeIgraca[1].transform.FindChild("Dijalog").gameObject.SetActive(false);
				BiranjeIgraca[1].transform.FindChild("ReadyBtn").gameObject.SetActive(false);
				BiranjeIgraca[2].transform.FindChild("Dijalog").gameObject.SetActive(true);
				BiranjeIgraca[2].transform.FindChild("ReadyBtn").gameObject.SetActive(true);
				PodesiIndikatoreIzabranihIgraca(2);
				for (int i =0 ; i < 4; i++) {
					
					BiranjeIgraca[i].transform.FindChild("OblakTutorijal").gameObject.SetActive(false);
				}

				if (!PlayerPrefs.HasKey(KONSTANTE.kljuc_odgledao_tutorijal_prva_scena)) {
					BiranjeIgraca[2].transform.FindChild("OblakTutorijal").gameObject.SetActive(true);
				}
			}
		}
		else if (aktivanEkranBiranja == "3")		
		{

			if(brIgraca == 3)
			{

				PlayerPrefs.SetInt(KONSTANTE.kljuc_odgledao_tutorijal_prva_scena,1);
				Application.LoadLevel(Application.loadedLevel+1);
			}

			else
			{
				BiranjeIgraca[2].transform.FindChild("Dijalog").gameObject.SetActive(false);
				BiranjeIgraca[2].transform.FindChild("ReadyBtn").gameObject.SetActive(false);
				BiranjeIgraca[3].transform.FindChild("Dijalog").gameObject.SetActive(true);
				BiranjeIgraca[3].transform.FindChild("ReadyBtn").gameObject.SetActive(true);
				PodesiIndikatoreIzabranihIgraca(3);
				for (int i =0 ; i < 4; i++) {
					
					BiranjeIgraca[i].transform.FindChild("OblakTutorijal").gameObject.SetActive(false);
				}

				if (!PlayerPrefs.HasKey(KONSTANTE.kljuc_odgledao_tutorijal_prva_scena)) {
					BiranjeIgraca[3].transform.FindChild("OblakTutorijal").gameObject.SetActive(true);
				}

			}
		}
		else if (aktivanEkranBiranja == "4")
		{
				

			// "4" can only finish, since there is no fifth panel to open.
			if(brIgraca == 4)
			{
				PlayerPrefs.SetInt(KONSTANTE.kljuc_odgledao_tutorijal_prva_scena,1);
				Application.LoadLevel(Application.loadedLevel+1);
			}


		}	
	}

	/// <summary>
	/// Lays out the panels for brIgraca and activates the first brIgraca of them; any other count
	/// leaves all four inactive. The Transform lookups still work on the deactivated panels.
	/// </summary>
	public void PodesiPozicijeDugmicaZaOdabir()
	{
		for (int i =0 ; i < 4; i++) {

			BiranjeIgraca[i].transform.FindChild("OblakTutorijal").gameObject.SetActive(false);
		}


		BiranjeIgraca[0].SetActive(false);
		BiranjeIgraca[1].SetActive(false);
		BiranjeIgraca[2].SetActive(false);
		BiranjeIgraca[3].SetActive(false);
		
		// By default the dialog arrows of panels 0 and 1 sit at opposite x offsets (-0.838 and
		// +0.838), and panel 1 is unrotated.
		BiranjeIgraca[0].transform.FindChild("Dijalog").transform.FindChild("pozadina").transform.FindChild("dijalog_strelica").transform.localPosition = new Vector3(-0.8384913f,-2.250094f,-0.1f);
		BiranjeIgraca[0].transform.FindChild("ReadyBtn").transform.localPosition = new Vector3(0,-2.75f,0);
		
		BiranjeIgraca[1].transform.FindChild("Dijalog").transform.FindChild("pozadina").transform.FindChild("dijalog_strelica").transform.localPosition = new Vector3(0.8384913f,-2.250094f,-0.1f);
		BiranjeIgraca[1].transform.FindChild("ReadyBtn").transform.localPosition = new Vector3(0,-2.75f,0);
		BiranjeIgraca[1].transform.FindChild("ReadyBtn").transform.localRotation = Quaternion.Euler(0,0,0);
		BiranjeIgraca[1].transform.FindChild("Dijalog").transform.localRotation = Quaternion.Euler(0,0,0);

		BiranjeIgraca[1].transform.FindChild("OblakTutorijal").transform.localPosition = new Vector3(0, 2.70882f, 0);
		BiranjeIgraca[1].transform.FindChild("OblakTutorijal").transform.localRotation = Quaternion.Euler(0,0,0);
		

		// With two players, panel 1 is turned 180 degrees to face the opposite edge. Its ready
		// button moves from y -2.75 to +2.75, its cloud moves from +2.70882 to -2.70882, and both
		// arrows are centred.
		if(brIgraca == 2)
		{
			
			BiranjeIgraca[0].transform.FindChild("Dijalog").transform.FindChild("pozadina").transform.FindChild("dijalog_strelica").transform.localPosition = new Vector3(0,-2.250094f,-0.1f);
			BiranjeIgraca[0].transform.FindChild("ReadyBtn").transform.localPosition = new Vector3(0,-2.75f,0);
			
			BiranjeIgraca[1].transform.FindChild("Dijalog").transform.FindChild("pozadina").transform.FindChild("dijalog_strelica").transform.localPosition = new Vector3(0,-2.250094f,-0.1f);
			BiranjeIgraca[1].transform.FindChild("ReadyBtn").transform.localPosition = new Vector3(0,2.75f,0);
			BiranjeIgraca[1].transform.FindChild("ReadyBtn").transform.localRotation = Quaternion.Euler(0,0,180f);
			BiranjeIgraca[1].transform.FindChild("Dijalog").transform.localRotation = Quaternion.Euler(0,0,180f);

			BiranjeIgraca[0].SetActive(true);  
			BiranjeIgraca[1].SetActive(true); 
//  oblak 2 IGRACA
			BiranjeIgraca[1].transform.FindChild("OblakTutorijal").transform.localPosition = new Vector3(0, -2.70882f, 0);
			BiranjeIgraca[1].transform.FindChild("OblakTutorijal").transform.localRotation = Quaternion.Euler(0,0,180f);

		}
		else if(brIgraca == 3)
		{
			BiranjeIgraca[0].SetActive(true);  
			BiranjeIgraca[1].SetActive(true);  
			BiranjeIgraca[2].SetActive(true);  
		}
		else if(brIgraca == 4)
		{
			BiranjeIgraca[0].SetActive(true);  
			BiranjeIgraca[1].SetActive(true);  
			BiranjeIgraca[2].SetActive(true);  
			BiranjeIgraca[3].SetActive(true);  
		}

//UPALI VIZELNO OBLAK
		if (!PlayerPrefs.HasKey(KONSTANTE.kljuc_odgledao_tutorijal_prva_scena)) {
			BiranjeIgraca[0].transform.FindChild("OblakTutorijal").gameObject.SetActive(true);
		}

	}

	/// <summary>
	/// Casts from the main camera through the screen point, offset by 4.71 along z first, for up to
	/// 30 units. Returns the hit transform's name, or an empty string on a miss.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}

	/// <summary>
	/// Sets all four players' win counters to zero for the new game.
	/// </summary>
	public void RestartujBrojPehara() {
		PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_pobeda_prvog_igraca,0);
		PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_pobeda_drugog_igraca,0);
		PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_pobeda_treceg_igraca,0);
		PlayerPrefs.SetInt(KONSTANTE.kljuc_broj_pobeda_cetvrtog_igraca,0);
	}


	/// <summary>
	/// Every panel in the array goes through its four rows, looked up by name.
	/// </summary>
	public void ResetujIndikatoreIzabranihIgraca()
	{

		for (int i =0; i < BiranjeIgraca.Length; i++) {
			
			GameObject red = BiranjeIgraca[i].transform.FindChild( "Dijalog").transform.FindChild( "Teniseri").transform.FindChild("Prvi red").gameObject;
			ObradiRedIzabraniIgraci(i,red);
			red = BiranjeIgraca[i].transform.FindChild( "Dijalog").transform.FindChild( "Teniseri").transform.FindChild("Drugi red").gameObject;
			ObradiRedIzabraniIgraci(i,red);
			red = BiranjeIgraca[i].transform.FindChild( "Dijalog").transform.FindChild( "Teniseri").transform.FindChild("Treci red").gameObject;
			ObradiRedIzabraniIgraci(i,red);
			red = BiranjeIgraca[i].transform.FindChild( "Dijalog").transform.FindChild( "Teniseri").transform.FindChild("Cetvrti red").gameObject;
			ObradiRedIzabraniIgraci(i,red);


		}
	}
	
	/// <summary>
	/// For each tennis player in the row, switches off all the marker children under
	/// biraniTeniseri. On panel index 1 it also matches the marker rotation to the layout: 180
	/// degrees with two players, 0 otherwise.
	/// </summary>
	public void ObradiRedIzabraniIgraci(int indexDijalogaZaBiranje,GameObject referencaNaRed)
	{

		bool dvaIgraca = false;

		if (brIgraca == 2)
			dvaIgraca = true;

		GameObject imeTeniseriObjekat = null;
		for (int i =0; i < referencaNaRed.transform.childCount; i++) {
			imeTeniseriObjekat = referencaNaRed.transform.GetChild(i).transform.FindChild("biraniTeniseri").gameObject;
			if( dvaIgraca == true && indexDijalogaZaBiranje == 1)
			{
				imeTeniseriObjekat.transform.localRotation = Quaternion.Euler(0f,0f,180f);
			}
			else if( indexDijalogaZaBiranje == 1)
			{
				imeTeniseriObjekat.transform.localRotation = Quaternion.Euler(0f,0f,0f);
			}

			// Clears every player marker, so no pick from an earlier session stays visible.
			for (int p =0; p < imeTeniseriObjekat.transform.childCount; p++) {
				imeTeniseriObjekat.transform.GetChild(p).gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// On panel k it lights marker p1 to pk for the picks of players 1 to k. Example, k=2: i=2
	/// reads the second player's key and lights p2 where that name is found, then i=1 does the same
	/// for p1.
	/// </summary>
	public void PodesiIndikatoreIzabranihIgraca(int IndeksEkranaZaBiranjeIgraca)
	{
		bool popunio =false;
		string izabraniTeniser = string.Empty;
		   GameObject teniseri = BiranjeIgraca[IndeksEkranaZaBiranjeIgraca].transform.FindChild( "Dijalog").transform.FindChild( "Teniseri").gameObject;

		   for (int i = IndeksEkranaZaBiranjeIgraca; i > 0; i--) {

			izabraniTeniser = pronadjiImeZapaljenjeIndikatora(i);
			popunio = false;


			// Once a row holds the name, the remaining rows are not searched for this player.
			popunio= SetujIndikatorIzabranogUredu( teniseri.transform.FindChild( "Prvi red").gameObject, izabraniTeniser,i);
			
			if(popunio == true)
				continue;
			popunio = SetujIndikatorIzabranogUredu( teniseri.transform.FindChild( "Drugi red").gameObject, izabraniTeniser,i);
			if(popunio == true)
				continue;
			popunio = SetujIndikatorIzabranogUredu( teniseri.transform.FindChild( "Treci red").gameObject, izabraniTeniser,i);
			if(popunio == true)
				continue;
			popunio = SetujIndikatorIzabranogUredu( teniseri.transform.FindChild( "Cetvrti red").gameObject, izabraniTeniser,i);

		}
		
		

			

		
	}

	/// <summary>
	/// Maps player 1 to 3 to its pick key. Callers pass only 1 to 3, because the loop above starts
	/// at a panel index of at most 3.
	/// </summary>
	private string pronadjiImeZapaljenjeIndikatora(int brIgraca)
	{
		string imeKljucaZaPronalazenjeTenisera = string.Empty;
		if (brIgraca == 1)
		{
			imeKljucaZaPronalazenjeTenisera = KONSTANTE.kljuc_ime_izabranog_prvog_igraca;
		}
		else if (brIgraca == 2)
		{
			imeKljucaZaPronalazenjeTenisera = KONSTANTE.kljuc_ime_izabranog_drugog_igraca;
		}
		else if (brIgraca == 3)
		{
			imeKljucaZaPronalazenjeTenisera = KONSTANTE.kljuc_ime_izabranog_treceg_igraca;
		}
		
		return PlayerPrefs.GetString(imeKljucaZaPronalazenjeTenisera);

	}

	/// <summary>
	/// Scans the whole row without stopping, lights the given player's marker on every child whose
	/// name matches, and returns true if any matched.
	/// </summary>
	private bool SetujIndikatorIzabranogUredu(GameObject red,string imeIzabranog,int indeksPlayera)
	{

		bool popunio = false;
		GameObject TeniserKojiBiSeTrebaoPaliti = null;
		for (int t = 0; t < red.transform.childCount; t++) {
			TeniserKojiBiSeTrebaoPaliti = red.transform.GetChild(t).gameObject;
			if(TeniserKojiBiSeTrebaoPaliti.transform.name == imeIzabranog)
			{
			
				TeniserKojiBiSeTrebaoPaliti.transform.FindChild("biraniTeniseri").transform.FindChild( "p" +  indeksPlayera ).gameObject.SetActive(true);

				popunio = true;
			}
			else
				continue;
		}


		return popunio;

	}

	public void PodesiTutorijalOblake(int brojIgraca)
	{

	}


	public void UpaliTutorijalOblakIgraca(int IgracBr)
	{

	}
}
