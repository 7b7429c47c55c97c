/*
 * Drives the enemy from Example.Scene frame by frame with a fixed 0.1 s step and checks its
 * movement, animation, damage dealt and taken, death and gizmo. The constructor clears the shared
 * static scene and clock before each test. Frames alternates Update with advancing Time.time, and
 * a Receiver on the player totals the power of each Hit it gets.
 */
using UnityEngine;
using Xunit;

public class Receiver : MonoBehaviour
{
	public int taken;
	public void Hit(int power) => taken += power;
}

public class JobTests
{
	MSPSimpleIA_JS enemy;
	Receiver player;

	public JobTests()
	{
		GameObject.scene.Clear();
		Time.time = 0;
		enemy = Example.Scene();
		player = GameObject.Find("PlayerJS").AddComponent<Receiver>();
	}

	void Frames(int count)
	{
		for (int i = 0; i < count; i++, Time.time += 0.1f)
			enemy.Update();
	}

	[Fact]
	public void AutoDestructRemovesItsObjectAfterTheDelay()
	{
		GameObject splat = new("Splat");
		splat.AddComponent<AutoDestruct>();
		Time.time = 0.9f;
		Assert.True(splat);
		Time.time = 1.1f;
		Assert.False(splat);
	}

	[Fact]
	public void ChaseNeedsSightThenWalksToWhereThePlayerWasLastSeen()
	{
		enemy.IAHead = new GameObject("Head").transform;
		enemy.IAHead.position = new(0, 1, 0);
		GameObject wall = new("Wall");
		wall.AddComponent<Collider>();
		// Sits on the line from the head at (0,1,0) to the player at (0,0,6), so a ray between
		// them meets the wall's radius 0.5 sphere first.
		wall.transform.position = new(0, 0.5f, 3);
		Frames(1);
		Assert.Equal(0, enemy.transform.position.Z);
		// With no delay the wall is dead at once, so its collider fails the raycast's alive check
		// on the next frame.
		MonoBehaviour.Destroy(wall);
		Frames(1);
		Assert.Equal("PWalk2W", enemy.animation.playing);
		player.transform.position = new(0, 0, 20);
		Frames(12);
		Assert.Equal(4.5f, enemy.transform.position.Z);
		Assert.Equal(0, player.taken);
	}

	[Fact]
	public void StrikesThePlayerWithinReach()
	{
		Frames(13);
		Assert.Equal(4.5f, enemy.transform.position.Z);
		Assert.Equal("PIdle2Shoot", enemy.animation.playing);
		Assert.Equal(8, player.taken);
	}

	[Fact]
	public void HitsWaitForTheCooldownAndDeathLeavesADeadBody()
	{
		enemy.Hit(5);
		enemy.Hit(5);
		Assert.Equal(10, enemy.IAHealth);
		Frames(12);
		enemy.Hit(10);
		Assert.False(enemy);
		Assert.True(GameObject.Find("DeadBody(Clone)"));
	}

	[Fact]
	public void GizmoIsASphereJustAheadOfTheEnemy()
	{
		StringWriter output = new();
		Console.SetOut(output);
		enemy.OnDrawGizmos();
		Assert.Contains("<0, 0, 0.25>, radius 0.25", output.ToString());
	}
}
