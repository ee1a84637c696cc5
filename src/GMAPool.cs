using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps objects handed back for reuse, deactivated.
/// </summary>
public static class GMAPool
{
	private static List<GameObject> pool = new List<GameObject>();

	public static void Utilize(GameObject go)
	{
		go.SetActive(false);
		if (!pool.Contains(go))
		{
			pool.Add(go);
		}
	}
}
