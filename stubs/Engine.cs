// Stand-in for Unity's player loop, which the host runs: scenes, frames of 1/60 s, Awake, Start, Update, coroutines and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public int afterFrame;
			public float dueTime;
		}

		public static void NewScene()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component component in go.components)
					component.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < System.Math.Round(seconds * 60); i++)
				Frame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				found.AddRange(go.GetComponents<MonoBehaviour>());
			return found;
		}

		static void Frame()
		{
			frame++;
			// Every frame here lasts exactly 1/60 s, whereas Unity's deltaTime and time follow
			// real elapsed time.
			Time.deltaTime = 1f / 60f;
			Time.time = frame / 60f;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.awoken && !behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					IEnumerator routine = behaviour.Call("Start") as IEnumerator;
					if (routine != null)
						StartCoroutine(behaviour, null, routine);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					behaviour.Call("Update");
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && frame > routine.afterFrame && Time.time + 0.0001f >= routine.dueTime)
				{
					if (routine.body == null)
					{
						routines.Remove(routine);
						routine.owner.Call(routine.name);
					}
					else
						Step(routine);
				}
			}
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.afterFrame = frame;
			routine.dueTime = wait == null ? 0 : Time.time + wait.seconds;
		}

		static Routine Add(MonoBehaviour owner, string name, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.name = name;
			routine.body = body;
			routines.Add(routine);
			return routine;
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			Step(Add(owner, name, body));
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			routines.RemoveAll(routine => routine.owner == owner && routine.body != null && routine.name == name);
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time)
		{
			Routine routine = Add(owner, methodName, null);
			routine.afterFrame = frame;
			routine.dueTime = Time.time + time;
		}
	}
}
