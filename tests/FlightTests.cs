/*
 * Exercises the player craft, the saucer AI, bombs and bullets. Each test builds its objects by
 * hand in a fresh scene, steps frames and asserts on positions, speeds, PlayerPrefs counters and
 * what remains in the scene. Saucer and BombPrefab give their explosion prefabs a Collider. A test
 * finds the spawned explosion with FindObjectOfType<Collider>() and destroys it before searching
 * for the next one. The craft reads its controls from the shared InputController axes, so the
 * first test sets all three axes it relies on.
 */
using UnityEngine;
using Xunit;

public class FlightTests : SceneTest
{
	[Fact]
	public void ThrottleBuildsSpeedUnderMaxSpeedTheCraftHoversAndYawTurnsIt()
	{
		// The craft starts at height 10 with maxSpeed 20 and power 20.
		FlyController craft = Flyer("Craft", new Vector3(0, 10, 0), 20, 20);
		craft.gameObject.AddComponent<FlyInputController>();
		InputController.Instance().SetAxis("Throttle", 1);
		InputController.Instance().SetAxis("Pitch", 0);
		InputController.Instance().SetAxis("Yaw", 0);
		// top keeps the highest speed over 250 frames of 0.02 s (5 s), so the test proves speed
		// never reaches maxSpeed at any point, not just at the end.
		float top = 0;
		for (int i = 0; i < 250; i++)
		{
			Frames(1);
			top = Mathf.Max(top, craft.speed);
		}
		Assert.InRange(craft.speed, 15f, 20f);
		Assert.True(top < 20);
		// With pitch 0 the craft must hold height 10 to one decimal place. A forward.x of 0 shows
		// it has not turned yet.
		Assert.Equal(10f, craft.transform.position.y, 1);
		Assert.Equal(0f, craft.transform.forward.x, 3);

		// Full yaw for 50 frames (1 s) must swing forward.x above 0.3, a turn of more than about
		// 17 degrees toward +x.
		InputController.Instance().SetAxis("Yaw", 1);
		Frames(50);
		Assert.True(craft.transform.forward.x > 0.3f);
	}

	/// <summary>
	/// A saucer; its explosion is told by a Collider.
	/// </summary>
	private static FlyAI Saucer(string name, Vector3 position)
	{
		FlyAI ai = Flyer(name, position, 40, 5).gameObject.AddComponent<FlyAI>();
		ai.explosionPrefab = Prefab("Explosion");
		ai.explosionPrefab.AddComponent<Collider>();
		return ai;
	}

	[Fact]
	public void WanderingKeepsTheSaucerInItsHeightBand()
	{
		// The saucer starts once below its band (0) and once above it (100), so both climbing and
		// descending are exercised. minHeight and maxHeight are read from FlyAI rather than set
		// here.
		foreach (float start in new float[] { 0, 100 })
		{
			FlyAI ai = Saucer("Saucer", new Vector3(0, start, 0));
			bool reached = false;
			float sum = 0;
			for (int i = 0; i < 3000; i++)
			{
				Frames(1);
				float y = ai.transform.position.y;
				reached |= y > ai.minHeight && y < ai.maxHeight;
				// The first 750 frames (15 s) are left out, so the average over the other 2250
				// frames measures where the saucer settles rather than its approach.
				sum += i < 750 ? 0 : y;
			}
			Assert.True(reached);
			// Checking the average lets the saucer drift briefly outside the band while still
			// requiring it to stay inside on the whole.
			Assert.InRange(sum / 2250, ai.minHeight, ai.maxHeight);
		}
	}

	/// <summary>
	/// Builds an inactive bomb with a Rigidbody, an AudioSource and a BombPlace renderer parented
	/// under it. Its explosion prefab carries a Collider so the explosion can be found after
	/// detonation.
	/// </summary>
	private static Bomb BombPrefab()
	{
		Bomb bomb = Prefab("Bomb").AddComponent<Bomb>();
		bomb.rb = bomb.gameObject.AddComponent<Rigidbody>();
		bomb.sound = bomb.gameObject.AddComponent<AudioSource>();
		bomb.bombPlace = Add<MeshRenderer>("BombPlace");
		bomb.bombPlace.transform.SetParent(bomb.transform);
		bomb.explosion = Prefab("BombExplosion");
		bomb.explosion.AddComponent<Collider>();
		return bomb;
	}

