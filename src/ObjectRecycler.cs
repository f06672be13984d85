using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fixed-size ring of prefab instances. Spawn reuses them in order and never creates new ones after
/// pre-population.
/// </summary>
public class ObjectRecycler
{
	private GameObject prefab;
	[HideInInspector]
	public List<GameObject> all;
	[HideInInspector]
	public int index = 0;


	/// <summary>
	/// A capacity of zero or less gives an empty pool in which Spawn does nothing.
	/// </summary>
	public void CreatePool (GameObject receivedPrefab, int initialCapacity)
	{
		prefab = receivedPrefab;
		
		if (initialCapacity > 0) {
			all = new List<GameObject> (initialCapacity);
		} else {
			// No initial capacity specified, create an empty list, and allow for unlimited growth
			all = new List<GameObject> ();
		}
		
		// PrePopulate writes through all[i], which assumes the list was empty; that holds here
		// because the list was just created.
		PrePopulate (initialCapacity);
	}
	
	// This create pool have an automatic container, controled by its string name
	public void CreatePool (string containerName, GameObject receivedPrefab, int initialCapacity)
	{
		prefab = receivedPrefab;
		
		if (initialCapacity > 0) {
			all = new List<GameObject> (initialCapacity);
		} else {
			// No initial capacity specified, create an empty list, and allow for unlimited growth
			all = new List<GameObject> ();
		}
		
		PrePopulate (containerName, initialCapacity);
	}

	/// <summary>
	/// Objects go under a container named containerName, which sits under parentName; the parent is
	/// reused if one already exists in the scene.
	/// </summary>
	public void CreatePool (string parentName, string containerName, GameObject receivedPrefab, int initialCapacity)
	{
		prefab = receivedPrefab;
		
		if (initialCapacity > 0) {
			all = new List<GameObject> (initialCapacity);
		} else {
			// No initial capacity specified, create an empty list, and allow for unlimited growth
			all = new List<GameObject> ();
		}
		
		PrePopulate (parentName, containerName, initialCapacity);
	}
	/// <summary>
	/// Reactivates the object at index even if it is still showing, so the oldest active text is
	/// taken over, and then wraps the index. Example: with 10 objects, index 9 spawns and index
	/// returns to 0.
	/// </summary>
	public void Spawn (Vector3 position, Quaternion rotation)
	{
		if (all.Count > 0) {
			Transform newTransform = all [index].transform;
			newTransform.position = position;
			newTransform.rotation = rotation;
			
			all [index].SetActive (true);
			
			index++;
			if (index >= all.Count) {
				index = 0;
			}
		}

	}
	public void PrePopulate(int count) {
		for (int i=0; i<count; i++) {
			all.Add((GameObject)Object.Instantiate(prefab));
			// Deactivated straight away so pooled objects stay hidden until Spawn.
			all[i].SetActive(false);
		}
	}
	

	// This overload takes a container name and parents all the new objects to the new container
	public void PrePopulate(string containerName, int count) {
		GameObject container = new GameObject(containerName);
		for (int i=0; i<count; i++) {
			all.Add((GameObject)Object.Instantiate(prefab));
			all[i].transform.parent = container.transform;
			all[i].SetActive(false);
		}
	}

	public void PrePopulate(string parentName, string containerName, int count) {
		// GameObject.Find only returns active objects, so an inactive holder with this name would
		// not be found and a second one would be made.
		GameObject parent = GameObject.Find(parentName);
		if (parent == null) {
			parent = new GameObject(parentName);
		}
		GameObject container = new GameObject(containerName);
		container.transform.parent = parent.transform;
		for (int i=0; i<count; i++) {
			all.Add((GameObject)Object.Instantiate(prefab));
			all[i].transform.parent = container.transform;
			all[i].SetActive(false);
		}
	}

}
