/*
 * Small shared helpers: a float random, file name stripping, enum parsing by name, and creating
 * prefabs by name in the world or under a UI parent.
 */
using UnityEngine;
using System;
using System.IO;

public static class Globals
{
	public static float Random(float min, float max)
	{
		// UnityEngine.Random.Range with floats can return max itself.
		return UnityEngine.Random.Range(min, max)				;
	}
	
	/// <summary>
	/// "../Tilesets/Ground.tsx" gives "Ground".
	/// </summary>
	public static string StripPathAndFileExtension(string path)
	{
		return Path.GetFileNameWithoutExtension(path)			;
	}
	
	public static T GetEnumValue<T>(string name)
	{
		// Enum.Parse matches the name case-sensitively and throws on an unknown name.
		return (T)Enum.Parse(typeof(T), name)					;
	}
	
	public static GameObject CreateFromPrefabAt(string prefabName, Vector3 position)
	{
		GameObject obj = UnityEngine.Object.Instantiate(PrefabDB.GetPrefab(prefabName));
		obj.transform.position = position						;
		return obj												;
	}
	
	public static GameObject CreateParticlesOverUI(string prefabName, UIWidget inFrontOf, GameObject parent)
	{
		// The particles are parented under parent but placed at the widget's world position.
		GameObject particles = NGUITools.AddChild(parent, PrefabDB.GetPrefab(prefabName));
		particles.transform.position = inFrontOf.transform.position;
		return particles										;
	}
	
	public static void GarbageCollect()
	{
		GC.Collect()											;
	}
}