	[Fact]
	public void ASaucerChasesThePlayerOnTheGroundAndBombsWhenTheTimesAgree()
	{
		Add<Camera>("Camera");
		GameObject player = new GameObject("Player");
		// The saucer starts at x = 100 and the player at the origin. After 100 frames a dot
		// product below -0.5 means it faces within 60 degrees of -x, toward the player.
		FlyAI ai = Saucer("Saucer", new Vector3(100, 40, 0));
		ai.player = player.transform;
		ai.bombPref = BombPrefab();
		Frames(100);
		Assert.True(Vector3.Dot(ai.transform.forward, Vector3.right) < -0.5f);

		Bomb last = null;
		// lastDrop starts at -250 so the spacing check passes for the first bomb. Each later bomb
		// must appear at least 250 frames (5 s) after the one before.
		int drops = 0, lastDrop = -250;
		for (int i = 0; i < 1000; i++)
		{
			Frames(1);
			Bomb bomb = Object.FindObjectOfType<Bomb>();
			// Comparing with last counts each bomb once, in the frame it is first found. At that
			// frame t1 and t2 must agree within 0.1.
			if (bomb != null && bomb != last)
			{
				Assert.True(Mathf.Abs(ai.t2 - ai.t1) < 0.1f);
				Assert.True(i - lastDrop >= 250);
				last = bomb;
				lastDrop = i;
				drops++;
			}
		}
		Assert.True(drops >= 2);
	}

	[Fact]
	public void ASaucerInTheTriggerTurnsTheOtherAway()
	{
		FlyAI left = Saucer("Left", new Vector3(0, 40, 0));
		FlyAI right = Saucer("Right", new Vector3(10, 40, 10));
		Frames(1);
		// Each saucer is told the other entered its trigger by sending OnTriggerEnter directly.
		// Left starts at x 0 and right at x 10, so turning away means left heads toward -x and
		// right toward +x.
		left.gameObject.SendMessage("OnTriggerEnter", right.gameObject.AddComponent<Collider>());
		right.gameObject.SendMessage("OnTriggerEnter", left.gameObject.AddComponent<Collider>());
		Frames(50);
		Assert.True(left.transform.forward.x < -0.3f);
		Assert.True(right.transform.forward.x > 0.3f);
	}

