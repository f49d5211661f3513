/*
 * Uses iTween to loop a half-turn rotation about y on this object and, when alt is set, ping-pongs
 * alt 0.8 units down and back.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

    public GameObject alt;

	// Use this for initialization
	void Start () {
        iTween.RotateBy(this.gameObject, iTween.Hash("y", 0.5f, "loopType", iTween.LoopType.loop, "easeType", "linear"));
        
        if(alt!=null)
            iTween.MoveBy(alt, iTween.Hash("y", -0.8f, "loopType", "pingPong", "easeType", "linear"));

	}
	
}
