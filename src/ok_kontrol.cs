using UnityEngine;

/// <summary>
/// On ok, the arrow buttons. While sol_deger or sag_deger is held it turns steer.wheelAngle left or
/// right; after the release (sol_deger2, sag_deger2) it turns it back to 0 and clears that flag.
/// </summary>
public class ok_kontrol : MonoBehaviour {

    public static bool sol_deger, sol_deger2, sag_deger, sag_deger2;
    // Degrees per second.
    public float donusHizi = 300f;

    void Update () {
        float adim = donusHizi * Time.deltaTime;

        if (sol_deger)
            steer.wheelAngle = Mathf.MoveTowards(steer.wheelAngle, -steer.maximumSteeringAngle, adim);
        else if (sag_deger)
            steer.wheelAngle = Mathf.MoveTowards(steer.wheelAngle, steer.maximumSteeringAngle, adim);
        else if (sol_deger2 || sag_deger2)
        {
            steer.wheelAngle = Mathf.MoveTowards(steer.wheelAngle, 0, adim);
            if (steer.wheelAngle == 0)
            {
                sol_deger2 = false;
                sag_deger2 = false;
            }
        }
    }
}
