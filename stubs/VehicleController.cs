// Stand-in for the vehicle-physics package's EVP.VehicleController: a plain component that keeps the
// assist flags and the inputs it is handed. It simulates nothing; the car is placed by the host.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public bool tractionControl;
        public bool brakeAssist;
        public bool steeringLimit;
        public bool steeringAssist;

        public float steerInput;
        public float throttleInput;
        public float brakeInput;
        public float handbrakeInput;
    }
}
