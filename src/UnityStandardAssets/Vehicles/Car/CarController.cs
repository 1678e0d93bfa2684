using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    /// <summary>
    /// Drives the vehicle's Rigidbody from the steering, throttle and drift input that
    /// CarUserControl passes to Move on every fixed step. There are no wheel colliders: the engine
    /// pushes the body along its heading, steering turns the body, and the steer helper and the
    /// tyre grip bend the path after the heading. The same script runs the cars and the bikes.
    /// </summary>
    [RequireComponent(typeof(Rigidbody))]
    public class CarController : MonoBehaviour
    {
        /// <summary>
        /// Engine torque at the driven wheels. GameHandler writes it from CarEnginePower or
        /// MotorEnginePower (2300 to 2600) before each drive; the pull is this over WheelRadius.
        /// </summary>
        public float m_FullTorqueOverAllWheels = 2500f;
        [SerializeField] private float m_MaximumSteerAngle = 25f;
        /// <summary>
        /// The steer limit outside a drift, kept from m_MaximumSteerAngle in Awake. PauseMenu
        /// counts drift XP only while CurrentSteerAngle goes past it.
        /// </summary>
        [HideInInspector]
        public float m_MaximumSteerAnglestart;
        /// <summary>
        /// Share of each turn that the velocity follows at once (1: no slide at all). Missile and
        /// electric hits drop it to 0.4 and 0.45; it eases back to its starting value.
        /// </summary>
        public float m_SteerHelper = 0.7f;
        /// <summary>
        /// Top speed in km/h, the unit of speed.
        /// </summary>
        [SerializeField] private float m_Topspeed = 200f;
        /// <summary>
        /// Degrees of yaw per second for each degree of steer, at 36 km/h and above.
        /// </summary>
        [SerializeField] private float m_TurnRate = 2f;
        /// <summary>
        /// Degrees per second that the tyres pull the path back toward the heading, without and
        /// with the drift button held.
        /// </summary>
        [SerializeField] private float m_Grip = 60f;
        [SerializeField] private float m_DriftGrip = 5f;
        /// <summary>
        /// While drifting the steer limit widens to m_MaximumSteerAnglestart times this.
        /// </summary>
        [SerializeField] private float m_DriftSteerFactor = 1.4f;
        /// <summary>
        /// Angle between path and heading from which the car counts as Drifting.
        /// </summary>
        [SerializeField] private float m_SlipLimit = 5f;

        /// <summary>
        /// The ground ray starts HeightOffset above the pivot and reaches GroundedHeight below it,
        /// against GroundLayer only, as the runner's does.
        /// </summary>
        public float GroundedHeight = 0.5f;
        public float HeightOffset = 0.25f;
        public LayerMask GroundLayer;

        /// <summary>
        /// Set on the fixed step: Drifting while the car slides on the ground, DoGroundUP while
        /// no ground is under it. PauseMenu turns both into drift and air XP.
        /// </summary>
        [HideInInspector]
        public bool Drifting;
        [HideInInspector]
        public bool DoGroundUP;
        /// <summary>
        /// Set by CollisionManager on a wall hit and cleared by PauseMenu; a hit spoils the drift
        /// or jump it happens in.
        /// </summary>
        [HideInInspector]
        public bool GotHit;
        /// <summary>
        /// Set by CollisionManager for 0.75 s after an electric hit: the EMP cuts the engine and
        /// the steering.
        /// </summary>
        [HideInInspector]
        public bool DoX;

        private const float WheelRadius = 0.35f;
        private Rigidbody m_Rigidbody;
        private float m_SteerAngle;
        private float m_SteerHelperStart;

        public float CurrentSteerAngle { get { return m_SteerAngle; } }

        /// <summary>
        /// Speed in km/h. PauseMenu adds speed / 7200 to its km counter every frame and copies it
        /// to CarSpeed, which MissileStrikeDetectore splits at 140 and 160.
        /// </summary>
        public float speed { get { return m_Rigidbody.velocity.magnitude * 3.6f; } }

        private void Awake()
        {
            m_Rigidbody = GetComponent<Rigidbody>();
            m_MaximumSteerAnglestart = m_MaximumSteerAngle;
            m_SteerHelperStart = m_SteerHelper;
        }

        /// <summary>
        /// One fixed step of driving. steering is -1 (left) to 1 (right), accel 0 to 1.
        /// </summary>
        public void Move(float steering, float accel, bool drift)
        {
            steering = Mathf.Clamp(steering, -1f, 1f);
            accel = Mathf.Clamp(accel, 0f, 1f);
            if (DoX)
            {
                steering = 0f;
                accel = 0f;
            }

            // The wheels hold the body on the ground: a pivot sunk under the surface is lifted
            // back onto it and the fall is stopped. Off the ground, gravity has the body.
            RaycastHit hit;
            DoGroundUP = !Physics.Raycast(transform.position + Vector3.up * HeightOffset, Vector3.down, out hit, GroundedHeight + HeightOffset, GroundLayer);
            if (!DoGroundUP)
            {
                if (hit.point.y > transform.position.y)
                {
                    transform.position = new Vector3(transform.position.x, hit.point.y, transform.position.z);
                }
                if (m_Rigidbody.velocity.y < 0f)
                {
                    m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, 0f, m_Rigidbody.velocity.z);
                }
            }

            m_MaximumSteerAngle = drift ? m_MaximumSteerAnglestart * m_DriftSteerFactor : m_MaximumSteerAnglestart;
            m_SteerAngle = steering * m_MaximumSteerAngle;
            m_SteerHelper = Mathf.MoveTowards(m_SteerHelper, m_SteerHelperStart, Time.deltaTime * 0.5f);

            Vector3 heading = transform.forward;
            heading.y = 0f;
            Vector3 flat = new Vector3(m_Rigidbody.velocity.x, 0f, m_Rigidbody.velocity.z);
            float slip = 0f;

            if (!DoGroundUP)
            {
                // The body turns by the steer angle; the velocity follows m_SteerHelper of that
                // turn at once, and the grip pulls the rest of the path after the heading.
                float forwardSpeed = Vector3.Dot(flat, heading.normalized);
                float yaw = m_SteerAngle * m_TurnRate * Time.deltaTime * Mathf.Clamp01(forwardSpeed / 10f);
                transform.rotation = Quaternion.AngleAxis(yaw, Vector3.up) * transform.rotation;
                flat = Quaternion.AngleAxis(yaw * m_SteerHelper, Vector3.up) * flat;
                heading = transform.forward;
                heading.y = 0f;

                float grip = (drift ? m_DriftGrip : m_Grip) * Time.deltaTime;
                float toHeading = Vector3.SignedAngle(flat, heading, Vector3.up);
                flat = Quaternion.AngleAxis(Mathf.Clamp(toHeading, -grip, grip), Vector3.up) * flat;
                slip = Mathf.Abs(Vector3.SignedAngle(flat, heading, Vector3.up));
                m_Rigidbody.velocity = new Vector3(flat.x, m_Rigidbody.velocity.y, flat.z);

                if (speed < m_Topspeed)
                {
                    m_Rigidbody.AddForce(heading.normalized * (accel * m_FullTorqueOverAllWheels / WheelRadius));
                }
            }
            Drifting = !DoGroundUP && slip > m_SlipLimit && slip < 90f;

            // Anything past the top speed (the start kick, nitro, a wall bounce) is cut back to it.
            if (speed > m_Topspeed)
            {
                m_Rigidbody.velocity = (m_Topspeed / 3.6f) * m_Rigidbody.velocity.normalized;
            }
        }
    }
}
