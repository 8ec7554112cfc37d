/*
 * On Awake, puts each listed TextMesh renderer on the Dijalozi sorting layer at order 15.
 */
using UnityEngine;

public class textOrderingInLayer : MonoBehaviour {
	
	public TextMesh[] tekstovi;			                      

	
	void Awake()
	{
		for (int i = 0; i < tekstovi.Length; i++) {
			tekstovi[i].GetComponent<Renderer> ().sortingOrder = 15;
			tekstovi[i].GetComponent<Renderer> ().sortingLayerName = "Dijalozi";
		}
	}
}
