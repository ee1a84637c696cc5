/*
 * Each frame reads the Pitch, Yaw and Throttle axes from the input controller and passes them to
 * the FlyController, with roll fixed at 0.
 */
using UnityEngine;

[RequireComponent (typeof (FlyController))]
public class FlyInputController : MonoBehaviour
{
	private FlyController m_Flyer;
    private float yaw;
    private float pitch;
    private float roll;
    private float throttle;

	// Use this for initialization
	void Start ()
	{
		RCCMobileButtons mobile = FindObjectOfType< RCCMobileButtons >();
		if (mobile != null)
		{
			// If mobile buttons exist, the left and right buttons become a Yaw pair with sens -1
			// and 1, each linked to both; only the right one, whose sens is not negative, runs the
			// update, moving the axis by -1 or +1 per second while either is held.
			AxisControllerUIButton left = mobile.leftButton.AddComponent< AxisControllerUIButton >();
			left.axisName = "Yaw";
			left.sens = -1;
			AxisControllerUIButton right = mobile.rightButton.AddComponent< AxisControllerUIButton >();
			right.axisName = "Yaw";
			right.sens = 1;
		
			left.negative = left;
			left.positive = right;
		
			right.negative = left;
			right.positive = right;
		}
	}

	void Awake ()
    {
        m_Flyer = GetComponent<FlyController>();
    }

    void Update()
    {
        roll = 0;
        pitch = InputController.Instance().GetAxis("Pitch");
        yaw = InputController.Instance().GetAxis("Yaw");
        throttle = InputController.Instance().GetAxis("Throttle");

        m_Flyer.Move(yaw, pitch, roll, throttle);
    }
}
