/*
 * Like textOrderingInLayer, but at order 30, so these draw above order-15 texts on Dijalozi.
 */
using UnityEngine;

public class textOrderingInLayer2 : MonoBehaviour {

	public TextMesh[] tekstovi;
	
	void Awake()
	{
		for (int i = 0; i < tekstovi.Length; i++) {
			tekstovi[i].GetComponent<Renderer> ().sortingOrder = 30;
			tekstovi[i].GetComponent<Renderer> ().sortingLayerName = "Dijalozi";
		}
	}
}
