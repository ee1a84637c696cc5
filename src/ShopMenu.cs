using UnityEngine;
using UnityEngine.UI;

public class ShopMenu : MonoBehaviour
{
	public Text lblScore;

	void Start ()
	{
		Init();
	}

	/// <summary>
	/// Shows the saved balance.
	/// </summary>
	public void Init()
	{
		lblScore.text = "Score: " + PlayerPrefs.GetInt("Score");
	}
}
