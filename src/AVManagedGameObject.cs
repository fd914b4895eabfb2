using UnityEngine;

/// <summary>
/// One pooled instance: its object, the prefab it was made from, and whether it is in use.
/// </summary>
public class AVManagedGameObject
{
	public GameObject gameObject;
	public Transform transform;
	public GameObject prefab;
	public bool activeInScene;

	public AVManagedGameObject(GameObject instance)
	{
		gameObject = instance;
		transform = instance.transform;
	}
}
