using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The stand-in's scene, PlayerPrefs and InputController are one for the whole run.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with videos watched to their end.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.LoadLevel("Test");
		Advertisement.result = ShowResult.Finished;
	}

	protected static void Frames(int count, float dt = 0.02f)
	{
		for (int i = 0; i < count; i++)
		{
			PlayerLoop.Frame(dt);
		}
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A craft or saucer: a body flown by a FlyController.
	/// </summary>
	protected static FlyController Flyer(string name, Vector3 position, float maxSpeed, float power)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.AddComponent<Rigidbody>();
		FlyController flyer = go.AddComponent<FlyController>();
		flyer.maxSpeed = maxSpeed;
		flyer.power = power;
		return flyer;
	}
}
