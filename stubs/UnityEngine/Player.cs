// Stand-in for the Unity engine (not Unity's code): the host API that plays the engine's part.
// It holds the scene list in build order, loads scenes, steps frames and takes input for the next
// frame. No rendering and no physics solver: collisions are delivered by the host with Enter,
// Exit and Collide.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<string> labels = new List<string>();
		internal static int frameCount;
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static bool building;
		static int pendingLevel = -1;

		/// <summary>The OnGUI labels of the last frame.</summary>
		public static string[] Labels { get; private set; } = new string[0];

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

		/// <summary>Destroys every object and forgets the scenes, the clocks and the input.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) Dispose(o);
			objects.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			pendingLevel = -1;
			Labels = new string[0];
			Time.Reset();
			Input.Reset();
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= scenes.Count) Debug.Log("Level " + index + " couldn't be loaded: it is not in the scene list");
			else pendingLevel = index;
		}

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the scene is built, then every Awake runs in creation order.</summary>
		public static void Load(int index)
		{
			foreach (GameObject o in objects.ToList())
				if (!IsKept(o)) { objects.Remove(o); Dispose(o); }
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Time.timeSinceLevelLoad = 0f;
			int first = objects.Count;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject o in objects.Skip(first).ToList())
				foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour>()) Awake(behaviour);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Mathf.RoundToInt(seconds / 0.02f); i++) Frame();
		}

		/// <summary>One frame: FixedUpdate and physics, Update, coroutines and invokes, OnGUI, the destroy queue, then a pending load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.Advance();
			Input.Latch();
			foreach (MonoBehaviour b in Live()) Awake(b);
			foreach (MonoBehaviour b in Live())
				if (!b.started && b.enabled && IsLive(b)) { b.started = true; Call(b, "Start", null); }
			if (Time.deltaTime > 0f)
			{
				Send("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			Send("Update");
			foreach (MonoBehaviour b in Live()) if (IsLive(b)) b.Tick();
			labels = new List<string>();
			Send("OnGUI");
			Labels = labels.ToArray();
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		public static void SetMouse(Vector3 position, bool pressed) { Input.nextPosition = position; Input.nextHeld = pressed; }
		public static void PressKey(KeyCode key) { Input.nextKeys.Add(key); }
		public static void SetTouches(params Touch[] touches) { Input.nextTouches = touches; }

		/// <summary>A's collider enters B's: both get OnTriggerEnter with the other's collider.</summary>
		public static void Enter(GameObject a, GameObject b) { Deliver("OnTriggerEnter", a, b.collider, b, a.collider); }
		public static void Exit(GameObject a, GameObject b) { Deliver("OnTriggerExit", a, b.collider, b, a.collider); }
		public static void Collide(GameObject a, GameObject b) { Deliver("OnCollisionEnter", a, new Collision(b), b, new Collision(a)); }

		static void Deliver(string message, GameObject a, object forA, GameObject b, object forB)
		{
			if (a) a.SendMessage(message, forA);
			if (b) b.SendMessage(message, forB);
		}

		internal static void AwakeAll(GameObject go)
		{
			if (building) return;
			foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>()) Awake(behaviour);
			foreach (Transform child in go.transform) AwakeAll(child.gameObject);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken || !IsLive(b)) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		/// <summary>Calls a method by name whatever its access, with the argument or with none.</summary>
		internal static object Call(Component target, string methodName, object arg)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
				if (method == null) continue;
				try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { arg }); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			return null;
		}

		static void Send(string methodName)
		{
			foreach (MonoBehaviour b in Live())
				if (b.enabled && IsLive(b)) Call(b, methodName, null);
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		}

		static bool IsLive(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static bool IsKept(GameObject o)
		{
			return o.keptOnLoad || (o.transform.parent != null && IsKept(o.transform.parent.gameObject));
		}

		static void DestroyNow(Object target)
		{
			if (target.destroyed) return;
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null))
			{
				Component component = (Component)target;
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			Dispose(go);
		}

		static void Dispose(GameObject go)
		{
			foreach (Transform child in go.transform) Dispose(child.gameObject);
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
		}
	}
}
