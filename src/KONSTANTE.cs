/// <summary>
/// Holds the names the game shares: string keys for PlayerPrefs, animation state names, two ad
/// location names and two tuning numbers. Animation finds states by exact name, so each animation
/// name must equal the one Scene registers with DodajStanje. PlayerPrefs stores values under these
/// keys, so renaming a key makes its saved value read as 0 or "".
/// </summary>
public class KONSTANTE {

	//KLJUCEVI ZA PlayerPrefs......
	public const string kljuc_izabran_broj_igraca = "izabran_broj_igraca";
	public const string kljuc_ime_izabranog_prvog_igraca = "ime_izabranog_prvog_igraca";
	public const string kljuc_ime_izabranog_drugog_igraca = "ime_izabranog_drugog_igraca";
	public const string kljuc_ime_izabranog_treceg_igraca = "ime_izabranog_treceg_igraca";
	public const string kljuc_ime_izabranog_cetvrtog_igraca = "ime_izabranog_cetvrtog_igraca";
	public const string kljuc_broj_pobeda_prvog_igraca = "broj_pobeda_prvog_igraca";
	public const string kljuc_broj_pobeda_drugog_igraca = "broj_pobeda_drugog_igraca";
	public const string kljuc_broj_pobeda_treceg_igraca = "broj_pobeda_treceg_igraca";
	public const string kljuc_broj_pobeda_cetvrtog_igraca = "broj_pobeda_cetvrtog_igraca";
	public const string kljuc_pocinje_novu_igru = "pocinje_novu_igru";
	public const string kljuc_odgledao_tutorijal_prva_scena = "odgledao_tutorijal_prva_scena";
	public const string kljuc_odgledao_tutorijal_druga_scena = "odgledao_tutorijal_druga_scena";
	public const string kljuc_jezik_igre = "jezik_igre";
	public const string kljuc_broj_ulaza_u_aplikaciju = "broj_ulaza_u_aplikaciju";
	public const string kljuc_pusten_rate_dijalog = "pusten_rate_dijalog";

	//IMENA ANIMACIJA......
	public const string ImeAnimacijeOdbrojavanje = "AnimOdbrojavanje";
	public const string ImeAnimacijeStart = "AnimStart";
	public const string ImeAnimacijeDuck = "Duck";
	public const string ImeAnimacijeHit = "Hit";
	/// <summary>
	/// Scene registers this on KrofnaP as a looping 2 s state. A racket hit negates its speed.
	/// </summary>
	public const string ImeAnimacijeRotacijaLetecegObjekta = "RotacijaKrofne";

	//LOKACIJE REKLAMA......
	public const string ChartBoostLokacijaHomeScreenEkran = "Home Screen";
	public const string ChartBoostLokacijaGameOver = "Game Over";

	//Koliko se vreme usporava kod Continue, a odbrojavanje ubrzava
	public const float FaktorUbrazanjaKodContinue = 3f;
	//Posle koliko ulazaka u aplikaciju se nudi rate dijalog
	public const int brojSesijaZarate = 3;
}
