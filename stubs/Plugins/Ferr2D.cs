// Stand-in for the Ferr2D terrain plug-in, written from the calls that SceneData makes: a path's
// vertices and a terrain's material. Left out: building the terrain's mesh and colliders.
using System.Collections.Generic;
using UnityEngine;

public class Ferr2D_Path : MonoBehaviour
{
	/// <summary>The path's vertices, local to its object.</summary>
	public List<Vector2> pathVerts = new List<Vector2>();
}

public class Ferr2DT_PathTerrain : MonoBehaviour
{
	public Ferr2DT_TerrainMaterial TerrainMaterial;
}

public class Ferr2DT_TerrainMaterial : Object { }
