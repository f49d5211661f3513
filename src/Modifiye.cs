/*
 * Applies the saved car customisation from PlayerPrefs when the car starts. The saved plate goes
 * on two text meshes, and saved suspension and camber are applied to four wheel colliders. Saved
 * indices select which spoiler, decal, detail and rim set to show. Two palettes, indexed by saved
 * colour numbers, set the body and glass colours on two shared materials.
 */
using UnityEngine;

public class Modifiye : MonoBehaviour {

public TextMesh plaka;
public TextMesh plaka2;

private string plakaString;

/// <summary>
/// wc must hold the front wheels at indices 0 and 1 and the rear wheels at 2 and 3. In each pair,
/// the first wheel is rotated by the negated camber, so a camber_on of 2 gives -2° and +2° about
/// local z.
/// </summary>
public WheelCollider[] wc;
public GameObject[] spoyler;
public GameObject[] decal;
public GameObject[] detail;

/// <summary>
/// Each j_ array is one rim set; ResetJant reads indices 0–3 of every set, so each needs at least
/// four entries.
/// </summary>
public GameObject[] j_0;
public GameObject[] j_1;
public GameObject[] j_2;
public GameObject[] j_3;
public GameObject[] j_4;
public GameObject[] j_5;
public GameObject[] j_6;
public GameObject[] j_7;
public GameObject[] j_8;
public GameObject[] j_9;
public GameObject[] j_10;

/// <summary>
/// These are material assets, so a colour set on them changes every renderer that shares them.
/// </summary>
public Material mat;
public Material mat3;

private int jant_str;
private int spoyler_str;
private int detail_str;
private int decal_str;
private int renk_str;
private int camRenk_str;

public WheelCollider[] wheelCol;

	// Use this for initialization
	void Start () {

		plakaString = PlayerPrefs.GetString ("plaka","AB 1234");

		plaka.text = plakaString;
		plaka2.text = plakaString;

		wc [0].suspensionDistance = PlayerPrefs.GetFloat ("sus_on",0.15f);
		wc [1].suspensionDistance = PlayerPrefs.GetFloat ("sus_on",0.15f);
		wc [2].suspensionDistance = PlayerPrefs.GetFloat ("sus_arka",0.15f);
		wc [3].suspensionDistance = PlayerPrefs.GetFloat ("sus_arka",0.15f);

		wc [0].transform.Rotate (0f, 0f, PlayerPrefs.GetFloat ("camber_on",0f)*-1);
		wc [1].transform.Rotate (0f, 0f, PlayerPrefs.GetFloat ("camber_on",0f));
		wc [2].transform.Rotate (0f, 0f, PlayerPrefs.GetFloat ("camber_arka",0f)*-1);
		wc [3].transform.Rotate (0f, 0f, PlayerPrefs.GetFloat ("camber_arka",0f));

		renk_str = PlayerPrefs.GetInt ("renk",0);
		// No default is passed here, so GetInt returns 0 and the first glass colour is used when
		// nothing is saved.
		camRenk_str = PlayerPrefs.GetInt ("renkCam");

		jant_str = PlayerPrefs.GetInt ("jant",0);
		spoyler_str = PlayerPrefs.GetInt ("spoyler",0);
		// Saved indices are used directly as array positions, and entry 0 is shown when nothing is
		// saved.
		spoyler [spoyler_str].SetActive (true);
		decal_str = PlayerPrefs.GetInt ("decal",0);
		decal [decal_str].SetActive (true);
		detail_str = PlayerPrefs.GetInt ("detail",0);
		detail [detail_str].SetActive (true);


		{

			// All rim sets are hidden first so that only the chosen one is visible; an index
			// outside 0–10 falls back to j_0.
			ResetJant ();


			switch(jant_str)
			{ 

			case 0:
				SetJant (j_0); 
				break;

			case 1:
				SetJant (j_1); 
				break;

			case 2:
				SetJant (j_2); 
				break;

			case 3:
				SetJant (j_3); 
				break;

			case 4:
				SetJant (j_4); 
				break;
				
			case 5:
				SetJant (j_5); 
				break;

			case 6:
				SetJant (j_6); 
				break;

			case 7:
				SetJant (j_7); 
				break;
				
			case 8:
				SetJant (j_8); 
				break;

			case 9:
				SetJant (j_9); 
				break;

			case 10:
				SetJant (j_10); 
				break;
				
			default:
				SetJant (j_0); 
				break;
			}
		}

				switch (renk_str)
		{
		case 0:  SetColor(mat,255,255,255,255); break;
		case 1:  SetColor(mat,50,50,50,255); break;
		case 2:  SetColor(mat,255,0,0,255); break;
		case 3:  SetColor(mat,0,200,0,255); break;
		case 4:  SetColor(mat,0,120,200,255); break;
		case 5:  SetColor(mat,255,240,0,255); break;
		case 6:  SetColor(mat,0,160,140,255); break;
		case 7:  SetColor(mat,255,69,0,255); break;
		case 8:  SetColor(mat,255,20,147,255); break;
		case 9:  SetColor(mat,209,95,208,255); break;
		case 10: SetColor(mat,139,69,19,255); break;
		default: SetColor(mat,255,255,255,255); break;
		}


		switch (camRenk_str)
		{
		// The glass alpha is 20 out of 255 (about 0.08) for most entries and 80 for entry 2; the
		// body colours use a fully opaque 255.
		case 0:  SetCamColor(mat3,255,255,255,20); break;
		case 1:  SetCamColor(mat3,100,100,100,20); break;
		case 2:  SetCamColor(mat3,0,0,0,80); break;
		case 3:  SetCamColor(mat3,255,255,130,20); break;
		case 4:  SetCamColor(mat3,255,100,100,20); break;
		case 5:  SetCamColor(mat3,90,75,255,20); break;
		case 6:  SetCamColor(mat3,0,160,140,20); break;
		case 7:  SetCamColor(mat3,255,69,0,20); break;
		case 8:  SetCamColor(mat3,255,20,147,20); break;
		case 9:  SetCamColor(mat3,209,95,208,20); break;
		case 10: SetCamColor(mat3,139,69,19,20); break;
		default: SetCamColor(mat3,255,255,255,20); break;
		}
	}
	void ResetJant()
	{
		for (int a = 0; a < 4; a++) {
			j_0 [a].SetActive (false);
			j_1 [a].SetActive (false);
			j_2 [a].SetActive (false);
			j_3 [a].SetActive (false);
			j_4 [a].SetActive (false);
			j_5 [a].SetActive (false);
			j_6 [a].SetActive (false);
			j_7 [a].SetActive (false);
			j_8 [a].SetActive (false);
			j_9 [a].SetActive (false);
			j_10 [a].SetActive (false);
		}
	}
	void SetJant(GameObject[] j)
	{
		for (int a = 0; a < j.Length; a++) {
			j [a].SetActive (true);
		}
	}
	/// <summary>
	/// The body colour goes to the shader property "_DiffuseColor" and the glass colour to
	/// "_Color", so each name must exist on the shader of its material.
	/// </summary>
	void SetColor(Material mat, byte i1, byte i2, byte i3, byte i4)
	{
		mat.SetColor ("_DiffuseColor", new Color32(i1,i2,i3,i4)); 
	}

	void SetCamColor(Material mat,byte i1, byte i2, byte i3, byte i4)
	{
		mat.SetColor("_Color", new Color32(i1,i2,i3,i4));
	}
}
