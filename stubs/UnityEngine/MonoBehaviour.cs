// Stand-in for the Unity engine (not Unity's code): MonoBehaviour with coroutines and InvokeRepeating.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();
		internal List<Repeat> repeats = new List<Repeat>();

		/// <summary>Runs the routine to its first yield at once.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Routine running = new Routine { body = routine };
			routines.Add(running);
			running.Step();
			return new Coroutine();
		}

		/// <summary>Calls the method by name; a result that is an IEnumerator runs as a coroutine.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Player.Call(this, methodName, null) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			repeats.Add(new Repeat { method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			repeats.RemoveAll(r => r.method == methodName);
		}

		internal override Component CloneFor()
		{
			MonoBehaviour copy = (MonoBehaviour)base.CloneFor();
			copy.awoken = copy.started = false;
			copy.routines = new List<Routine>();
			copy.repeats = new List<Repeat>();
			return copy;
		}

		internal void Tick()
		{
			foreach (Routine routine in routines.ToArray())
				if (routine.frame != Player.frameCount && Time.time >= routine.resumeAt) routine.Step();
			routines.RemoveAll(r => r.done);
			foreach (Repeat repeat in repeats.ToArray())
			{
				if (Time.time < repeat.next || !repeats.Contains(repeat)) continue;
				repeat.next += repeat.rate;
				Player.Call(this, repeat.method, null);
			}
		}

		internal class Routine
		{
			internal IEnumerator body;
			internal float resumeAt;
			internal int frame;
			internal bool done;

			internal void Step()
			{
				frame = Player.frameCount;
				if (!body.MoveNext()) { done = true; return; }
				WaitForSeconds wait = body.Current as WaitForSeconds;
				// Any yield other than WaitForSeconds resumes on the next frame, even a yielded
				// Coroutine, which in Unity waits until that coroutine has finished.
				resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
			}
		}

		internal class Repeat
		{
			internal string method;
			internal float next, rate;
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { }

	/// <summary>Counts scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
