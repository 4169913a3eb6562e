using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The laid road segments, newest last, and the tiles of the three background layers.
/// </summary>
public class BgCtrl : MonoBehaviour
{
	public List<GameObject> road = new List<GameObject>();
	public List<SpriteRenderer> bg1s = new List<SpriteRenderer>();
	public List<SpriteRenderer> bg2s = new List<SpriteRenderer>();
	public List<SpriteRenderer> bg3s = new List<SpriteRenderer>();
}
