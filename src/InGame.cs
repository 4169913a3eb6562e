/*
 * Keeps the most recently awakened InGame in a static field.
 */
using UnityEngine;

public class InGame : MonoBehaviour
{
	public static InGame single;
	public GameCamera gameCamera;

	void Awake()
	{
		single = this;
	}
}
