// A plain stand-in for the Unity engine's objects and components: no hierarchy, no physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool(Object exists)
		{
			// This only checks for null, unlike Unity, where a destroyed object also counts as
			// false.
			return !ReferenceEquals(exists, null);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localEulerAngles;

		/// <summary>
		/// With no parents, the local position is the world position here, unlike Unity.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public Quaternion rotation
		{
			get
			{
				float r = Mathf.PI / 360;
				float sx = MathF.Sin(localEulerAngles.x * r), cx = MathF.Cos(localEulerAngles.x * r);
				float sy = MathF.Sin(localEulerAngles.y * r), cy = MathF.Cos(localEulerAngles.y * r);
				float sz = MathF.Sin(localEulerAngles.z * r), cz = MathF.Cos(localEulerAngles.z * r);
				return new Quaternion { x = cy * sx * cz + sy * cx * sz, y = sy * cx * cz - cy * sx * sz, z = cy * cx * sz - sy * sx * cz, w = cy * cx * cz + sy * sx * sz };
			}
			set
			{
				float n = MathF.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				float x = value.x / n, y = value.y / n, z = value.z / n, w = value.w / n;
				localEulerAngles = Vector3.zero;
				Rotate(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)) * 180 / Mathf.PI, MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)) * 180 / Mathf.PI, MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)) * 180 / Mathf.PI);
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			// Angles are added per axis, unlike Unity, which composes the rotation in local space;
			// the two agree only for a turn about one axis.
			localEulerAngles = new Vector3(Wrap(localEulerAngles.x + xAngle), Wrap(localEulerAngles.y + yAngle), Wrap(localEulerAngles.z + zAngle));
		}

		static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}

		public void LookAt(Transform target)
		{
			float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			localEulerAngles = Vector3.zero;
			Rotate(-MathF.Atan2(dy, MathF.Sqrt(dx * dx + dz * dz)) * 180 / Mathf.PI, MathF.Atan2(dx, dz) * 180 / Mathf.PI, 0);
		}
	}

	public class Camera : Behaviour
	{
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume;
		public float pitch;
		public bool loop;
		public AudioClip clip;

		/// <summary>
		/// This stub only prints and ignores the delay, unlike Unity, which plays the clip.
		/// </summary>
		public void Play(ulong delay)
		{
			Console.WriteLine(name + ": play " + clip);
		}

		public void Stop()
		{
			Console.WriteLine(name + ": stop");
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine(name + ": play " + clip + " once");
		}
	}

	public class WheelCollider : Component
	{
		public float radius;
		public float rpm;
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
	}

	public class Collision
	{
		public Transform transform;
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName)
		{
		}
	}
}
