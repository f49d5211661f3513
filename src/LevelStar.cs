/*
 * Shows the star sprite for the level named by the parent: starTex is indexed by the count stored
 * under "p_" plus the name minus one.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelStar : MonoBehaviour {

    public Image theImage;

    private string levelName;
    public string lvl;
    public Sprite[] starTex;
    private int i;
    // Use this for initialization
    void Start ()
    {
        theImage = GetComponent<Image>();
        levelName = transform.parent.name;
        // A non-numeric parent name throws here.
        i = int.Parse(levelName) - 1;
        lvl = "p_" + i;
        int str_i = PlayerPrefs.GetInt(lvl, 0);
        theImage.sprite = starTex[str_i];
    }
}
