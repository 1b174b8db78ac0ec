// Stand-in for the Unity engine's Android bridge. The Android activity is a device and a payment
// service: every call is recorded in Calls and printed. It never pays: no purchase result comes back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static readonly List<string> Calls = new List<string>();

		readonly string m_className;

		public AndroidJavaObject(string className) { m_className = className; }

		public void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(", ", args) + ")";
			Calls.Add(call);
			Debug.Log("Android " + m_className + "." + call);
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(m_className + "." + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) {}
	}
}
