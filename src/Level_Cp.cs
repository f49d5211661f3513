/*
 * Level select for the cp mode. Start resets the static selection and plays an interstitial on a
 * coin flip. Bas records the pressed level and loads scene 4, and Escape goes back to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Level_Cp : MonoBehaviour {

    public GameObject loading;
    public string levelName;
    public static int selectedLeveL_cp = -1;
    private int rnd;
    // Use this for initialization
    void Start () {
        Menu.free = false;
        selectedLeveL_cp = -1;

        rnd = UnityEngine.Random.Range(0, 2);

        if(rnd == 1)
            AdmobManager.InsterstitialGoster();

	}
	
	public void Bas () {
        levelName = gameObject.name;
        int i = 0;
        // A button named "7" selects index 6; a failed parse keeps the -1 set in Start.
        if (int.TryParse(levelName, out i))
        {
            selectedLeveL_cp = i-1;
        }
        loading.SetActive(true);
        SceneManager.LoadScene(4);
        
	}
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            SceneManager.LoadScene(0);
        }
    }
}
