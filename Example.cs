// Plays the engine's part: builds a small scene and runs its frames.
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Builds the player 6 units ahead on z with a collider, and an enemy whose head and avatar are
	/// its own transform. Start is called by hand, and every frame is then 0.1 s long.
	/// </summary>
	public static MSPSimpleIA_JS Scene()
	{
		GameObject player = new("PlayerJS");
		player.AddComponent<Collider>();
		player.transform.position = new(0, 0, 6);
		GameObject enemy = new("Enemy");
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<Animation>();
		MSPSimpleIA_JS ia = enemy.AddComponent<MSPSimpleIA_JS>();
		ia.IAHead = ia.Avatar = enemy.transform;
		ia.DeadBody = new("DeadBody");
		ia.Start();
		Time.deltaTime = Time.smoothDeltaTime = 0.1f;
		return ia;
	}

	public static void Main()
	{
		GameObject splat = new("Splat");
		splat.AddComponent<AutoDestruct>();
		MSPSimpleIA_JS enemy = Scene();
		enemy.OnDrawGizmos();
		// Runs until the enemy is destroyed, since the implicit bool turns false once its object's
		// destroy time is reached.
		while (enemy)
		{
			enemy.Update();
			enemy.Hit(5);
			Console.WriteLine($"{Time.time:0.0}s {enemy.transform.position} {enemy.animation.playing} health {enemy.IAHealth} splat {(bool)splat}");
			Time.time += 0.1f;
		}
		Console.WriteLine($"dead body at {GameObject.Find("DeadBody(Clone)").transform.position}");
	}
}
