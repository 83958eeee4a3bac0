// Stand-in for Standard Assets' CarController: only the brake input that BrakeLight reads.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public float BrakeInput { get; set; }
    }
}
