// ZAMENA (stand-in) za vezu sa reklamama (ChartBoost): pamti da li je reklama prikazana i gasi je.
using UnityEngine;

public class Komunikacija : MonoBehaviour {

	public static bool prikazanChartboost = false;

	public void UgasiChartBoost()
	{
		Debug.Log("Reklama: ChartBoost ugasen");
	}
}
