using UnityEngine;
using System.Collections.Generic;

//Esta clase crea un diccionario de dos claves y un valor.
public class MultiKeyDictionary<T1, T2, T3> :  Dictionary<T1, Dictionary<T2, T3>>{
	/// <summary>
	/// Reading a missing key adds an empty inner dictionary, so lookups create entries.
	/// </summary>
	public new Dictionary<T2, T3> this[T1 key]{
		get{
			if (!this.ContainsKey(key))
				this.Add(key, new Dictionary<T2, T3>());
			Dictionary<T2, T3> tmp;
			this.TryGetValue(key, out tmp);
			return tmp;
		}
		
	}
	
	/// <summary>
	/// Adds nothing, and returns false when key1 is absent.
	/// </summary>
	public bool ContainsKey(T1 key1, T2 key2){
		Dictionary<T2, T3> tmp;
		this.TryGetValue(key1, out tmp);
		if (tmp == null)
			return false;
		return tmp.ContainsKey(key2);
	}
};
