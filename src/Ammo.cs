/*
 * Puts this object's own transform on an optional compass as a yellow marker when it starts or is
 * enabled, and removes it when disabled or destroyed; the compass ignores repeat additions and
 * unknown removals.
 */
using UnityEngine;

public class Ammo : MonoBehaviour 
{
    public int ammo;
    public Compass compass;
    void Start()
    {
        if (compass != null)
        {
            compass.SetTarget(transform, Color.yellow);
        }
    }
    void OnEnable()
    {
        if (compass != null)
        {
            compass.SetTarget(transform, Color.yellow);
        }
    }
    void OnDisable()
    {
        if (compass != null)
        {
            compass.RemoveTarget(transform);
        }
    }


    void OnDestroy()
    {
        if (compass != null)
        {
            compass.RemoveTarget(transform);
        }
    }
}
