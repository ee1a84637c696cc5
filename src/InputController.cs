using System.Collections.Generic;

/// <summary>
/// The one set of named input axes that the axis controllers write and the flyers read.
/// </summary>
public class InputController
{
	private static InputController instance;
	private Dictionary<string, float> axes = new Dictionary<string, float>();

	public static InputController Instance()
	{
		if (instance == null)
		{
			instance = new InputController();
		}
		return instance;
	}

	public void AddAxis(string name)
	{
		if (!axes.ContainsKey(name))
		{
			axes[name] = 0f;
		}
	}

	public void SetAxis(string name, float value)
	{
		axes[name] = value;
	}

	/// <summary>
	/// An axis that nothing wrote reads 0.
	/// </summary>
	public float GetAxis(string name)
	{
		float value;
		axes.TryGetValue(name, out value);
		return value;
	}
}
