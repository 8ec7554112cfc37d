using UnityEngine;

public class InicijalnaPoza : MonoBehaviour {

	//Poza sa kojom je deo tenisera poceo
	Vector3 pocetnaPozicija;
	Quaternion pocetnaRotacija;

	void Awake () {
		pocetnaPozicija = transform.localPosition;
		pocetnaRotacija = transform.localRotation;
	}

	//Vraca deo tenisera u pocetnu pozu
	public void PokreniInicijalno () {
		transform.localPosition = pocetnaPozicija;
		transform.localRotation = pocetnaRotacija;
	}
}
