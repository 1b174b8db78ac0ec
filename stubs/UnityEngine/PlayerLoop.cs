// Stand-in for the Unity engine's player loop and scene. The engine cannot run here: the program
// (or a test) calls RunFrame to play one frame, and SendApplicationPause for a pause or resume.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Object> s_pendingDestroys = new List<Object>();

		internal static void Register(GameObject go) { s_objects.Add(go); }
		internal static GameObject[] SceneObjects() { return s_objects.ToArray(); }
		internal static void QueueDestroy(Object obj) { s_pendingDestroys.Add(obj); }

		static IEnumerable<Behaviour> Running()
		{
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_components.ToArray())
					if (c is Behaviour b && b.enabled && !b.m_destroyed && b.gameObject.activeInHierarchy)
						yield return b;
			}
		}

		/// <summary>
		/// One frame: Start for components that have not started, Update, LateUpdate, then the
		/// destroys asked for.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (Behaviour b in Running())
			{
				if (b.m_started)
					continue;
				b.m_started = true;
				b.Send("Start");
			}
			foreach (Behaviour b in Running())
				if (b.m_started)
					b.Send("Update");
			foreach (Behaviour b in Running())
				if (b.m_started)
					b.Send("LateUpdate");
			ProcessDestroys();
		}

		public static void SendApplicationPause(bool paused)
		{
			foreach (Behaviour b in Running())
				b.Send("OnApplicationPause", paused);
		}

		/// <summary>
		/// Unloads the scene: every object is destroyed, as on loading a new scene.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject go in SceneObjects())
				if (go.transform.parent == null)
					s_pendingDestroys.Add(go);
			ProcessDestroys();
		}

		static void ProcessDestroys()
		{
			while (s_pendingDestroys.Count > 0)
			{
				Object obj = s_pendingDestroys[0];
				s_pendingDestroys.RemoveAt(0);
				if (obj is GameObject go)
					DestroyGameObject(go);
				else if (obj is Component c)
					DestroyComponent(c);
			}
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.m_destroyed)
				return;
			foreach (Transform child in go.transform.m_children.ToArray())
				DestroyGameObject(child.gameObject);
			foreach (Component c in go.m_components.ToArray())
				DestroyComponent(c);
			go.transform.SetParentLocal(null);
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_destroyed)
				return;
			if (c is Behaviour b && b.m_awoken)
			{
				if (b.enabled && b.gameObject.activeInHierarchy)
					b.Send("OnDisable");
				b.Send("OnDestroy");
			}
			c.m_destroyed = true;
			c.gameObject.m_components.Remove(c);
		}
	}
}
