using UnityEngine;
using UnityEngine.UI;
public class LevelStars : MonoBehaviour {

    public Image theImage;
    public string lvl;
    public string levelName;
    public Sprite[] starTex;
    private int i;
    private int str_i;
    // Use this for initialization
    void Start()
    {
        levelName = transform.parent.name;
        // Parent names are 1-based level numbers; keys are 0-based, so "5" reads "p_4". A
        // non-numeric name makes i 0.
        if (!int.TryParse(levelName, out i))
        {
            print("parsing failed");
        }
        lvl = "p_" + (i - 1);
        str_i = PlayerPrefs.GetInt(lvl, 0);
        // starTex needs one sprite for each saved value, 0 through 3.
        theImage.sprite = starTex[str_i];
    }
}
