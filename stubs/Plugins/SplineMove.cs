// Stand-in for the Simple Waypoint System's splineMove: moves its object along straight lines
// between world-space waypoints at speed; at the end it starts over when looping, else it stops
// and calls endOfPath, the end-of-path callback the scene wires.
using System;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public Vector3[] waypoints;
		public float speed = 10f;
		public bool loop;
		public Action endOfPath;
		int next = -1;
		bool paused;

		public void StartMove()
		{
			transform.position = waypoints[0];
			next = 1;
			paused = false;
		}

		public void Stop()
		{
			next = -1;
		}

		/// <summary>
		/// Pauses for seconds, or until Resume when seconds is 0.
		/// </summary>
		public void Pause(float seconds)
		{
			paused = true;
			if (seconds > 0f)
				Invoke("Resume", seconds);
		}

		public void Resume()
		{
			paused = false;
		}

		void Update()
		{
			if (next < 0 || paused)
				return;
			Vector3 way = waypoints[next] - transform.position;
			float step = speed * Time.deltaTime;
			if (way.magnitude > step)
			{
				transform.position = transform.position + way * (step / way.magnitude);
				return;
			}
			transform.position = waypoints[next];
			if (++next < waypoints.Length)
				return;
			if (loop)
				StartMove();
			else
			{
				next = -1;
				if (endOfPath != null)
					endOfPath();
			}
		}
	}
}
