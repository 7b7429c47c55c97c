// A plain stand-in for the Unity engine: only what src/ and Example.cs call.
global using Vector2 = System.Numerics.Vector2;
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;

namespace UnityEngine;

public static class UnityNames
{
	extension(Vector2 v)
	{
		public float y => v.Y;
		public float magnitude => v.Length();
	}

	extension(Vector3 v)
	{
		public float x => v.X;
		public float y => v.Y;
		public float z => v.Z;
	}

	extension(Quaternion)
	{
		// Only turns about the up axis, by the angle of forward's x and z, whereas Unity's
		// LookRotation also tilts toward forward's y.
		public static Quaternion LookRotation(Vector3 forward, Vector3 up) => Quaternion.CreateFromAxisAngle(up, MathF.Atan2(forward.X, forward.Z));
	}
}

public static class Time { public static float time, deltaTime, smoothDeltaTime; }

public class Object
{
	public string name;
	float? destroyTime;

	protected virtual bool alive => !(Time.time >= destroyTime);
	public static implicit operator bool(Object o) => o != null && o.alive;
	/// <summary>
	/// Only records a destroy time, so with no delay the object counts as gone at once, whereas
	/// Unity destroys it after the current frame's updates.
	/// </summary>
	public static void Destroy(Object obj, float delay = 0) => obj.destroyTime = Time.time + delay;

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject clone = new(original.name + "(Clone)");
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		return clone;
	}
}

public class GameObject : Object
{
	internal static List<GameObject> scene = new();
	internal List<Component> components = new();
	public Transform transform;

	public GameObject(string name)
	{
		this.name = name;
		scene.Add(this);
		transform = AddComponent<Transform>();
	}

	public static GameObject Find(string name) => scene.Find(o => o && o.name == name);

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new() { gameObject = this };
		components.Add(component);
		typeof(T).GetMethod("Awake")?.Invoke(component, null);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
	public Collider collider => gameObject.GetComponent<Collider>();
	public Animation animation => gameObject.GetComponent<Animation>();

	protected override bool alive => gameObject;

	public void SendMessage(string methodName, object value, SendMessageOptions options)
	{
		foreach (Component component in gameObject.components)
			component.GetType().GetMethod(methodName)?.Invoke(component, [value]);
	}
}

public class MonoBehaviour : Component {}

public class Transform : Component
{
	public Vector3 position;
	public Quaternion rotation = Quaternion.Identity;
	public Vector3 up => TransformDirection(Vector3.UnitY);
	public Vector3 TransformDirection(Vector3 direction) => Vector3.Transform(direction, rotation);
	public Vector3 TransformPoint(Vector3 position) => this.position + TransformDirection(position);
}

public enum ForceMode { VelocityChange }
public enum SendMessageOptions { DontRequireReceiver }

public class Rigidbody : Component
{
	public float mass = 1;
	/// <summary>
	/// Does nothing here, so the body never moves, whereas Unity changes the rigidbody's velocity.
	/// </summary>
	public void AddForce(Vector3 force, ForceMode mode) {}
}

public class Collider : Component {}

public struct RaycastHit { public Vector3 point; public Collider collider; }

public static class Physics
{
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
	{
		hit = new();
		direction = Vector3.Normalize(direction);
		foreach (GameObject o in GameObject.scene)
		{
			Collider collider = o.GetComponent<Collider>();
			Vector3 toCenter = o.transform.position - origin;
			float along = Vector3.Dot(toCenter, direction);
			// Colliders are spheres of radius 0.5; NaN where the ray misses
			float distance = along - MathF.Sqrt(0.25f - toCenter.LengthSquared() + along * along);
			if (collider && distance >= 0 && distance <= maxDistance)
			{
				maxDistance = distance;
				hit.point = origin + direction * distance;
				hit.collider = collider;
			}
		}
		return hit.collider != null;
	}
}

public class Animation : Component
{
	public string playing;
	Dictionary<string, AnimationState> states = new();

	public void CrossFade(string clip) => playing = clip;
	/// <summary>
	/// Creates a state for any clip name, whereas Unity gives null for a clip it lacks.
	/// </summary>
	public AnimationState this[string clip] => states.TryGetValue(clip, out AnimationState state) ? state : states[clip] = new();
}

public class AnimationState { public float speed = 1; }

public enum Color { red, white }

public static class Debug
{
	public static void DrawLine(Vector3 start, Vector3 end, Color color) => Console.WriteLine($"{color} line {start} to {end}");
}

public static class Gizmos
{
	public static Color color;
	public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"{color} wire sphere at {center}, radius {radius}");
}
