using UnityEngine;

namespace EVP
{
/// <summary>
/// The game's input component on the car. The on-screen pedals write the statics (button_ic) and
/// every Update hands them and the steering to the car's VehicleController.
/// </summary>
public class VehicleStandardInput : MonoBehaviour {

		public static float gaz;
		public static float fren;
		public static float elFreni;
		public static float brake;

		public VehicleController target;

		// 3 is tilt: the phone's tilt steers instead of the wheel or the arrows.
		int control;

	void OnEnable () {
		if (target == null)
			target = GetComponent<VehicleController>();
	}

	void Start () {
		control = PlayerPrefs.GetInt("control", 0);
	}

	void Update () {
		target.throttleInput = gaz;
		target.brakeInput = Mathf.Max(fren, brake);
		target.handbrakeInput = elFreni;

		if (control == 3)
			target.steerInput = Mathf.Clamp(Input.acceleration.x, -1f, 1f);
		else
			target.steerInput = steer.wheelAngle / steer.maximumSteeringAngle;
	}
}
}
