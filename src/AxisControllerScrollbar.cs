/*
 * Turns a 0..1 scrollbar value into a signed axis value with a dead zone, publishes it under the
 * given axis name and tints a background between a neutral colour and red or blue.
 */
using UnityEngine;
using UnityEngine.UI;

public class AxisControllerScrollbar : MonoBehaviour
{
	public string axis;
	public Image bg;
	
	public Color zeroColor;
	
	public float deadZone = 0f;
	
	void Start ()
	{
		if (bg == null)
		{
			bg = GetComponentInChildren<Image>();
		}
		if (bg != null)
		{
			bg.color = zeroColor;
		}
	}
	public void HandleInput(float value)
	{
		// Maps 0..1 to -1..1 and stretches what lies outside the dead zone back to full range:
		// with deadZone 0.2, value 0.8 gives 0.6, then (0.6-0.2)/0.8 = 0.5.
		float val = value * 2f - 1f;
		if (val < deadZone && val > -deadZone)
		{
			val = 0f;
		}
		else if (val > 0)
		{
			val = (val - deadZone) / (1f - deadZone);
		}
		else if (val < 0)
		{
			val = (val + deadZone) / (1f - deadZone);
		}
		
		InputController.Instance().SetAxis(axis, val);
		
		if (bg != null)
		{
			Color newColor = Color.red;
			if (val < 0)
			{
				newColor = Color.blue;
			}
			newColor.a = zeroColor.a;
			// Blends by the square root of the magnitude, so val 0.25 already gives half the red
			// or blue tint.
			Color c = Mathf.Pow(Mathf.Abs(val), 0.5f) * newColor + (1 - Mathf.Pow(Mathf.Abs(val), 0.5f)) * zeroColor;
			bg.color = c;
		}
		
	}
}
