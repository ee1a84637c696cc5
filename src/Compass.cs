/*
 * Rotates a compass image to the owner's heading and keeps one dot per registered target, turning
 * each dot to that target's bearing relative to the owner. targets and dots are parallel lists, so
 * index i of dots belongs to targets[i], and SetTarget and RemoveTarget add and remove both
 * together. Each frame, in registration order, only the first maxTargets targets within maxDist
 * get visible dots; the rest are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Compass : MonoBehaviour
{
	public GameObject owner;
	public Image dotPref;
	private List<Transform> targets = new List<Transform>();
	private List<Image> dots = new List<Image>();
    public int maxTargets = 3;
    public float maxDist = 5000;
    public string s;
	
	void Start ()
	{
	}
    void Update()
    {
        if (owner == null)
        {
            transform.rotation = Quaternion.identity;
            return;
        }
        // Here cos and sin are the owner's forward along world forward and right; the angle is the
        // arc cosine of the right part, mirrored to 2π minus it when facing backward, giving a
        // full 0..2π heading.
        float cos = Vector3.Dot(Vector3.forward, owner.transform.forward);
        float sin = Vector3.Dot(Vector3.right, owner.transform.forward);
        float angle = 0;
        if (cos >= 0)
        {
            angle = Mathf.Acos(sin);
        }
        if (cos < 0)
        {
            angle = 2 * Mathf.PI - Mathf.Acos(sin);
        }
        // Acos gives NaN if rounding pushes the dot product outside -1..1; the previous rotation
        // is then kept.
        if (!float.IsNaN(angle))
        {
            // Facing world forward gives angle π/2 and a z rotation of 0; facing world right gives
            // angle 0 and 90 degrees.
            transform.rotation = Quaternion.Euler(0, 0, 90 - angle * 180 / Mathf.PI);
        }

        int targetsCount = 0;
        for (int i = 0; i < targets.Count; i++)
        {
            Vector3 target = targets[i].position - owner.transform.position;
            // Once maxTargets dots are visible, later targets stay hidden even if nearer, because
            // counting follows list order.
            if (targetsCount < maxTargets)
            {
                if (target.magnitude <= maxDist)
                {
                    dots[i].gameObject.SetActive(true);
                    targetsCount++;
                }
                else
                {
                    dots[i].gameObject.SetActive(false);
                    continue;
                }
            }
            else
            {
                dots[i].gameObject.SetActive(false);
                continue;
            }

            // Height is dropped so only horizontal bearing counts; a target straight above leaves
            // a zero vector and ends at angle π/2.
            target.y = 0;
            if (target.magnitude > 0)
            {
                target.Normalize();
            }
            // sin is now the part along the owner's forward and cos along its right: a target
            // ahead gives angle 0, one to the right π/2 and a dot rotation of -90.
            sin = Vector3.Dot(target, owner.transform.forward);
            cos = Vector3.Dot(target, owner.transform.right);

            angle = 0;
            if (cos >= 0)
            {
                angle = Mathf.Acos(sin);
            }
            else
            {
                angle = 2 * Mathf.PI - Mathf.Acos(sin);
            }
            if (!float.IsNaN(angle))
            {
                dots[i].transform.rotation = Quaternion.Euler(0, 0, -angle * 180 / Mathf.PI);
            }
        }

    }

    private void SetTarget(Transform t)
    {
        if (targets.Contains(t))
        {
            return;
        }
        targets.Add(t);

        // The dot is a copy of dotPref under the same parent, centred with unit scale and zero
        // sizeDelta.
        Image dot = GameObject.Instantiate(dotPref);
        dot.transform.SetParent(dotPref.gameObject.transform.parent);
        dot.gameObject.SetActive(true);
        dot.transform.localPosition = Vector3.zero;
        dot.transform.localScale = new Vector3(1, 1, 1);
        dot.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        dots.Add(dot);
    }
    public void SetTarget(Transform t, Color c)
    {
        if (targets.Contains(t))
        {
            return;
        }
        SetTarget(t);
        // The new dot is last in the list, matching the target just appended.
        dots[dots.Count - 1].color = c;

    }
	public void RemoveTarget(Transform t)
	{
		if (!targets.Contains(t))
		{
			return;
		}
		// The same index removes dot and target so both lists stay aligned.
		int i = targets.IndexOf(t);
		GameObject.Destroy(dots[i].gameObject);
		dots.RemoveAt(i);
        targets.RemoveAt(i);
	}
}
