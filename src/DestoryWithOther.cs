using UnityEngine;

/// <summary>
/// Destroys its own object once obj is gone.
/// </summary>
public class DestoryWithOther : MonoBehaviour
{
	public GameObject obj;

	void Update()
	{
		if(obj == null)
			Destroy(gameObject);
	}
}
