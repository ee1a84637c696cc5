/*
 * Checks the HUD scripts: the compass dial and its target dots, the ammo label, equipment
 * visibility driven by PlayerPrefs, and the motor upgrade. Each test wires the component's fields
 * by hand, steps frames, then asserts on the UI state, the hierarchy or the car settings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest
{
	[Fact]
	public void TheCompassTurnsToTheHeadingAndPointsAtMostMaxTargetsInRange()
	{
		GameObject owner = new GameObject("Craft");
		// Yaw 90 points the craft east (+x).
		owner.transform.rotation = Quaternion.Euler(0, 90, 0);
		Compass compass = new GameObject("Compass", typeof(RectTransform)).AddComponent<Compass>();
		compass.owner = owner;
		compass.maxTargets = 2;
		// The inactive dot prefab is itself the dial's first child. Dot i therefore sits at child
		// i + 1, and the child count is one more than the number of dots.
		compass.dotPref = new GameObject("Dot", typeof(RectTransform)).AddComponent<Image>();
		compass.dotPref.transform.SetParent(compass.transform);
		compass.dotPref.gameObject.SetActive(false);
		List<Ammo> pickups = new List<Ammo>();
		// Pickups lie north at 100, north at 6000, east at 100 and south at 100.
		foreach (Vector3 p in new[] { new Vector3(0, 0, 100), new Vector3(0, 0, 6000), new Vector3(100, 0, 0), new Vector3(0, 0, -100) })
		{
			Ammo ammo = Add<Ammo>("Ammo");
			ammo.transform.position = p;
			ammo.compass = compass;
			pickups.Add(ammo);
		}
		Frames(2);
		Transform dial = compass.transform;
		Assert.Equal(5, dial.childCount);
		// The dial's right axis pointing straight up means the dial has turned 90 degrees to
		// follow the heading.
		Assert.Equal(1f, (dial.rotation * Vector3.right).y, 3);
		// Every pickup gets a yellow dot. The far pickup is hidden, and with maxTargets 2 so is
		// one of the three at 100 units.
		bool[] shown = { true, false, true, false };
		for (int i = 0; i < 4; i++)
		{
			Assert.Equal(shown[i], dial.GetChild(i + 1).gameObject.activeSelf);
			Assert.Equal(Color.yellow, dial.GetChild(i + 1).GetComponent<Image>().color);
		}
		// North lies to the left of a craft heading east; east lies straight ahead.
		Assert.Equal(1f, (dial.GetChild(1).rotation * Vector3.right).y, 3);
		Assert.Equal(1f, (dial.GetChild(3).rotation * Vector3.right).x, 3);

		// Deactivating one pickup and destroying another removes both dots at once (5 − 2 = 3).
		// Reactivating restores a dot, giving 4.
		pickups[0].gameObject.SetActive(false);
		Object.Destroy(pickups[1].gameObject);
		Assert.Equal(3, dial.childCount);
		pickups[0].gameObject.SetActive(true);
		Assert.Equal(4, dial.childCount);
	}

	[Fact]
	public void TheAmmoLabelShowsTheLauncherOnlyWhileItIsActive()
	{
		// The label reads "Ammo: n" while the launcher is active and is cleared to empty once it
		// is inactive.
		AmmoChecker checker = Add<AmmoChecker>("Hud");
		checker.lblAmmo = Add<Text>("Ammo");
		checker.launcher = Add<RocketLauncher>("Launcher");
		checker.launcher.ammo = 5;
		Frames(1);
		Assert.Equal("Ammo: 5", checker.lblAmmo.text);
		checker.launcher.gameObject.SetActive(false);
		Frames(1);
		Assert.Equal("", checker.lblAmmo.text);
	}

	[Fact]
	public void EquipmentNotSetAtStartIsHidden()
	{
		// A flag of 1 keeps the item active and 0 hides it. Names pair with equipment lists by
		// index.
		PlayerPrefs.SetInt("MotorEquiped", 1);
		PlayerPrefs.SetInt("GunEquiped", 0);
		GameObject motor = new GameObject("Motor");
		GameObject gun = new GameObject("Gun");
		EquipmentChecker checker = Add<EquipmentChecker>("Equipment");
		checker.equipmentName = new List<string> { "Motor", "Gun" };
		checker.equipment = new List<EquipmentChecker.ListWrapper>
		{
			new EquipmentChecker.ListWrapper { list = new List<GameObject> { motor } },
			new EquipmentChecker.ListWrapper { list = new List<GameObject> { gun } },
		};
		Frames(1);
		Assert.True(motor.activeSelf);
		Assert.False(gun.activeSelf);
	}

	[Fact]
	public void TheMotorUpgradeSetsTorqueAndTopSpeed()
	{
		// Runs once equipped and once not, each time with a new car. The upgrade gives 4500 torque
		// and top speed 200; without it the values are 2500 and 160.
		foreach (int equipped in new[] { 1, 0 })
		{
			PlayerPrefs.SetInt("MotorEquiped", equipped);
			BetterMotor motor = Add<BetterMotor>("Car");
			motor.car = motor.gameObject.AddComponent<RCCCarControllerV2>();
			Frames(1);
			Assert.Equal(equipped == 1 ? 4500 : 2500, motor.car.engineTorque);
			Assert.Equal(equipped == 1 ? 200 : 160, motor.car.maxspeed);
		}
	}
}
