// Stands in for the Unity engine's UI, EventSystems and AI modules: the members that the scripts
// of src/ call, and a button's or toggle's wired calls for the console host to press.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = Color.white;
	}

	public class Selectable : Component
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		internal Action onClick;
	}

	public class Toggle : Selectable
	{
		public bool isOn;
		internal Action onValueChanged;
	}

	public class Scrollbar : Component
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Component
	{
		public static EventSystem current;

		public GameObject currentSelectedGameObject { get; internal set; }

		public EventSystem()
		{
			current = this;
		}
	}
}

namespace UnityEngine.AI
{
	/// <summary>
	/// There is no navmesh here: the agent moves straight toward its destination at its speed.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update()
		{
			if (destination is Vector3 to)
			{
				Vector3 from = transform.position;
				float left = Vector3.Distance(from, to), step = Math.Min(speed * Time.deltaTime, left);
				float f = left > 0 ? step / left : 0;
				transform.position = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
			}
		}
	}
}
