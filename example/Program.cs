// Does Unity's part for the game's scripts: builds the two scenes in code, runs them through the
// stand-in's player loop at 50 frames a second and presses the keys. Every rule stays in src/.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	const float dt = 1f / 50;

	static void Main()
	{
		// The start menu.
		GameObject startMenu = new GameObject("StartMenu");
		GameObject shopMenu = new GameObject("ShopMenu");
		ShopMenu shop = shopMenu.AddComponent<ShopMenu>();
		shop.lblScore = new GameObject("ShopScore").AddComponent<Text>();
		Achievements ach = startMenu.AddComponent<Achievements>();
		ach.lblUFO = new GameObject("UFO").AddComponent<Text>();
		ach.lblRam = new GameObject("Ram").AddComponent<Text>();
		ach.lblScore = new GameObject("Score").AddComponent<Text>();
		FirstScene menu = new GameObject("FirstScene").AddComponent<FirstScene>();
		menu.startMenu = startMenu;
		menu.shopMenu = shopMenu;
		menu.shop = shop;
		menu.ach = ach;

		PlayerLoop.Frame(dt);
		Console.WriteLine("menu: start {0}, shop {1}; {2} {3} {4}", startMenu.activeSelf, shopMenu.activeSelf, ach.lblUFO.text, ach.lblRam.text, ach.lblScore.text);
		menu.GetMoney();
		Console.WriteLine("after the video: achievements {0}, shop {1}", ach.lblScore.text, shop.lblScore.text);
		menu.Shop();
		Console.WriteLine("Shop(): start {0}, shop {1}", startMenu.activeSelf, shopMenu.activeSelf);
		menu.Back();
		Console.WriteLine("Back(): start {0}, shop {1}", startMenu.activeSelf, shopMenu.activeSelf);
		menu.StartGame();
		Console.WriteLine("StartGame() loaded \"{0}\"", Application.loadedLevelName);
		if (Application.loadedLevelName != "Game")
		{
			return;
		}

		// The game.
		new GameObject("Camera").AddComponent<Camera>();
		GameObject craft = new GameObject("Craft");
		craft.transform.position = new Vector3(0, 2, 0);
		craft.AddComponent<Rigidbody>();
		FlyController flyer = craft.AddComponent<FlyController>();
		flyer.maxSpeed = 50;
		flyer.power = 10;
		craft.AddComponent<FlyInputController>();
		craft.AddComponent<Player>();
		AddAxis("Throttle", KeyCode.W, KeyCode.S, 0);
		AddAxis("Pitch", KeyCode.UpArrow, KeyCode.DownArrow, 1);
		AddAxis("Yaw", KeyCode.D, KeyCode.A, 1);

		GameObject spawner = new GameObject("Spawner");
		spawner.transform.position = new Vector3(0, 40, 300);
		spawner.AddComponent<UFOSpawner>();

		GameObject bombGo = new GameObject("Bomb");
		bombGo.SetActive(false);
		Bomb bomb = bombGo.AddComponent<Bomb>();
		bomb.rb = bombGo.AddComponent<Rigidbody>();
		bomb.sound = bombGo.AddComponent<AudioSource>();
		GameObject place = new GameObject("BombPlace");
		place.transform.SetParent(bombGo.transform);
		bomb.bombPlace = place.AddComponent<MeshRenderer>();
		bomb.explosion = Prefab("BombExplosion");

		GameObject saucer = new GameObject("Saucer");
		saucer.AddComponent<Rigidbody>();
		FlyController saucerFlyer = saucer.AddComponent<FlyController>();
		saucerFlyer.maxSpeed = 40;
		saucerFlyer.power = 5;
		FlyAI ai = saucer.AddComponent<FlyAI>();
		ai.player = craft.transform;
		ai.bombPref = bomb;
		ai.explosionPrefab = Prefab("Explosion");

		GameObject dial = new GameObject("Compass", typeof(RectTransform));
		Compass compass = dial.AddComponent<Compass>();
		compass.owner = craft;
		GameObject dot = new GameObject("Dot", typeof(RectTransform));
		dot.transform.SetParent(dial.transform);
		dot.SetActive(false);
		compass.dotPref = dot.AddComponent<Image>();
		GameObject pickup = new GameObject("AmmoPickup");
		pickup.transform.position = new Vector3(100, 0, 100);
		pickup.AddComponent<Ammo>().compass = compass;

		Input.Hold(KeyCode.W, true);
		Run(4, "throttle held", craft, flyer, dial, saucer);
		Input.Hold(KeyCode.W, false);
		Input.Hold(KeyCode.D, true);
		Run(3, "yaw held", craft, flyer, dial, saucer);
		Input.Hold(KeyCode.D, false);
	}

	static void AddAxis(string name, KeyCode positive, KeyCode negative, float grav)
	{
		AxisController axis = new GameObject(name).AddComponent<AxisController>();
		axis.axisName = name;
		axis.keys = new List<KeyCode> { positive, negative };
		axis.range = new Vector2(-1, 1);
		axis.sens = 2;
		axis.grav = grav;
	}

	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static void Run(int seconds, string what, GameObject craft, FlyController flyer, GameObject dial, GameObject saucer)
	{
		for (int second = 1; second <= seconds; second++)
		{
			for (int frame = 0; frame < 50; frame++)
			{
				PlayerLoop.Frame(dt);
			}
			Vector3 forward = craft.transform.forward;
			Vector3 east = dial.transform.rotation * Vector3.right;
			Console.WriteLine("{0}, {1} s: craft at {2} speed {3:F1} heading {4:F0} deg, compass dial {5:F0} deg, saucer at {6}",
				what, second, craft.transform.position, flyer.speed, Math.Atan2(forward.x, forward.z) * 180 / Math.PI,
				Math.Atan2(east.y, east.x) * 180 / Math.PI, saucer.transform.position);
		}
	}
}
