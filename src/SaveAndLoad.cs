/*
 * Save and Load both walk every behaviour in the scene, ask SavedFields which fields qualify, and
 * build the same key from the type's and the field's names. Floats and strings keep their own
 * PlayerPrefs kinds, while ints, bools and enums are all stored as ints and converted back on
 * Load. Instance finds the component that hosts this, or makes one.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Keeps the game state in PlayerPrefs: for each [Serializable] behaviour of the scene, its public
/// or [SerializeField] fields of int, float, bool, string or enum type that carry no
/// [DoNotSerialize], keyed by the type's and the field's names.
/// </summary>
public class SaveAndLoad : MonoBehaviour
{
	private static SaveAndLoad _myPrivateInstance;

	public static SaveAndLoad Instance
	{
		get
		{
			if(_myPrivateInstance == null)
			{
				_myPrivateInstance = FindObjectOfType<SaveAndLoad>();

				// When no component is found by type, the lookup falls back to an object named
				// SaveAndLoad, or creates that object and adds the component.
				if(_myPrivateInstance == null)
				{
					GameObject go = GameObject.Find("SaveAndLoad");
					if(go == null)
					{
						go = new GameObject("SaveAndLoad");
						_myPrivateInstance = go.AddComponent<SaveAndLoad>();
					}
					else
					{
						_myPrivateInstance = go.GetComponent<SaveAndLoad>();
					}
				}
			}
			return _myPrivateInstance;
		}
	}

	public void Save()
	{
		foreach(MonoBehaviour mb in FindObjectsOfType<MonoBehaviour>())
		{
			foreach(FieldInfo f in SavedFields(mb))
			{
				// Behaviours of the same type share this key, so on Save the last one found
				// decides the stored value, and on Load they all get it.
				string key = mb.GetType().Name + "." + f.Name;
				object value = f.GetValue(mb);
				// The final branch relies on Convert.ToInt32, which turns true into 1 and an enum
				// into its numeric value, so ItemType.Stone is stored as 1.
				if(f.FieldType == typeof(float))
					PlayerPrefs.SetFloat(key, (float)value);
				else if(f.FieldType == typeof(string))
					PlayerPrefs.SetString(key, (string)value);
				else
					PlayerPrefs.SetInt(key, Convert.ToInt32(value));
			}
		}
		PlayerPrefs.Save();
	}

	public void Load()
	{
		foreach(MonoBehaviour mb in FindObjectsOfType<MonoBehaviour>())
		{
			foreach(FieldInfo f in SavedFields(mb))
			{
				string key = mb.GetType().Name + "." + f.Name;
				// A key that was never saved leaves the field with its current value.
				if(!PlayerPrefs.HasKey(key))
					continue;
				if(f.FieldType == typeof(float))
					f.SetValue(mb, PlayerPrefs.GetFloat(key));
				else if(f.FieldType == typeof(string))
					f.SetValue(mb, PlayerPrefs.GetString(key));
				else if(f.FieldType == typeof(bool))
					f.SetValue(mb, PlayerPrefs.GetInt(key) != 0);
				else if(f.FieldType.IsEnum)
					f.SetValue(mb, Enum.ToObject(f.FieldType, PlayerPrefs.GetInt(key)));
				else
					f.SetValue(mb, PlayerPrefs.GetInt(key));
			}
		}
	}

	// A quit after death keeps the last living save.
	void OnApplicationQuit()
	{
		if(GameController.Instance.playerController.isActive)
			Save();
	}

	private static IEnumerable<FieldInfo> SavedFields(MonoBehaviour mb)
	{
		// Only types that carry [Serializable] themselves take part, because inherit is false
		// here.
		if(!mb.GetType().IsDefined(typeof(SerializableAttribute), false))
			yield break;
		// NonPublic brings in private fields, which pass only with [SerializeField]. GetFields
		// does not return private fields declared on base classes.
		foreach(FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			Type t = f.FieldType;
			bool simple = t == typeof(int) || t == typeof(float) || t == typeof(bool) || t == typeof(string) || t.IsEnum;
			bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
			if(simple && serialized && !f.IsDefined(typeof(DoNotSerializeAttribute), false))
				yield return f;
		}
	}
}
