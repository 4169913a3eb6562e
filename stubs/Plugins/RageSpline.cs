// Stand-in for the RageSpline plug-in, written from the calls that Track makes: the spline's points
// move; RefreshMesh builds no mesh here. Left out: curves, fills, outlines and physics.
using System.Collections.Generic;
using UnityEngine;

public class RageSpline : MonoBehaviour
{
	/// <summary>The spline's points, local to its object.</summary>
	public List<Vector3> points = new List<Vector3>();

	public void SetPointWorldSpace(int index, Vector3 position) { points[index] = transform.InverseTransformPoint(position); }
	public Vector3 GetPositionWorldSpace(int index) { return transform.TransformPoint(points[index]); }
	public void RefreshMesh(bool refreshFillTriangulation, bool refreshEdgeTriangulation, bool refreshPhysics) { }
}
