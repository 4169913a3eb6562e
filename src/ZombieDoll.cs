using UnityEngine;

public class ZombieDoll : MonoBehaviour
{
	/// <summary>
	/// Turns canshot off on every part of the doll, so only the first bullet moves a part.
	/// </summary>
	public void SetCanNotShot()
	{
		foreach(ChangeLayer part in GetComponentsInChildren<ChangeLayer>())
			part.canshot = false;
	}
}
