using System.Collections.Generic;

/// <summary>
/// A Dictionary whose missing-key error names the dictionary and its owner.
/// </summary>
public class UberDictionary<K, V> : Dictionary<K, V>
{
	readonly string m_name	;
	readonly string m_owner	;
	
	public UberDictionary(string name, string owner)
	{
		m_name	= name		;
		m_owner	= owner		;
	}
	
	public new V this[K key]
	{
		get
		{
			V value;
			if (!TryGetValue(key, out value))
				throw new KeyNotFoundException("Key [" + key + "] not found in " + m_name + " of " + m_owner);
			return value	;
		}
		set { base[key] = value; }
	}
}
