// Stand-in for the Unity engine (not Unity's code): the base of every engine object, with
// Unity's null rule for destroyed objects, Destroy, Instantiate and DontDestroyOnLoad.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		/// <summary>Removes the object at the end of the frame: a GameObject with its children and components.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Player.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keptOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		/// <summary>An active clone named after the original, with its children and components (fields copied by value).</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone(null);
			clone.name = source.name + "(Clone)";
			clone.activeSelf = true;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Player.AwakeAll(clone);
			if (original is Component) return clone.GetComponent(original.GetType());
			return clone;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Player.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}
}
