using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the copies of a prefab that were released, to hand them out again instead of making new ones.
/// </summary>
public class ObjectPoolManager
{
	public static readonly ObjectPoolManager instance = new ObjectPoolManager();

	private readonly Dictionary<GameObject, Stack<GameObject>> Pools = new Dictionary<GameObject, Stack<GameObject>>();

	public GameObject GetObjectFromPool(GameObject prefab, Vector3 position, Quaternion rotation, bool activate)
	{
		Stack<GameObject> pool;
		GameObject copy = Pools.TryGetValue(prefab, out pool) && pool.Count > 0 ? pool.Pop() : Object.Instantiate(prefab);
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.SetActive(activate);
		return copy;
	}

	public void ReleaseObjectToPool(GameObject prefab, GameObject copy, bool deactivate)
	{
		if (!Pools.ContainsKey(prefab))
		{
			Pools[prefab] = new Stack<GameObject>();
		}
		if (deactivate)
		{
			copy.SetActive(false);
		}
		Pools[prefab].Push(copy);
	}
}
