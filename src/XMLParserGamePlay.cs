/*
 * Fills a fixed set of TextMesh objects from a per-language XML resource and switches their font
 * and material to match the script. OnEnable reapplies the saved language, and
 * SetujJezikInicijalno sets a language only when none has been saved yet. PromeniJezik saves the
 * choice, fills each text from the XML child chosen by brojkeZaTekstove, and rescales it from its
 * first-recorded scale before picking a font routine.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLParserGamePlay : MonoBehaviour
{

	//Tekstovi........
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	public Font taiFont;
	public Material taiMaterial;
	public Font arapskiFont;
	public Material arapskinMaterial;
	public Font obicanFont;
	public Material obicanMaterial;
	//velicine Tekstova (scala texta)......
	private Vector3[] velicine;
	
	//Brojke za tekstove.....
	private int[] brojkeZaTekstove=new int[]{40,41,40,41,42,
		40,41,42,43,15,16,15,16,17,18,20,20,20,20,20,20,21,27,23,24,21,27,23,24,44,45,46,49
	}; 

	//Promenljiva u kojoj se cuva jezik igre
	public static string jezik="Engleski";
	
	void OnEnable()
	{

		if(PlayerPrefs.HasKey(KONSTANTE.kljuc_jezik_igre))
		{
			PromeniJezik(PlayerPrefs.GetString(KONSTANTE.kljuc_jezik_igre));
		}
		
	}
	//Pocetni jezik, samo ako jos nijedan nije izabran
	public void SetujJezikInicijalno(string pocetniJezik)
	{
		if(!PlayerPrefs.HasKey(KONSTANTE.kljuc_jezik_igre))
		{
			PromeniJezik(pocetniJezik);
		}
	}
	//Start.........

	// Use this for initialization
	void Start ()
	{
	
	}
	
	public void PromeniJezik(string naKojiJezik)
	{


		PlayerPrefs.SetString(KONSTANTE.kljuc_jezik_igre,naKojiJezik);
		jezik=naKojiJezik;
		
		float scala=1;
		Vector3 promenjenaScala=new Vector3(1,1,1);

		// Loads Resources/Lokalizacija/<language> as a TextAsset, so the language string is also
		// the resource name.
		aset=(TextAsset)Resources.Load("Lokalizacija/"+jezik);
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver=null;
		doc.LoadXml(aset.ToString());
		// Texts are looked up by position among this node's children, so each brojkeZaTekstove
		// entry depends on element order in every language file.
		XmlNode root = doc.FirstChild;

		//pocetne velicine se pamte samo prvi put, da se skala ne bi mnozila na vec promenjenu
		if(velicine==null)
		{
			// Scales are recorded only once, so later language changes scale from the original
			// size instead of compounding. Tekstovi needs at least as many entries as
			// brojkeZaTekstove.
			velicine=new Vector3[brojkeZaTekstove.Length];
			for(int j=0;j<brojkeZaTekstove.Length;j++)
			{
				velicine[j]=Tekstovi[j].transform.localScale;
			}
		}

		for(int j=0;j<brojkeZaTekstove.Length;j++)
		{
			Tekstovi[j].text=root.ChildNodes[brojkeZaTekstove[j]].InnerText;

			// The node's first attribute is a scale factor parsed with invariant culture. For
			// example, 0.8 applied to an original scale of (1,1,1) gives (0.8,0.8,0.8).
			scala= float.Parse(root.ChildNodes[brojkeZaTekstove[j]].Attributes[0].Value,System.Globalization.CultureInfo.InvariantCulture);
			promenjenaScala.x=velicine[j].x*scala;
			promenjenaScala.y=velicine[j].y*scala;
			promenjenaScala.z=velicine[j].z*scala;
			Tekstovi[j].transform.localScale=promenjenaScala;

		}

		
		//ZA SK 2 JEZIKA BILO KOJI ODSEK AKO PROLAX KOJI JEZIK TO SE  NJIEGOVA FUNKCIJA POZIVA....
		
		if(jezik=="Arapski")
		{
			SrediArapski();

		}
		else if(jezik=="Tajlandski")
		{
			SrediTajlandski();
		}
		else
		{
			VratiFont();
		}
		
		
		
	}


	public void SrediTajlandski()
	{
		for(int j=0;j<brojkeZaTekstove.Length;j++)
		{
			Tekstovi[j].font=taiFont;
			Tekstovi[j].GetComponent<Renderer>().material=taiMaterial;
		}
		
		Debug.Log("Prolaziiiiiiiiiiiiiiiiiiiiii");
	}

	public void VratiFont()
	{

		
		for(int j=0;j<brojkeZaTekstove.Length;j++)
		{
			Tekstovi[j].font=obicanFont;
			Tekstovi[j].GetComponent<Renderer>().material=obicanMaterial;
		}
	}

	public void SrediArapski()
	{
		
		for(int j=0;j<brojkeZaTekstove.Length;j++)
		{
			// This reshapes the text PromeniJezik has just assigned, so it must run after the XML
			// pass.
			Tekstovi[j].text=ArabicFixer.Fix(Tekstovi[j].text);
			Tekstovi[j].font=arapskiFont;
			Tekstovi[j].GetComponent<Renderer>().material=arapskinMaterial;

		}
	}
	
	public void SrediRuski()
	{
		
	}
	
	public void SrediGrcki()
	{

		
	}
	
	public void SrediVietnamski()
	{
		
	}

	public void Refreshuj()
	{
		for(int j=0;j<brojkeZaTekstove.Length;j++)
		{
		}
	}

}
