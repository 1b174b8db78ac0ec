// Stand-in for the Unity engine's Transform. Positions add up along the parents (a parent's rotation
// and scale are not applied); rotation is kept as Euler angles, there being no renderer.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_localEuler;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position, as the engine does.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 world = position;
				SetParentLocal(value);
				position = world;
			}
		}

		internal void SetParentLocal(Transform value)
		{
			if (m_parent != null)
				m_parent.m_children.Remove(this);
			m_parent = value;
			if (value != null)
				value.m_children.Add(this);
		}

		internal void CopyLocalFrom(Transform other)
		{
			localPosition = other.localPosition;
			localScale = other.localScale;
			m_localEuler = other.m_localEuler;
		}

		public int childCount { get { return m_children.Count; } }
		public Transform GetChild(int index) { return m_children[index]; }

		/// <summary>
		/// Euler angles in 0..360.
		/// </summary>
		public Vector3 localEulerAngles
		{
			get { return m_localEuler; }
			set { m_localEuler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 eulerAngles
		{
			get { return m_parent == null ? m_localEuler : Wrap3(m_parent.eulerAngles + m_localEuler); }
			set { localEulerAngles = m_parent == null ? value : value - m_parent.eulerAngles; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(m_localEuler.x, m_localEuler.y, m_localEuler.z); }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles = m_localEuler + new Vector3(xAngle, yAngle, zAngle);
		}

		static Vector3 Wrap3(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }

		static float Wrap(float degrees)
		{
			degrees %= 360f;
			return degrees < 0f ? degrees + 360f : degrees;
		}
	}
}
