/*
 * Runs the touch input and start flow for a scene that appears to have two players. On enable, it
 * clears the static press flags and shows only the play button. Each frame, it raycasts every
 * touch against touchInputMask and sends the touch phase to each object it hits. Play starts a
 * countdown animation, then activates the flying object after the animation's length.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour
{
	//prva runda u kojoj se daju poeni
	public bool igraPocela;

	public LayerMask touchInputMask;
	private List<GameObject> touchList = new List<GameObject>();
	/// <summary>
	/// Holds last frame's hit objects so that ones no longer touched can be sent OnTouchExit.
	/// </summary>
	private GameObject[] touchesOld;
	private RaycastHit hit;

	/// <summary>
	/// These static flags are shared by every instance and reset on each enable.
	/// </summary>
	public static bool pritisnutoDuckP1;
	public static bool pritisnutoDuckP2;
	public static bool pritisnutoHitP1;
	public static bool pritisnutoHitP2;
	public GameObject RestartButton;
	public GameObject PlayButton;
	public GameObject LeteciObjekat;
	public GameObject AnimacijaZaPocetakIgre;

	private void OnEnable()
	{
		igraPocela = false;
		
		pritisnutoDuckP1 = false;
		pritisnutoDuckP2 = false;
		pritisnutoHitP1 = false;
		pritisnutoHitP2 = false;
		RestartButton.SetActive(false);
		PlayButton.SetActive(true);
		LeteciObjekat.SetActive(false);
		
		
	}
	

	// Use this for initialization
	void Start()
	{
		
	}



	// Update is called once per frame
	private void Update()
	{
		if (Input.touchCount > 0)
		{


			
			// Copy before clearing, because touchList is rebuilt below from this frame's hits.
			touchesOld = new GameObject[touchList.Count];
			touchList.CopyTo(touchesOld);
			touchList.Clear();
			
			foreach (Touch touch in Input.touches)
			{
				
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				
				if (Physics.Raycast(ray, out hit, Mathf.Infinity, touchInputMask))
				{
					GameObject recipient = hit.transform.gameObject;
					touchList.Add(recipient);
					
					if (touch.phase == TouchPhase.Began)
					{
						recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
					}
					if (touch.phase == TouchPhase.Ended)
					{
						recipient.SendMessage("OnTouchUp", hit.point, SendMessageOptions.DontRequireReceiver);
					}
					if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
					{
						
						recipient.SendMessage("OnTouchStay", hit.point, SendMessageOptions.DontRequireReceiver);
					
					}
					if (touch.phase == TouchPhase.Canceled)
					{
						
						recipient.SendMessage("OnTouchExit", hit.point, SendMessageOptions.DontRequireReceiver);
					}
					
				}
			}
			
			// Objects hit last frame but missed this frame get OnTouchExit.
			foreach (var g in touchesOld)
			{
				if (!touchList.Contains(g))
				{
					g.SendMessage("OnTouchExit", hit.point, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		
	
	}

	public void KliknutPlay()
	{
		AnimacijaZaPocetakIgre.SetActive(true);
		// The wait equals the countdown clip's length, so the game starts as the animation ends.
		float vreme = AnimacijaZaPocetakIgre.GetComponent<Animation>()[KONSTANTE.ImeAnimacijeOdbrojavanje].length;
		StartCoroutine("PokreniIgru",vreme);
		PlayButton.SetActive(false);
	}




	
	private IEnumerator PokreniIgru(float vreme)
	{
		yield return new WaitForSeconds(vreme);
		LeteciObjekat.SetActive(true);
		// The countdown object is hidden only after the wait, so it stays visible for the whole
		// clip.
		AnimacijaZaPocetakIgre.SetActive(false);
	}

	public void PrikaziGameOverEkran() {
		RestartButton.SetActive(true);
	}


}
