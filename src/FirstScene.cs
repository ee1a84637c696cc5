/*
 * Switches between the start and shop menus, loads the Game scene after offering a skippable video
 * ad, and grants 50 score after a rewarded video finishes.
 */
using UnityEngine;

public class FirstScene : MonoBehaviour 
{
	public GameObject startMenu;
	public GameObject shopMenu;
	public ShopMenu shop;
    public Achievements ach;
	void Start()
	{
		shopMenu.SetActive(false);
		startMenu.SetActive(true);
	}

	void Update()
	{
	}

	public void Shop()
	{
		shopMenu.SetActive(true);
		startMenu.SetActive(false);
	}
	public void Back()
	{
		shopMenu.SetActive(false);
		startMenu.SetActive(true);
	}

	public void StartGame()
	{
        AdsController.Instance().TryToShowVideoBannerSkipable();
		Application.LoadLevel("Game");
	}
    public void GetMoney()
    {
        // The callback is set before the video is requested; DoGetMoney then adds 50 to the saved
        // Score and reinitialises the shop and achievements with the new value.
        AdsController.Instance().onVideoFinished = DoGetMoney;
        AdsController.Instance().TryToShowVideoBanner();
    }
    private void DoGetMoney()
    {

        int money = PlayerPrefs.GetInt("Score");
        money += 50;
        PlayerPrefs.SetInt("Score", money);
        shop.Init();
        ach.Init();
    }
}
