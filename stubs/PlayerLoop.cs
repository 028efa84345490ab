// Stand-in for the Unity engine's player loop: it calls the scripts' Awake, Start and Update, runs
// coroutines, InvokeRepeating and tweens frame by frame on its own clock, and clicks buttons.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal const float step = 0.02f;
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<DG.Tweening.Tweener> tweens = new List<DG.Tweening.Tweener>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public float next, rate;
		}

		internal static void Add(Component component)
		{
			if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
		}

		static void Call(MonoBehaviour behaviour, string message)
		{
			behaviour.GetType().GetMethod(message, Any, null, System.Type.EmptyTypes, null)?.Invoke(behaviour, null);
		}

		static bool Live(MonoBehaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		/// <summary>Empties the scene and the clock, for a new scene.</summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			tweens.Clear();
			Time.time = 0;
			EventSystem.current = null;
		}

		/// <summary>One frame: Awake, Start, Update, coroutines, InvokeRepeating, then tweens.</summary>
		public static void Frame()
		{
			Time.deltaTime = step;
			Time.time += step;
			for (int i = 0; i < behaviours.Count; i++)
			{
				if (!behaviours[i].awoken && Live(behaviours[i]))
				{
					behaviours[i].awoken = true;
					Call(behaviours[i], "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.awoken && !behaviour.started && Live(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour.started && Live(behaviour)) Call(behaviour, "Update");
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!Live(coroutine.owner)) coroutine.done = true;
				else if (Time.time >= coroutine.resumeAt) coroutine.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (Time.time >= invocation.next && Live(invocation.owner))
				{
					invocation.next += invocation.rate;
					invocation.method.Invoke(invocation.owner, null);
				}
			}
			foreach (DG.Tweening.Tweener tween in tweens.ToArray())
			{
				tween.Advance(step);
			}
			behaviours.RemoveAll(b => b.destroyed);
		}

		/// <summary>
		/// Runs frames until nothing but repeating work (Update, InvokeRepeating) is pending: the
		/// game then waits for the player.
		/// </summary>
		public static void RunUntilIdle(int maxFrames = 100000)
		{
			do
			{
				Frame();
			}
			while (--maxFrames > 0 && (coroutines.Count > 0 || tweens.Count > 0 || behaviours.Any(b => !b.started && Live(b))));
		}

		/// <summary>Clicks the shown button of that name, as a tap does; false where none is shown.</summary>
		public static bool Click(string name)
		{
			Button button = (Button)Object.FindObjectsOfType(typeof(Button)).FirstOrDefault(b => b.name == name);
			if (button == null) return false;
			if (EventSystem.current != null) EventSystem.current.currentSelectedGameObject = button.gameObject;
			button.onClick.Invoke();
			return true;
		}

		/// <summary>Ends the run as quitting the player does: PlayerPrefs are written.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
		}
	}
}
