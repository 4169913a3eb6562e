/*
 * Picks a random sprite from list at start, and any entry can be chosen.
 */
using UnityEngine;

public class EyeChange : MonoBehaviour
{
    public Sprite[] list;
	void Start () {
        GetComponent<SpriteRenderer>().sprite = list[Random.Range(0, list.Length)];
	}
}
