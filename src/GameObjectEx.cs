using UnityEngine;

public static class GameObjectEx 
{
	public static void SetLayerWithChild(this GameObject obj,int layer)
	{
		obj.layer = layer;
		// GetComponentsInChildren includes obj's own Transform but skips inactive children.
		Transform[] childrenTrans = obj.GetComponentsInChildren<Transform>();
		foreach(Transform tran in childrenTrans)
			tran.gameObject.layer = layer;
	}
}
