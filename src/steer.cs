using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen steering wheel (steer_left or steer_right). Dragging turns it up to
/// maximumSteeringAngle either way; released, it turns back to 0. wheelAngle is static and read by
/// VehicleStandardInput.
/// </summary>
public class steer : MonoBehaviour, IDragHandler, IPointerUpHandler {

    public const float maximumSteeringAngle = 200f;
    public static float wheelAngle;
    // Degrees per second back to the centre.
    public float donusHizi = 400f;
    private bool tutuluyor;

    public void OnDrag(PointerEventData eventData)
    {
        tutuluyor = true;
        // One pixel of horizontal drag turns the wheel one degree.
        wheelAngle = Mathf.Clamp(wheelAngle + eventData.delta.x, -maximumSteeringAngle, maximumSteeringAngle);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        tutuluyor = false;
    }

    void Update () {
        if (!tutuluyor)
            wheelAngle = Mathf.MoveTowards(wheelAngle, 0, donusHizi * Time.deltaTime);
        // Turning right is clockwise on screen, a negative z angle.
        transform.localEulerAngles = new Vector3(0, 0, -wheelAngle);
    }
}
