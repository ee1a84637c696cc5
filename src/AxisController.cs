using UnityEngine;
using System.Collections.Generic;

public class AxisController : MonoBehaviour
{
	public string axisName;
	public Vector2 range;
	public float sens;
	public float grav;
	public float val;
	public List< KeyCode > keys;
	
	void Start ()
	{
		if (axisName == null || axisName == string.Empty)
		{
			Destroy(this);
			return;
		}
		
		InputController.Instance().AddAxis(axisName);
	}
    /// <summary>
    /// Keys are read in pairs (positive, negative), from the last pair to the first; an odd
    /// trailing key is ignored.
    /// </summary>
    void Update()
    {
        bool held = false;
        for (int i = keys.Count - keys.Count % 2; i >= 2; i -= 2)
        {
            int pkey = i - 2;
            int nkey = i - 1;

            if (Input.GetKey(keys[pkey]))
            {
                val += sens * Time.deltaTime;
                held = true;
            }
            else if (Input.GetKey(keys[nkey]))
            {
                val -= sens * Time.deltaTime;
                held = true;
            }
            else if (pkey == 0 && !held)
            {
                // With no key of any pair held, the value decays toward zero once a frame, at the
                // first pair (read last); grav 1 halves it per frame, independent of deltaTime.
                val *= 1 / (1 + grav * grav);
            }
            // Clamping runs inside the loop, so each pair sees an already clamped value.
            if (val < range.x)
            {
                val = range.x;
            }
            if (val > range.y)
            {
                val = range.y;
            }
        }
        InputController.Instance().SetAxis(axisName, val);
    }
}
