/*
 * Spawns an AudioSource from the SpawnPool on this GameObject every spawnInterval seconds at this
 * transform. Each instance gets a random pitch between 0.7 and 1.4.
 */
using UnityEngine;
using System;
using System.Collections;
using PathologicalGames;

/// <summary>
/// You can spawn anything, including Audio.
/// </summary>
public class ReallySimpleAudioSpawner : MonoBehaviour
{
    public AudioSource prefab;

    private SpawnPool pool;
    public float spawnInterval = 2.0f;

	// Use this for initialization
	private void Start()
    {
        // A SpawnPool component must be on this GameObject; without one, pool stays null and the
        // first Spawn throws.
        this.pool = this.GetComponent<SpawnPool>();
        this.StartCoroutine( this.Spawner() );
	}

    private IEnumerator Spawner()
    {
        while ( true )
        {
            AudioSource inst = this.pool.Spawn( this.prefab, this.transform.position, this.transform.rotation );
            inst.pitch = UnityEngine.Random.Range(0.7f, 1.4f);
            yield return new WaitForSeconds( this.spawnInterval );
        }
    }
}
