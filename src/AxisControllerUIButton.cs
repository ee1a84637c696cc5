/*
 * Lets two on-screen buttons drive one named input axis: each button records its own pointer
 * state, and Update moves the value by the pressed button's sens per second, decays it otherwise,
 * clamps it to range and publishes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AxisControllerUIButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public string axisName;
	public Vector2 range = new Vector2(-1f, 1f);
	public float sens = 1f;
	public float grav = 1f;
	public float val = 0f;
	public bool pressed;
	
	public AxisControllerUIButton positive;
	public AxisControllerUIButton negative;
	
	void Start ()
	{
		if (axisName == null || axisName == string.Empty)
		{
			Destroy(this);
			return;
		}
		
		InputController.Instance().AddAxis(axisName);
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressed = false;
    }

    void Update()
    {
        // A button with negative sens skips the update, so in a pair sharing one axis only the
        // non-negative button integrates and publishes it.
        if (sens < 0)
        {
            return;
        }
        // Both partners must be assigned; the sign of the change comes from each partner's sens,
        // and positive wins when both are held.
        if (positive.pressed)
        {
            val += positive.sens * Time.deltaTime;
        }
        else if(negative.pressed)
        {
            val += negative.sens * Time.deltaTime;
        }
        else
        {
            // grav 1 halves the value every frame, grav 2 divides it by 5.
            val *= 1 / (1 + grav * grav);
        }
        if (val < range.x)
        {
            val = range.x;
        }
        if (val > range.y)
        {
            val = range.y;
        }

        InputController.Instance().SetAxis(axisName, val);
    }
}
