using UnityEngine;

/// <summary>
/// On the car. gameOver is static, so GameManager can read it, and it outlives a scene load; Start
/// clears it for the new drive.
/// </summary>
public class CollisionDetect : MonoBehaviour {

    public static bool gameOver;

    void Start () {
        gameOver = false;
    }

    // Any collision ends the run.
    void OnCollisionEnter(Collision collision)
    {
        gameOver = true;
    }
}
