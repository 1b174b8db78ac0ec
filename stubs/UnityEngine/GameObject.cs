// Stand-in for the Unity engine's GameObject: a named node of the scene with a transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		Transform m_transform;
		bool m_activeSelf = true;

		public GameObject() : this("New Game Object") {}

		public GameObject(string name) : this(name, true) {}

		internal GameObject(string name, bool activeSelf)
		{
			this.name = name;
			m_activeSelf = activeSelf;
			m_transform = new Transform();
			m_transform.Attach(this);
			PlayerLoop.Register(this);
		}

		public Transform transform { get { return m_transform; } }
		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_destroyed || !m_activeSelf)
					return false;
				Transform parent = m_transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		/// <summary>
		/// Sends OnEnable (after a first Awake) or OnDisable down the hierarchy whose activity
		/// changes.
		/// </summary>
		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
				return;
			bool was = activeInHierarchy;
			m_activeSelf = value;
			if (was != activeInHierarchy)
				PropagateActivation(activeInHierarchy);
		}

		internal void ActivateNew()
		{
			if (activeInHierarchy)
				PropagateActivation(true);
		}

		void PropagateActivation(bool active)
		{
			foreach (Component c in m_components.ToArray())
				if (c is Behaviour b)
					b.ActivationChanged(active);
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.gameObject.m_activeSelf)
					child.gameObject.PropagateActivation(active);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in m_components)
				if (c is T found && !c.m_destroyed)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			if (c is Behaviour b && activeInHierarchy)
				b.ActivationChanged(true);
			return c;
		}
	}
}
