// ZAMENA (stand-in) za reklame (ChartBoost i AdMob): nista ne prikazuje, samo belezi; prikazan interstitial
// oznacava ChartBoost reklamu prikazanom.
using UnityEngine;

public class Reklame : MonoBehaviour {

	public void PustiInterstitial(string lokacija)
	{
		Komunikacija.prikazanChartboost = true;
		Debug.Log("Reklama: interstitial " + lokacija);
	}

	public void KesirajChartBoost(string lokacija)
	{
		Debug.Log("Reklama: kesiran ChartBoost " + lokacija);
	}

	public void UcitajAdMobInterstitial()
	{
		Debug.Log("Reklama: ucitan AdMob interstitial");
	}
}
