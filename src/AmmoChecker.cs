/*
 * Each frame writes the launcher's ammo count into a text label while the launcher object is
 * active and clears the label otherwise; nothing happens until both references are set.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmmoChecker : MonoBehaviour
{
    public RocketLauncher launcher;
    public Text lblAmmo;
	
	
	void Start () 
	{
	}
    void Update()
    {
        if (lblAmmo == null)
        {
            return;
        }
        if (launcher == null)
        {
            return;
        }
        if (launcher.gameObject.activeSelf)
        {
            lblAmmo.text = "Ammo: " + launcher.ammo;
        }
        else
        {
            lblAmmo.text = string.Empty;
        }
    }
}
