// Stand-in for the PoolManager plug-in (PathologicalGames), written from the calls that the game's
// scripts make: pools found by name, spawning that reuses despawned instances, OnSpawned and
// OnDespawned messages, and a callback when a named pool is created. Left out: preloading, limits,
// culling, and every other option.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		public delegate void OnCreatedDelegate(SpawnPool pool);
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
		readonly Dictionary<string, OnCreatedDelegate> onCreated = new Dictionary<string, OnCreatedDelegate>();

		public SpawnPool this[string poolName] { get { return pools[poolName]; } }

		/// <summary>Runs the callback when the pool of that name is created.</summary>
		public void AddOnCreatedDelegate(string poolName, OnCreatedDelegate createdDelegate)
		{
			onCreated.TryGetValue(poolName, out OnCreatedDelegate before);
			onCreated[poolName] = before + createdDelegate;
		}

		internal void Add(SpawnPool pool)
		{
			pools[pool.poolName] = pool;
			if (onCreated.TryGetValue(pool.poolName, out OnCreatedDelegate created))
				created(pool);
		}

		internal void Clear()
		{
			pools.Clear();
			onCreated.Clear();
		}
	}

	public class SpawnPool : MonoBehaviour
	{
		/// <summary>Defaults to the GameObject's name.</summary>
		public string poolName = "";
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		readonly HashSet<Transform> despawned = new HashSet<Transform>();

		void Awake()
		{
			if (poolName == "")
				poolName = name;
			PoolManager.Pools.Add(this);
		}

		public Transform Spawn(Transform prefab) { return Spawn(prefab, prefab.position, prefab.rotation); }

		/// <summary>Reuses a despawned instance of the prefab before it makes a new one.</summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			Transform inst = despawned.FirstOrDefault(t => t != null && prefabOf[t] == prefab);
			if (inst == null)
			{
				inst = ((GameObject)Instantiate(prefab.gameObject, pos, rot)).transform;
				prefabOf[inst] = prefab;
			}
			despawned.Remove(inst);
			inst.parent = transform;
			inst.position = pos;
			inst.rotation = rot;
			inst.gameObject.SetActive(true);
			inst.gameObject.SendMessage("OnSpawned", this);
			return inst;
		}

		public T Spawn<T>(T prefab, Vector3 pos, Quaternion rot) where T : Component
		{
			return Spawn(prefab.transform, pos, rot).GetComponent<T>();
		}

		public void Despawn(Transform instance)
		{
			instance.gameObject.SendMessage("OnDespawned", this);
			instance.gameObject.SetActive(false);
			despawned.Add(instance);
		}

		public void Despawn(Transform instance, float seconds) { StartCoroutine(DespawnLater(instance, seconds)); }
		IEnumerator DespawnLater(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			Despawn(instance);
		}
	}
}
