using UnityEngine;
using UnityEngine.UI;

public class Achievements : MonoBehaviour
{
	public Text lblUFO;
	public Text lblRam;
	public Text lblScore;

	void Start ()
	{
		Init();
	}

	/// <summary>
	/// Shows the saved stats: saucers shot down, saucers rammed, and the score.
	/// </summary>
	public void Init()
	{
		lblUFO.text = "UFO: " + PlayerPrefs.GetInt("UFO");
		lblRam.text = "Ram: " + PlayerPrefs.GetInt("Ram");
		lblScore.text = "Score: " + PlayerPrefs.GetInt("Score");
	}
}
