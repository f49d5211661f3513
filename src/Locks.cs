/*
 * Locks a level button until the previous level has a stored nonzero value. The key is str plus
 * the parent number minus two, so button "3" checks str+"1". When the value is found the lock
 * object is destroyed; otherwise the parent Button is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class Locks : MonoBehaviour {
    public string str;

    private string levelName;
    string lvl;
    private int i;
    public Button go;

    // Use this for initialization
    void Start () {
        levelName = transform.parent.name;
        i = int.Parse(levelName) - 2;
        lvl = str + i;
        if(PlayerPrefs.GetInt(lvl, 0)!= 0)
        {
            Destroy(gameObject);
        }
        else
        {
            go = gameObject.transform.parent.GetComponent<Button>();
            go.interactable = false;
        }
    }
}
