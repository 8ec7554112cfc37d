using UnityEngine;

public class SkriptaLeteciObjekat : MonoBehaviour {

	//Smer leta krofne: 1 desno, -1 levo
	public static int smerLoptice = 1;

}
