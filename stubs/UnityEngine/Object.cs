// Stand-in for the Unity engine's UnityEngine.Object: names, Unity's null rule for destroyed objects,
// Destroy, Instantiate and FindObjectOfType over the objects the stand-in's scene holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool m_destroyed;

		/// <summary>
		/// Unity's rule: a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.m_destroyed;
			bool bNull = b is null || b.m_destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Takes effect after the current frame's updates.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
				PlayerLoop.QueueDestroy(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in PlayerLoop.SceneObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_components)
					if (c is T found)
						return found;
			}
			return null;
		}

		/// <summary>
		/// Clones a GameObject (or a component's GameObject) with its children and components, and
		/// re-points references to objects inside the original at their copies.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneHierarchy(source, null, map);
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					RepointFields(c, map);
			copy.transform.localPosition = source.transform.position;
			copy.ActivateNew();
			return (T)map[original];
		}

		static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.CopyLocalFrom(source.transform);
			if (parent != null)
				copy.transform.SetParentLocal(parent);
			foreach (Component c in source.m_components)
			{
				if (c is Transform)
					continue;
				Component clone = c.CloneFor(copy);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.m_children)
				CloneHierarchy(child.gameObject, copy.transform, map);
			return copy;
		}

		static void RepointFields(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && !(o is null) && map.TryGetValue(o, out Object mapped))
						f.SetValue(c, mapped);
					else if (value is IList list)
					{
						IList copyList = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(f.FieldType, list);
						for (int i = 0; i < copyList.Count; i++)
							if (copyList[i] is Object io && !(io is null) && map.TryGetValue(io, out Object m))
								copyList[i] = m;
						f.SetValue(c, copyList);
					}
				}
			}
		}

		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && m_destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }
	}
}
