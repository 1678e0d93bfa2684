using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

namespace UnityStandardAssets.Cameras
{
    /// <summary>
    /// The chase camera rig of Drive and Ride. It follows whichever vehicle is being driven (the
    /// active one with a CarUserControl) and names it in FinalCarName, which PauseMenu,
    /// LightFollower and TrackIDFollower use to find that vehicle by name.
    /// </summary>
    public class AutoCam : MonoBehaviour
    {
        /// <summary>
        /// How fast the rig closes on the vehicle. 22 while driving; PauseMenu eases it to 0.5
        /// after a failure or at the end point, so the vehicle drives off ahead of the camera.
        /// </summary>
        public float m_MoveSpeed = 3f;
        [SerializeField] private float m_TurnSpeed = 1f;
        /// <summary>
        /// Empty until the first vehicle is found, then the name of the last one followed. It is
        /// kept while that vehicle is switched off, as the name must always find an active one.
        /// </summary>
        public string FinalCarName = string.Empty;

        private Transform m_Target;

        private void FixedUpdate()
        {
            if (m_Target == null || !m_Target.gameObject.activeInHierarchy)
            {
                CarUserControl car = FindObjectOfType<CarUserControl>();
                if (car == null)
                {
                    return;
                }
                m_Target = car.transform;
                FinalCarName = m_Target.name;
            }

            transform.position = Vector3.Lerp(transform.position, m_Target.position, Time.deltaTime * m_MoveSpeed);

            // The rig turns to the vehicle's heading, kept level.
            Vector3 forward = m_Target.forward;
            forward.y = 0f;
            if (forward != Vector3.zero)
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(forward), Time.deltaTime * m_TurnSpeed);
            }
        }
    }
}
