/*
 * Registers RunMe for the pool named "Audio", so that pool's name is logged whenever PoolManager
 * invokes the delegate.
 */
using UnityEngine;
using System;
using PathologicalGames;

public class OnCreatedDelegateExample : MonoBehaviour
{
	private void Awake()
	{
		PoolManager.Pools.AddOnCreatedDelegate( "Audio",
		                                       new SpawnPoolsDict.OnCreatedDelegate(RunMe) );
	}

	public void RunMe( SpawnPool pool )
	{
		Debug.Log( "Delegate ran for pool " + pool.poolName );
	}
}
