/*
 * Repeatedly spawns a particle prefab from a named pool at the prefab's own position and rotation,
 * handling each instance in a different way. Each pass waits spawnInterval and then spawns one
 * instance. It polls that instance every 3 s until it and its children stop, then spawns a second
 * one and schedules its despawn after 2 s. After 2 more seconds it spawns a third, which is never
 * despawned.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;


public class ParticleWaitTest : MonoBehaviour
{
	public string particlesPoolName;
	public ParticleSystem particleSystemPrefab;  
	public float spawnInterval = 0.25f;

	
	IEnumerator Start()
	{
	 	SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];
	
		ParticleSystem prefab = particleSystemPrefab;
		Vector3 prefabPos = particleSystemPrefab.transform.position;
		Quaternion prefabRot = particleSystemPrefab.transform.rotation;

		while ( true )
		{
			yield return new WaitForSeconds( spawnInterval );

			// -- Example 1: Wait 
			ParticleSystem emitter = particlesPool.Spawn( prefab, prefabPos, prefabRot );
			while ( emitter.IsAlive(true) )
				yield return new WaitForSeconds( 3 );

			// -- Exmaple 2: Set time before despawn
			ParticleSystem inst = particlesPool.Spawn( prefab, prefabPos, prefabRot );
			particlesPool.Despawn( inst.transform, 2 );

			// -- Example 3: Spawn only
			yield return new WaitForSeconds(2);
			particlesPool.Spawn( prefab, prefabPos, prefabRot );
		}
	}
}
