using UnityEngine;

/// <summary>
/// The scene's object of type T, else a new one.
/// </summary>
public static class Singleton<T> where T : MonoBehaviour
{
	static T s_instance	;
	
	public static T Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = Object.FindObjectOfType<T>();
			if (s_instance == null)
				s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return s_instance	;
		}
	}
}
