// Small working replacement for PoolManager: a pool spawns a despawned copy of a prefab again, else a new
// one; a despawned copy is made inactive and kept.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool
	{
		readonly List<KeyValuePair<GameObject, Transform>> instances = new List<KeyValuePair<GameObject, Transform>>();

		public Transform Spawn(GameObject prefab)
		{
			foreach (KeyValuePair<GameObject, Transform> instance in instances)
				if (instance.Key == prefab && instance.Value && !instance.Value.gameObject.activeSelf)
				{
					instance.Value.gameObject.SetActive(true);
					return instance.Value;
				}
			Transform spawned = ((GameObject)Object.Instantiate(prefab, prefab.transform.position, prefab.transform.rotation)).transform;
			instances.Add(new KeyValuePair<GameObject, Transform>(prefab, spawned));
			return spawned;
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
		}
	}
}
