// Stand-in for the PoolManager plug-in (PathologicalGames): pools that hand out clones of a
// prefab and take them back for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict : Dictionary<string, SpawnPool>
	{
		public SpawnPool Create(string poolName)
		{
			SpawnPool pool = new GameObject(poolName + "Pool").AddComponent<SpawnPool>();
			this[poolName] = pool;
			return pool;
		}
	}

	public class PrefabPool
	{
		public Transform prefab;
		public PrefabPool(Transform prefab) { this.prefab = prefab; }
	}

	public class SpawnPool : MonoBehaviour
	{
		readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();
		readonly Dictionary<Transform, Transform> spawned = new Dictionary<Transform, Transform>();

		public Transform group { get { return transform; } }

		public void CreatePrefabPool(PrefabPool prefabPool)
		{
			if (!despawned.ContainsKey(prefabPool.prefab)) despawned[prefabPool.prefab] = new List<Transform>();
		}

		/// <summary>A despawned clone of the prefab when there is one, else a new clone; active.</summary>
		public Transform Spawn(Transform prefab)
		{
			List<Transform> free;
			if (!despawned.TryGetValue(prefab, out free)) despawned[prefab] = free = new List<Transform>();
			free.RemoveAll(t => t == null);
			Transform instance;
			if (free.Count > 0)
			{
				instance = free[free.Count - 1];
				free.RemoveAt(free.Count - 1);
			}
			else
			{
				instance = Instantiate(prefab.gameObject).transform;
				instance.parent = group;
			}
			spawned[instance] = prefab;
			instance.gameObject.SetActive(true);
			return instance;
		}

		public void Despawn(Transform instance)
		{
			Transform prefab;
			// A transform this pool did not spawn, or has already despawned, is silently ignored
			// here; PoolManager logs an error for it.
			if (!spawned.TryGetValue(instance, out prefab)) return;
			spawned.Remove(instance);
			instance.gameObject.SetActive(false);
			instance.parent = group;
			despawned[prefab].Add(instance);
		}
	}
}
