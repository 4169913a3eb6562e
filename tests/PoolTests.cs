/*
 * Exercises the spawn-pool example scripts in a simulated scene. Time advances through Run and
 * Host.Frame, and each test checks logs, active instance counts and positions. Pools are plain
 * GameObjects carrying a SpawnPool. Prefabs are built through Host with an extra Hook component,
 * so Hook.made can be compared with live counts to tell new copies from reused ones.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class PoolTests : SceneTest
{
	static SpawnPool Pool(string name) { return new GameObject(name).AddComponent<SpawnPool>(); }

	static T Prefab<T>(string name) where T : Component { return Host.Prefab(name, typeof(T), typeof(Hook)).GetComponent<T>(); }

	/// <summary>
	/// GetComponentsInChildren skips inactive objects by default, so despawned instances drop out
	/// of this count and only live spawns are measured.
	/// </summary>
	static int Active<T>(SpawnPool pool) { return pool.GetComponentsInChildren<T>().Length; }

	[Fact]
	public void OnCreatedDelegateRunsWhenTheAudioPoolIsCreated()
	{
		// The example is made before any pool. The Effects pool then checks that nothing is logged
		// for a pool with another name.
		Make<OnCreatedDelegateExample>();
		Pool("Effects");
		Assert.Empty(Host.Logs);
		Pool("Audio");
		Assert.Equal(new[] { "Delegate ran for pool Audio" }, Host.Logs);
	}

	[Fact]
	public void OnSpawnedExampleLogsItsSpawnAndDespawn()
	{
		SpawnPool pool = Pool("Zombies");
		Transform zombie = pool.Spawn(Prefab<OnSpawnedExample>("zombie").transform);
		pool.Despawn(zombie);
		Assert.Equal(new[]
		{
			"OnSpawnedExample | OnSpawned running for 'zombie(Clone)' in pool 'Zombies'.",
			"OnSpawnedExample | OnDespawned unning for 'zombie(Clone)' in pool 'Zombies'.",
		}, Host.Logs);
	}

	[Fact]
	public void ParticleWaitTestWaitsForDeathDespawnsAfterTwoSecondsAndSpawnsAgain()
	{
		SpawnPool pool = Pool("Particles");
		Make<ParticleWaitTest>(p => { p.particlesPoolName = "Particles"; p.particleSystemPrefab = Prefab<ParticleSystem>("spark"); });
		Run(0.3f);
		// 0.3 s in, the first particle system has been spawned.
		Assert.Equal(1, Active<ParticleSystem>(pool));
		// The first dies at 1.3 s, but it is polled every 3 s.
		Run(2.9f);
		Assert.Equal(1, Active<ParticleSystem>(pool));
		Run(0.2f);
		Assert.Equal(2, Active<ParticleSystem>(pool));
		// At 5.3 s the second is despawned and a third spawned.
		Run(2.1f);
		// Two are active but three were made: the despawn and the fresh spawn happened together,
		// so the pool had to grow.
		Assert.Equal((2, 3), (Active<ParticleSystem>(pool), Hook.made));
		// The next round's first spawn reuses the despawned one.
		Run(0.3f);
		Assert.Equal((3, 3), (Active<ParticleSystem>(pool), Hook.made));
	}

	[Fact]
	public void AudioSpawnerSpawnsAtOnceAndEveryIntervalAtARandomPitch()
	{
		var spawner = Make<ReallySimpleAudioSpawner>(s =>
		{
			s.gameObject.AddComponent<SpawnPool>();
			s.prefab = Prefab<AudioSource>("sound");
			s.prefab.clip = new AudioClip();
			s.spawnInterval = 1;
		});
		Host.Frame(0.02f);
		Assert.Single(spawner.GetComponentsInChildren<AudioSource>());
		Run(1.1f);
		AudioSource[] sounds = spawner.GetComponentsInChildren<AudioSource>();
		Assert.Equal(2, sounds.Length);
		// Every spawn plays with a pitch inside 0.7–1.4. The inequality on two sounds shows the
		// pitch is picked per spawn, not fixed.
		Assert.All(sounds, s => Assert.True(s.isPlaying && s.pitch >= 0.7f && s.pitch <= 1.4f));
		Assert.NotEqual(sounds[0].pitch, sounds[1].pitch);
	}

	[Fact]
	public void ParticleSpawnerSpawnsFromTheNamedPoolEveryInterval()
	{
		SpawnPool pool = Pool("Sparks");
		var spawner = Make<ReallySimpleParticleSpawner>(s => { s.poolName = "Sparks"; s.prefab = Prefab<ParticleSystem>("spark"); });
		spawner.transform.position = new Vector3(3, 1, 0);
		Host.Frame(0.02f);
		Assert.Equal(1, Active<ParticleSystem>(pool));
		Run(2.1f);
		Assert.Equal(3, Active<ParticleSystem>(pool));
		// Index 2 is taken as the newest of three spawns. It must sit at the spawner's (3, 1)
		// position set above.
		Near(new Vector3(3, 1), pool.GetComponentsInChildren<ParticleSystem>()[2].transform.position);
	}
}
