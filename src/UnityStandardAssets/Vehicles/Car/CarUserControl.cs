using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    /// <summary>
    /// The player's side of a car or bike: reads the steer-left, steer-right and drift buttons of
    /// the drive HUD, drives the CarController on every fixed step, and keeps the energy bar, the
    /// car's counterpart of the runner's. An empty bar ends the drive through Done, which
    /// PauseMenu turns into the continue panel.
    /// </summary>
    [RequireComponent(typeof(CarController))]
    public class CarUserControl : MonoBehaviour
    {
        /// <summary>
        /// The HUD camera and the three button colliders; the camera is the one PauseMenu casts
        /// its pause and energy-boost buttons through.
        /// </summary>
        public Camera Cam;
        public BoxCollider LeftButton;
        public BoxCollider RightButton;
        public BoxCollider DriftButton;
        /// <summary>
        /// True while a finger rests on the button. PauseMenu ends the steer and drift tutorials on
        /// them.
        /// </summary>
        public bool LeftButtonTouched;
        public bool RightButtonTouched;
        public bool DriftButtonTouched;

        /// <summary>
        /// Steering input, -1 to 1. It follows the buttons at SteerSpeed per second, so GameHandler
        /// zeroes it before it places the car.
        /// </summary>
        public float h;
        public float SteerSpeed = 3f;
        /// <summary>
        /// Throttle, 0 to 1. It eases to 0 once the drive is Done; PauseMenu puts it back to 1 on a
        /// continue.
        /// </summary>
        public float Acceleration = 1f;
        /// <summary>
        /// Set while the car is in a speed zone (PauseMenu copies its own flag): no throttle there.
        /// </summary>
        public bool SpeedControl;
        /// <summary>
        /// Set by a touch of the drift button and cleared by PauseMenu when the drift ends, so
        /// only drifts the player started earn XP.
        /// </summary>
        public bool Drift;
        /// <summary>
        /// Set on the bikes. PauseMenu uses the bike's lower steer threshold for drift XP.
        /// </summary>
        public bool Motor;

        public bool Done;
        /// <summary>
        /// The gem price of a continue. Every end of a drive doubles it, so 0.5 becomes 1, then 2.
        /// </summary>
        public float RequiredGem = 0.5f;
        /// <summary>
        /// Divides every hit: level 1 takes DamageAmount whole, level 1.7 about 59 percent of it.
        /// </summary>
        public float ShieldLevel = 1f;
        public float DamageAmount;
        /// <summary>
        /// Nitro bonus from the upgrades, added by CollisionManager to its NitroPower.
        /// </summary>
        public float NPL;
        /// <summary>
        /// Set by CollisionManager for the 0.5 s of a nitro pickup.
        /// </summary>
        public bool NitroIn;
        public Transform EnergyBarFill;
        /// <summary>
        /// The chase camera's shake clips, CarCamHit and CarCamHitRed.
        /// </summary>
        public Animation MCamShake;

        private CarController m_Car;
        /// <summary>
        /// A full bar, the runner's width.
        /// </summary>
        private float XEnFillStart = 5.49457f;

        private void Awake()
        {
            m_Car = GetComponent<CarController>();
        }

        /// <summary>
        /// Starts a drive afresh: full bar, price back to 0.5, throttle on, no drift, nitro or hit
        /// left over from the last drive. GameHandler calls it after the car is switched on.
        /// </summary>
        public void StartOver()
        {
            Done = false;
            EnergyBarFill.localScale = new Vector3(XEnFillStart, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
            RequiredGem = .5f;
            Acceleration = 1f;
            Drift = false;
            NitroIn = false;
            m_Car.GotHit = false;
            m_Car.DoX = false;
        }

        /// <summary>
        /// Takes DamageAmount, softened by ShieldLevel, off the bar. The hit that empties it ends
        /// the drive and doubles the continue price, as an empty bar does in Run.
        /// </summary>
        public void LoseEnergy()
        {
            float CurrentEBFill = Mathf.Max(EnergyBarFill.localScale.x - DamageAmount / ShieldLevel, 0f);
            EnergyBarFill.localScale = new Vector3(CurrentEBFill, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
            if (CurrentEBFill <= 0 && !Done)
            {
                Done = true;
                RequiredGem = RequiredGem * 2;
            }
        }

        /// <summary>
        /// The energy boost: 2.5 more, as the runner's, up to a full bar.
        /// </summary>
        public void GainEnergy()
        {
            float CurrentEBFill = Mathf.Min(EnergyBarFill.localScale.x + 2.5f, XEnFillStart);
            EnergyBarFill.localScale = new Vector3(CurrentEBFill, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
        }

        private void Update()
        {
            // A button is held while any finger that has not lifted lies over its collider. A
            // finger that lifts or slides off lets it go; this also runs while time stands still,
            // so the tutorials can see the press.
            bool left = false, right = false, drift = false;
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    continue;
                }
                Ray ray = Cam.ScreenPointToRay(touch.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider == LeftButton)
                    {
                        left = true;
                    }
                    if (hit.collider == RightButton)
                    {
                        right = true;
                    }
                    if (hit.collider == DriftButton)
                    {
                        drift = true;
                    }
                }
            }
            LeftButtonTouched = left;
            RightButtonTouched = right;
            DriftButtonTouched = drift;
            if (DriftButtonTouched)
            {
                Drift = true;
            }

            float target = 0f;
            if (LeftButtonTouched)
            {
                target -= 1f;
            }
            if (RightButtonTouched)
            {
                target += 1f;
            }
            h = Mathf.MoveTowards(h, target, Time.deltaTime * SteerSpeed);
        }

        private void FixedUpdate()
        {
            // Like the runner's speed once Done, the throttle fades out; the Rigidbody's drag then
            // slows the car.
            if (Done)
            {
                Acceleration = Mathf.Lerp(Acceleration, 0f, Time.deltaTime * 3);
            }
            m_Car.Move(h, SpeedControl ? 0f : Acceleration, DriftButtonTouched);
        }
    }
}
