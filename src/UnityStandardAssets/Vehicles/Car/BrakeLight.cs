using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    // This script controls when the brake lights are active on a car rear.
    public class BrakeLight : MonoBehaviour
    {
        /// <summary>
        /// Must be assigned in the inspector; Update reads it every frame.
        /// </summary>
        public CarController car; 		// Reference to car we are controlling nicknamed car
        Renderer m_Renderer; 			// Reference to the renderer that will be modified during lights on


        // Use this for initialization
        void Start()
        {
            m_Renderer = GetComponent<Renderer>();
        }


        // Update is called once per frame
        void Update()
        {
            // Activate/Deactivate the renderer based on the brake being pressed
            m_Renderer.enabled = car.BrakeInput > 0;
        }
    }
}
