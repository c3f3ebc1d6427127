// Stands in for the Unity engine's player loop: scenes by build index, the messages that it sends
// to scripts by name (OnEnable, Start, Update), Invoke on scaled time, and the console's error line.
// The console host registers the scenes and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static int loaded = -1, pending = -1;
		internal static bool quit;
		static bool building;
		static double clock;
		static readonly List<(double at, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();

		/// <summary>
		/// Replaces the loaded scene's objects and pending invokes with the scene that the builder
		/// lays out, then sends OnEnable once every field is set.
		/// </summary>
		internal static void Load(int index)
		{
			roots.Clear();
			invokes.Clear();
			pending = -1;
			loaded = index;
			building = true;
			scenes[index]();
			building = false;
			foreach (Behaviour b in Behaviours(roots))
			{
				Send(b, "OnEnable");
			}
		}

		/// <summary>
		/// The objects active in hierarchy below and with the given ones, or every object.
		/// </summary>
		internal static IEnumerable<GameObject> Objects(IEnumerable<Transform> from, bool activeOnly = true)
		{
			foreach (Transform t in from.ToList())
			{
				if (!activeOnly || t.gameObject.activeSelf)
				{
					yield return t.gameObject;
					foreach (GameObject child in Objects(t.children, activeOnly))
					{
						yield return child;
					}
				}
			}
		}

		static List<Behaviour> Behaviours(IEnumerable<Transform> from)
		{
			return Objects(from).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();
		}

		/// <summary>
		/// Sends OnEnable to the enabled scripts of an object that has just become active in
		/// hierarchy and of its children, or to one script that has just been enabled.
		/// </summary>
		internal static void Enabled(GameObject gameObject, Behaviour only = null)
		{
			if (building)
			{
				return;
			}
			foreach (Behaviour b in only == null ? Behaviours(new[] { gameObject.transform }) : new List<Behaviour> { only })
			{
				Send(b, "OnEnable");
			}
		}

		internal static void Frame(float seconds)
		{
			if (pending >= 0)
			{
				Load(pending);
			}
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (Behaviour b in Behaviours(roots))
			{
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (Behaviour b in Behaviours(roots))
			{
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					Send(b, "Update");
				}
			}
			for (var due = Due(); due.target != null; due = Due())
			{
				invokes.Remove(due);
				if (!Send(due.target, due.method))
				{
					Console.WriteLine($"Trying to Invoke method: {due.target.GetType().Name}.{due.method} couldn't be called.");
				}
			}
		}

		static (double at, MonoBehaviour target, string method) Due()
		{
			return invokes.Where(i => i.at <= clock).OrderBy(i => i.at).FirstOrDefault();
		}

		internal static void Invoke(MonoBehaviour target, string method, float time)
		{
			invokes.Add((clock + time, target, method));
		}

		/// <summary>
		/// Calls the named method, private or public, if the script has one. An exception in it is
		/// printed, as Unity's console prints it, and the caller goes on.
		/// </summary>
		internal static bool Send(Behaviour target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				Guard(() => method.Invoke(target, args), $"{target.GetType().Name}.{message}");
			}
			return method != null;
		}

		internal static void Guard(Action action, string where)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine($"{cause.GetType().Name}: {cause.Message} (in {where})");
			}
		}
	}
}
