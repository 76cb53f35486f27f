using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a buffer of inactive copies of each prefab, made at Start, and hands them out by the
/// prefab's name.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool instance;

	public GameObject[] objectPrefabs;
	public int defaultBufferAmount = 3;

	private List<GameObject>[] pooledObjects;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		pooledObjects = new List<GameObject>[objectPrefabs.Length];
		for(int i = 0; i < objectPrefabs.Length; i++)
		{
			pooledObjects[i] = new List<GameObject>();
			for(int n = 0; n < defaultBufferAmount; n++)
			{
				GameObject pooled = Instantiate(objectPrefabs[i]) as GameObject;
				pooled.name = objectPrefabs[i].name;
				pooled.active = false;
				pooled.transform.parent = transform;
				pooledObjects[i].Add(pooled);
			}
		}
	}

	/// <summary>
	/// A pooled copy of the prefab named objectType, made active; else a new instance, unless
	/// onlyPooled, then null.
	/// </summary>
	public GameObject GetObjectForType (string objectType, bool onlyPooled)
	{
		for(int i = 0; i < objectPrefabs.Length; i++)
		{
			if(objectPrefabs[i].name != objectType)
			{
				continue;
			}
			if(pooledObjects[i].Count > 0)
			{
				GameObject pooled = pooledObjects[i][0];
				pooledObjects[i].RemoveAt(0);
				pooled.transform.parent = null;
				pooled.active = true;
				return pooled;
			}
			if(!onlyPooled)
			{
				return Instantiate(objectPrefabs[i]) as GameObject;
			}
			break;
		}
		return null;
	}
}
