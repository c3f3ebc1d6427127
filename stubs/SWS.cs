// Stands in for Simple Waypoint System's splineMove (outside code): it moves its object forward,
// along the way it faces, each frame unless paused.
using System;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		float speed = 5;
		bool paused;

		/// <summary>
		/// 0 holds the object until Resume; more resumes it after that many seconds.
		/// </summary>
		public void Pause(float seconds)
		{
			paused = true;
			if (seconds > 0)
			{
				Invoke("Resume", seconds);
			}
		}

		public void Resume()
		{
			paused = false;
		}

		void Update()
		{
			if (!paused)
			{
				Vector3 p = transform.position;
				float yaw = transform.rotation.eulerAngles.y * MathF.PI / 180, step = speed * Time.deltaTime;
				transform.position = new Vector3(p.x + MathF.Sin(yaw) * step, p.y, p.z + MathF.Cos(yaw) * step);
			}
		}
	}
}
