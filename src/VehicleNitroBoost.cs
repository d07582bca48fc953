/*
 * Boosts a vehicle after it drives through a "nitro"-tagged pickup. In Acceleration mode,
 * FixedUpdate adds forward force below maxVelocity, widens the main camera's field of view toward
 * EndLook and raises ambient light. Outside a boost, the field of view eases back to startLook and
 * the light dims. Impulse mode adds velocity each frame in Update instead. The button handlers
 * only switch the second afterburner; releasing the button also ends the boost.
 */
using UnityEngine;

public class VehicleNitroBoost : MonoBehaviour
{
    public enum Mode
    {
        Acceleration, Impulse
    };
    public Mode mode;
    /// <summary>
    /// value is the forward force applied per step; force stops being added once the speed reaches
    /// maxVelocity.
    /// </summary>
    public float value = 10f;
    public float maxVelocity = 50f;
    /// <summary>
    /// startLook is the resting field of view and EndLook the boosted one.
    /// </summary>
    public float startLook;
    public float EndLook;
    bool NitroClicked;
    public GameObject Car1AfterBurner1;
    public GameObject Car1AfterBurner2;

    EVP.VehicleCameraController MainCameraController;
    Rigidbody m_rigidbody;



    private void Awake()
    {
        MainCameraController = GameObject.Find("Main Camera").GetComponent<EVP.VehicleCameraController>();

       
       Car1AfterBurner1.SetActive(true);

    }
    void Start()
    {
       
    }
    void OnEnable()
    {

        // Fetched in OnEnable, which runs before Start and again each time the component is
        // re-enabled.
        m_rigidbody = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Adds a velocity change each rendered frame, so the speed gained per second grows with
        // frame rate until maxVelocity.
        if (mode == Mode.Impulse && NitroClicked == true)
        {
            if (m_rigidbody.velocity.magnitude < maxVelocity)
            {
                m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.VelocityChange);

            }
        }

    }
    bool isNitro = false;
    void FixedUpdate()
    {
        if (mode == Mode.Acceleration)
        {
            if (NitroClicked == true)
            {
                if (m_rigidbody.velocity.magnitude < maxVelocity)
                {
                    // Rises 5 per second while at or below 3, so the last step can end slightly
                    // above 3.
                    if (RenderSettings.ambientIntensity <= 3)
                    {
                        RenderSettings.ambientIntensity += (5 * Time.deltaTime);
                    }
                    isNitro = true;
                    m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.Acceleration);
                    
                    // Widens 40 degrees per second and is clamped at EndLook; for example, going
                    // from 60 to 80 takes about half a second.
                    if (Camera.main.fieldOfView < EndLook)
                    {
                        Camera.main.fieldOfView += 40 * Time.deltaTime;
                    }
                    if (Camera.main.fieldOfView > EndLook)
                    {
                        Camera.main.fieldOfView = EndLook;
                    }
                }
               
            }
            // isNitro is set only below the speed cap, so at the cap it keeps its last value until
            // NitroClicked turns false.
            if (NitroClicked == false)
            {
                isNitro = false;
            }
        }


        // In Impulse mode isNitro stays false, so this always applies there. The field of view
        // falls 60 per second and snaps to startLook, while ambient light falls 2 per second
        // toward 1.
        if (Camera.main.fieldOfView > startLook && !isNitro)
        {
            Camera.main.fieldOfView -= 60 * Time.deltaTime;
            if (RenderSettings.ambientIntensity > 1)
            {
                RenderSettings.ambientIntensity -= (2 * Time.deltaTime);
            }
        }
        if (Camera.main.fieldOfView < startLook && !isNitro)
        {
            Camera.main.fieldOfView = startLook;
        }

    }

    public void NitroButtonClickedDown1()
    {
        Car1AfterBurner2.SetActive(true);

    }
    public void NitroButtonClickedUp1()
    {

        NitroClicked = false;
        Car1AfterBurner2.SetActive(false);

    }
    void OnTriggerEnter(Collider other)
    {
        // Starts the boost and hides the pickup's mesh and its "FireMobile" child; OnTriggerExit
        // deactivates the pickup itself afterwards.
        if (other.GetComponent<Collider>().tag.Equals("nitro"))
        {
            NitroClicked = true;
            if (other.gameObject.tag.Equals("nitro"))
            {
                other.gameObject.GetComponent<MeshRenderer>().enabled = false;

                other.gameObject.transform.Find("FireMobile").gameObject.SetActive(false);
            }
            
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals("nitro"))
        {
            other.gameObject.SetActive(false);
        }
    }




}
