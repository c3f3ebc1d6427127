// The start: a console program that plays Unity's part for the scripts of src/. It lays out the
// scenes (Scenes.cs), loads scene 0 and reads commands, one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Main boots scene 0, then hands each input line to Run, which does one command and then runs one
/// frame; a scene asked for with Application.LoadLevel is loaded at the start of that frame.
/// </summary>
public static class Host
{
	/// <summary>
	/// Engine.Frame scales this by Time.timeScale: at timeScale 0, frames still run Update, but
	/// delayed Invokes never come due.
	/// </summary>
	const float FrameSeconds = 0.02f;

	public static void Main()
	{
		// Invariant culture, so wait parses numbers and vectors print with a dot whatever the
		// machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.OutputEncoding = Encoding.UTF8;
		Boot();
		// Ends at the end of input, or after the command that made Application.Quit set
		// Engine.quit.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
		{
			Run(line);
		}
	}

	internal static void Boot()
	{
		Scenes.Register();
		Engine.Load(0);
	}

	/// <summary>
	/// Carries out one command, then runs one frame (wait runs its own frames).
	/// </summary>
	internal static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// The words are rejoined with single spaces: "click  My  Button" looks for "My Button".
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "wait":
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
				{
					Console.WriteLine($"wait takes a number of seconds, not \"{rest}\"");
					return;
				}
				// wait 1 runs 50 frames; wait 0.005 rounds to none.
				for (int i = 0; i < (int)Math.Round(seconds / FrameSeconds); i++)
				{
					Engine.Frame(FrameSeconds);
				}
				return;
			case "click":
				Click(rest);
				break;
			case "enter":
			case "exit":
			case "hit":
				if (words.Length != 3)
				{
					Console.WriteLine($"{words[0]} takes two object names");
					break;
				}
				Touch(words[0], words[1], words[2]);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine($"unknown command \"{words[0]}\": the commands are click, wait, enter, exit, hit and show");
				break;
		}
		// This frame also runs after commands that only printed an error; wait and blank lines
		// skip it.
		Engine.Frame(FrameSeconds);
	}

	static void Click(string name)
	{
		// Only objects active in hierarchy are searched, depth first from the roots, and the first
		// name match is taken.
		Selectable selectable = GameObject.Find(name)?.GetComponent<Selectable>();
		if (selectable == null)
		{
			Console.WriteLine($"no active button or toggle named \"{name}\"");
			return;
		}
		if (!selectable.interactable)
		{
			Console.WriteLine($"{name} is not interactable");
			return;
		}
		// The selection is set before the handler runs, so the handler can read the clicked object
		// from EventSystem.current.
		EventSystem.current.currentSelectedGameObject = selectable.gameObject;
		if (selectable is Toggle toggle)
		{
			// The toggle is flipped first, so the handler reads the new isOn.
			toggle.isOn = !toggle.isOn;
			Engine.Guard(() => toggle.onValueChanged?.Invoke(), name);
		}
		else
		{
			Engine.Guard(() => ((Button)selectable).onClick?.Invoke(), name);
		}
	}

	/// <summary>
	/// Two active objects with enabled colliders start or stop touching, or collide: each one's
	/// scripts get the message with the other's collider, or a Collision with the other.
	/// </summary>
	static void Touch(string command, string a, string b)
	{
		GameObject first = GameObject.Find(a), second = GameObject.Find(b);
		foreach ((GameObject gameObject, string name) in new[] { (first, a), (second, b) })
		{
			// Catches a missing object, a missing Collider and a disabled first Collider, and
			// returns before either object gets a message.
			if (gameObject?.GetComponent<Collider>() is not { enabled: true })
			{
				Console.WriteLine($"no active object named \"{name}\" with an enabled collider");
				return;
			}
		}
		string message = command == "enter" ? "OnTriggerEnter" : command == "exit" ? "OnTriggerExit" : "OnCollisionEnter";
		foreach ((GameObject self, GameObject other) in new[] { (first, second), (second, first) })
		{
			object argument = command == "hit" ? new Collision { gameObject = other } : other.GetComponent<Collider>();
			// Every Behaviour of the object gets the message, enabled or not, but none of its
			// children do; scripts without the method are skipped.
			foreach (Behaviour script in self.components.OfType<Behaviour>().ToList())
			{
				Engine.Send(script, message, argument);
			}
		}
	}

	static void Show()
	{
		Console.WriteLine($"scene {Application.loadedLevel}");
		foreach (Transform root in Engine.roots.ToList())
		{
			Show(root, 0);
		}
		Console.WriteLine($"Time.timeScale {Time.timeScale}, AudioListener.pause {AudioListener.pause}");
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => $"{p.Key}={p.Value}")));
	}

	static void Show(Transform t, int depth)
	{
		GameObject g = t.gameObject;
		// An inactive object hides its whole subtree.
		if (!g.activeSelf)
		{
			return;
		}
		string tag = g.tag == "Untagged" ? "" : $" [{g.tag}]";
		string[] states = g.components.Select(State).Where(s => s != "").ToArray();
		Console.WriteLine(new string(' ', 2 * depth) + g.name + tag + (states.Length > 0 ? ": " + string.Join(", ", states) : ""));
		foreach (Transform child in t.children.ToList())
		{
			Show(child, depth + 1);
		}
	}

	static string State(Component c)
	{
		// The first matching arm wins, so an AudioSource reports playing or stopped, never
		// disabled, and other Behaviours appear only when disabled.
		return c switch
		{
			Transform t => $"{Placed("at", t.position)} {Placed("turned", t.rotation.eulerAngles)}".Trim(),
			Text x => $"text \"{x.text}\"",
			Toggle x => $"toggle isOn={x.isOn} interactable={x.interactable}",
			Button x => $"button interactable={x.interactable}",
			Image x => $"image {x.color}",
			Renderer x => $"material {x.material?.name} {x.material?.color}",
			Scrollbar x => $"scrollbar value={x.value}",
			AudioSource x => x.isPlaying ? "audio playing" : "audio stopped",
			Rigidbody x => $"rigidbody isKinematic={x.isKinematic} useGravity={x.useGravity}",
			Collider x => x.enabled ? "" : "collider disabled",
			Behaviour x => x.enabled ? "" : $"{x.GetType().Name} disabled",
			_ => ""
		};
	}

	static string Placed(string word, Vector3 v)
	{
		// A zero vector gives "", which State trims away; (300, 0, -150) gives "at (300.00, 0.00,
		// -150.00)".
		return v.x == 0 && v.y == 0 && v.z == 0 ? "" : $"{word} {v}";
	}
}
