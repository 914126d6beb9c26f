// Stand-in for Unity's built-in components (audio, animation, camera, physics, navigation), its statics and UnityEngine.UI.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true here, unlike Unity, where it turns false once the clip ends.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public override string ToString()
		{
			return base.ToString() + (isPlaying ? " playing" : " stopped") + (mute ? " muted" : "");
		}
	}

	public class Animator : Behaviour
	{
		SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();

		/// <summary>
		/// The trigger stays set here, whereas in Unity a transition that uses it resets it.
		/// </summary>
		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public void SetFloat(string name, float value)
		{
			parameters[name] = value;
		}

		public bool GetBool(string name)
		{
			return parameters.ContainsKey(name) && parameters[name] is bool && (bool)parameters[name];
		}

		public int GetInteger(string name)
		{
			return parameters.ContainsKey(name) ? (int)parameters[name] : 0;
		}

		public float GetFloat(string name)
		{
			return parameters.ContainsKey(name) ? (float)parameters[name] : 0;
		}

		public override string ToString()
		{
			string text = base.ToString();
			foreach (KeyValuePair<string, object> parameter in parameters)
				text += string.Format(CultureInfo.InvariantCulture, " {0}={1}", parameter.Key, parameter.Value);
			return text;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				// Any camera tagged MainCamera counts here; Unity returns only an enabled one.
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		public Vector3 velocity;

		/// <summary>
		/// The force goes straight into velocity here, ignoring mass and time, unlike Unity.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force;
		}

		public override string ToString()
		{
			return "Rigidbody " + constraints + " velocity " + velocity + (useGravity ? " gravity" : "");
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;

		public override string ToString()
		{
			return base.ToString() + (isTrigger ? " trigger" : "");
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	public class NavMeshAgent : Behaviour
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory here, unlike Unity, which saves them between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";

		public override string ToString()
		{
			return base.ToString() + " \"" + text + "\"";
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;

		public override string ToString()
		{
			return base.ToString() + (interactable ? " interactable" : " not interactable");
		}
	}
}
