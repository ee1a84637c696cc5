/*
 * Drives the main menu through FirstScene: swapping the start and shop menus, starting the game
 * after a video, and the rewarded video that adds score. The constructor wires the menus, shop and
 * achievement labels for every test. Advertisement's lastShown and result are set directly to
 * steer the ad and observe it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	private readonly FirstScene menu;

	public MenuTests()
	{
		menu = Add<FirstScene>("FirstScene");
		menu.startMenu = new GameObject("StartMenu");
		menu.shopMenu = new GameObject("ShopMenu");
		menu.shop = menu.shopMenu.AddComponent<ShopMenu>();
		menu.shop.lblScore = Add<Text>("ShopScore");
		menu.ach = menu.startMenu.AddComponent<Achievements>();
		menu.ach.lblUFO = Add<Text>("UFO");
		menu.ach.lblRam = Add<Text>("Ram");
		menu.ach.lblScore = Add<Text>("Score");
	}

	[Fact]
	public void StartShowsTheStartMenuAndShopAndBackSwapThem()
	{
		menu.shopMenu.SetActive(true);
		menu.startMenu.SetActive(false);
		Frames(1);
		Assert.True(menu.startMenu.activeSelf);
		Assert.False(menu.shopMenu.activeSelf);
		menu.Shop();
		Assert.False(menu.startMenu.activeSelf);
		Assert.True(menu.shopMenu.activeSelf);
		menu.Back();
		Assert.True(menu.startMenu.activeSelf);
		Assert.False(menu.shopMenu.activeSelf);
	}

	[Fact]
	public void StartGameAsksForTheSkippableVideoAndLoadsTheGame()
	{
		// lastShown is cleared so the assert proves StartGame itself requested the "video"
		// placement. Loading "Game" leaves no FirstScene behind.
		Advertisement.lastShown = null;
		menu.StartGame();
		Assert.Equal("video", Advertisement.lastShown);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Null(Object.FindObjectOfType<FirstScene>());
	}

	[Fact]
	public void GetMoneyAddsFiftyOnlyForAWatchedVideo()
	{
		PlayerPrefs.SetInt("Score", 10);
		PlayerPrefs.SetInt("UFO", 3);
		PlayerPrefs.SetInt("Ram", 1);
		// A finished video adds 50 to Score and refreshes the shop and achievement labels from
		// PlayerPrefs. A skipped video adds nothing.
		menu.GetMoney();
		Assert.Equal(60, PlayerPrefs.GetInt("Score"));
		Assert.Equal("Score: 60", menu.shop.lblScore.text);
		Assert.Equal("Score: 60", menu.ach.lblScore.text);
		Assert.Equal("UFO: 3", menu.ach.lblUFO.text);
		Assert.Equal("Ram: 1", menu.ach.lblRam.text);

		Advertisement.result = ShowResult.Skipped;
		menu.GetMoney();
		Assert.Equal(60, PlayerPrefs.GetInt("Score"));
	}
}
