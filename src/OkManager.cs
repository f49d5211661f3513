/*
 * Copies four public static flags onto the right, left, forward and sign GameObjects every frame,
 * so other code can change their visibility just by setting a flag. Start clears all four flags.
 */
using UnityEngine;

public class OkManager : MonoBehaviour {

	public GameObject sag;
	public GameObject sol;
	public GameObject ileri;
	public GameObject yon_sign;

	/// <summary>
	/// Static fields persist across scene loads, which is why Start resets them.
	/// </summary>
	public static bool sign,saga_don,sola_don,ileri_git;

	private bool sayi_mi_sol, sayi_mi_sag;

	// Use this for initialization
	void Start () {
		sign=false;
		saga_don=false;
		sola_don=false;
		ileri_git=false;
	}
	
	// Update is called once per frame
	void Update () {
		Oklar ();
	}

	void Oklar()
	{
		if(saga_don)
		{
			sag.SetActive(true);
			if (sayi_mi_sag)				
				sayi_mi_sag=false;
		}
		else
		{
			sayi_mi_sag=true;
			sag.SetActive(false);
		}

		if(sola_don)
		{
			sol.SetActive(true);
			if(sayi_mi_sol)
				sayi_mi_sol=false;
		}
		else
		{
			sol.SetActive(false);
			sayi_mi_sol=true;
		}

		if(ileri_git)
			ileri.SetActive(true);
		else
			ileri.SetActive(false);

		if(sign)
			yon_sign.SetActive(true);
		else
			yon_sign.SetActive(false);

	}
}
