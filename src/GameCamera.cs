using UnityEngine;

/// <summary>
/// Sits on the camera; xSpeed and ySpeed are its own velocity, measured from its movement each frame.
/// </summary>
public class GameCamera : MonoBehaviour
{
	public float xSpeed;
	public float ySpeed;
	Vector3 lastPosition;

	void Start()
	{
		lastPosition = transform.position;
	}

	void Update()
	{
		// A paused frame has no time to measure over, so the last speed stays.
		if(Time.deltaTime > 0){
			xSpeed = (transform.position.x - lastPosition.x) / Time.deltaTime;
			ySpeed = (transform.position.y - lastPosition.y) / Time.deltaTime;
		}
		lastPosition = transform.position;
	}
}
