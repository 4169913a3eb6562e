/*
 * Destroys its own GameObject lifetime seconds after Awake.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {
public float lifetime = 2.0f;

	 void Awake () {
		Destroy( this.gameObject, this.lifetime );
	}
}
