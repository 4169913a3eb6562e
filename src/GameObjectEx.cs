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

	/// <summary>
	/// The local position with y moved by the amount.
	/// </summary>
	public static Vector3 GetLocalPositionByChangePY(this Transform tran,float y)
	{
		Vector3 position = tran.localPosition;
		position.y += y;
		return position;
	}
}
