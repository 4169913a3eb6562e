using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// Demonstrates how to spawn particles directly from PoolManager.
/// </summary>
public class ReallySimpleParticleSpawner : MonoBehaviour
{
    public string poolName;
    public ParticleSystem prefab;

    public float spawnInterval = 1.0f;
	
	// Use this for initialization
	private void Start() {
        this.StartCoroutine( this.ParticleSpawner() );
    }
    
    private IEnumerator ParticleSpawner() 
    {
        while ( true ) 
        {
            // The pool is looked up by name on every spawn. poolName must stay valid for as long
            // as this runs.
            PoolManager.Pools[ this.poolName ].Spawn( this.prefab, this.transform.position, this
                .transform.rotation );
            yield return new WaitForSeconds( this.spawnInterval );
        }
    }
}
