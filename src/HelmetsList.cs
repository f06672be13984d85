/*
 * Serializable wrapper for an array of helmet GameObjects, so it can be stored as a field.
 */
using UnityEngine;

[System.Serializable]
public class HelmetsList {
	public GameObject[] helmetsList;
}