	[Fact]
	public void AHitSaucerExplodesRespawnsAndScoresByWhatHitIt()
	{
		UFOSpawner spawner = Add<UFOSpawner>("Spawner");
		spawner.transform.position = new Vector3(0, 40, 0);
		spawner.radius = 50;
		FlyAI ai = Saucer("Saucer", Vector3.zero);
		Frames(1);
		PlayerPrefs.SetInt("Ram", 0);
		PlayerPrefs.SetInt("UFO", 0);
		PlayerPrefs.SetInt("Score", 0);
		// Score accumulates: a Player ram adds 100, a HomingMissle 10 and a Bullet 20, giving 100,
		// 110 and 130.
		int[] scores = { 100, 110, 130 };
		System.Type[] hitters = { typeof(Player), typeof(HomingMissle), typeof(Bullet) };
		for (int i = 0; i < 3; i++)
		{
			// The saucer is moved to (500, 5, 500) and given a velocity before each hit. The
			// asserts can then tell that the explosion appears at the hit spot and that respawn
			// returns the saucer to the spawner height 40, within radius 50, at rest.
			ai.transform.position = new Vector3(500, 5, 500);
			ai.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
			GameObject hitter = new GameObject("Hitter", hitters[i]);
			// The hitter is deactivated so its component runs no frames. The saucer sees it only
			// through the Collision.
			hitter.SetActive(false);
			ai.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = hitter });
			Assert.Equal(scores[i], PlayerPrefs.GetInt("Score"));
			Assert.Equal(500f, Object.FindObjectOfType<Collider>().transform.position.x);
			// The explosion is destroyed so the next iteration's FindObjectOfType<Collider> finds
			// the new one.
			Object.Destroy(Object.FindObjectOfType<Collider>().gameObject);
			Assert.Equal(40f, ai.transform.position.y, 3);
			Assert.True((ai.transform.position - spawner.transform.position).magnitude <= 50);
			Assert.Equal(0f, ai.GetComponent<Rigidbody>().velocity.magnitude);
		}
		// The single ram counts in Ram; the two weapon hits count in UFO.
		Assert.Equal(1, PlayerPrefs.GetInt("Ram"));
		Assert.Equal(2, PlayerPrefs.GetInt("UFO"));
	}

	[Fact]
	public void ABombFollowsItsHeightThenExplodesAndPushesBodiesBehindIt()
	{
		Add<Camera>("Camera");
		Bomb bomb = Object.Instantiate(BombPrefab());
		bomb.transform.position = new Vector3(0, 100, 0);
		Frames(1);
		// At height 100, one frame sets pitch 2.08, marker alpha 0.6·e^-2 ≈ 0.081, marker height
		// 0.2 and marker width 150.
		Assert.Equal(2.08f, bomb.sound.pitch, 2);
		Assert.Equal(0.6f * Mathf.Exp(-2), bomb.bombPlace.material.color.a, 2);
		Assert.Equal(0.2f, bomb.bombPlace.transform.position.y, 3);
		Assert.Equal(150f, bomb.bombPlace.transform.localScale.x, 0);

		// With the bomb at the origin, bodies sit behind (z -10), in front (z +10) and far off (z
		// -60). Only the one behind is pushed, to -10000/45·0.02 ≈ -4.44 in z after one frame.
		bomb.transform.position = Vector3.zero;
		Rigidbody behind = Add<Rigidbody>("Behind");
		behind.transform.position = new Vector3(0, 0, -10);
		Rigidbody front = Add<Rigidbody>("Front");
		front.transform.position = new Vector3(0, 0, 10);
		Rigidbody far = Add<Rigidbody>("Far");
		far.transform.position = new Vector3(0, 0, -60);
		// The message carries null, so detonation must not depend on the collision argument.
		bomb.gameObject.SendMessage("OnCollisionEnter", null);
		Frames(1);
		Assert.Null(Object.FindObjectOfType<Bomb>());
		Object.Destroy(Object.FindObjectOfType<Collider>().gameObject);
		Assert.Equal(-10000f / 45 * 0.02f, behind.velocity.z, 3);
		Assert.Equal(0f, front.velocity.z);
		Assert.Equal(0f, far.velocity.z);

		bomb = Object.Instantiate(BombPrefab());
		// Placed below ground at y -2, the bomb explodes by itself in the first frame, and the
		// explosion appears at that height.
		bomb.transform.position = new Vector3(0, -2, 0);
		Frames(1);
		Assert.Null(Object.FindObjectOfType<Bomb>());
		Assert.Equal(-2f, Object.FindObjectOfType<Collider>().transform.position.y, 0);
	}

	[Fact]
	public void ABulletFliesWithItsTrailAndGoesBackToThePool()
	{
		Bullet bullet = Add<Bullet>("Bullet");
		bullet.trail = bullet.gameObject.AddComponent<LineRenderer>();
		bullet.dir = Vector3.right;
		// After one 0.1 s frame the bullet is at x 10 (100 units per second). Trail point 0 is at
		// the tip and point 9 lies strictly between start and tip.
		bullet.Run();
		Frames(1, 0.1f);
		Assert.Equal(10f, bullet.transform.position.x, 3);
		Assert.Equal(10f, bullet.trail.GetPosition(0).x, 3);
		Assert.InRange(bullet.trail.GetPosition(9).x, 0.1f, 9.9f);
		// A 3 s frame outlasts the bullet. It is deactivated rather than destroyed, so it can be
		// reused.
		Frames(1, 3f);
		Assert.False(bullet.gameObject.activeSelf);

		// Once reactivated, it deactivates again on hitting any object.
		bullet.gameObject.SetActive(true);
		Frames(1, 0.1f);
		bullet.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Wall") });
		Assert.False(bullet.gameObject.activeSelf);
	}
}
