using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A pool of instances of several prefabs. Spawn activates the next instance that is not in use,
/// so instances that were deactivated are used again.
/// </summary>
public class MultiObjectRecycler
{
	[HideInInspector]
	public List<GameObject> all;
	[HideInInspector]
	public int index = 0;
	private GameObject container;
	
	/// <summary>
	/// The container goes under parentName, which is found in the scene or made.
	/// </summary>
	public void CreatePool (string parentName, string containerName, int capacity)
	{
		all = new List<GameObject>(Mathf.Max(capacity, 0));
		GameObject parent = GameObject.Find(parentName);
		if (parent == null) {
			parent = new GameObject(parentName);
		}
		container = new GameObject(containerName);
		container.transform.parent = parent.transform;
	}
	
	public void AddObject (GameObject prefab)
	{
		GameObject instance = (GameObject)Object.Instantiate(prefab);
		instance.transform.parent = container.transform;
		instance.SetActive(false);
		all.Add(instance);
	}
	
	public void Spawn (Vector3 position, Quaternion rotation)
	{
		for (int i = 0; i < all.Count; i++) {
			GameObject candidate = all[(index + i) % all.Count];
			if (!candidate.activeSelf) {
				index = (index + i + 1) % all.Count;
				candidate.transform.position = position;
				candidate.transform.rotation = rotation;
				candidate.SetActive(true);
				return;
			}
		}
	}
}
