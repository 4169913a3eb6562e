/*
 * Copies bone's position and rotation onto this transform every LateUpdate, and draws a short
 * scene-view gizmo line along its right axis.
 */
using UnityEngine;

public class BoneFollow : MonoBehaviour
{
    public Transform bone;
    private Color selectedNodeColor { get { return new Color(0, 0, 1.1333333f, 1); } }
    private Color unselectedNodeColor { get { return new Color(200 / 255f, 225 / 255f, 34 / 255f, 1); } }
    void OnDrawGizmos()
    {
        DrawGizmos();
    }
    void OnDrawGizmosSelected()
    {
        DrawGizmos(true);
    }
    /// <summary>
    /// Returns a size that scales with the view: in perspective, the Plane.Raycast distance from
    /// this object to the camera's plane times 15/2000, so 200 gives 1.5; in orthographic,
    /// orthographicSize times 15/800, so 8 gives 0.15.
    /// </summary>
    public float GetNodeGizmosSise()
    {
        if (!Camera.current.orthographic)
        {
            var p = new Plane();
            var dist = 0f;
            p.SetNormalAndPosition(Camera.current.transform.forward, Camera.current.transform.position);
            p.Raycast(new Ray(transform.position, Camera.current.transform.forward), out dist);
            return dist * 15f / 2000f;
        }
        return (Camera.current.orthographicSize * 15f / 800f);
    }
      void DrawGizmos(bool isSelected = false)
    {
        Gizmos.DrawLine(transform.position, transform.position + transform.right * 0.1f);
    }
    void Start()
    {

    }
    void LateUpdate()
    {
        // Running in LateUpdate copies the bone pose after the frame's Update-phase changes have
        // been applied.
        transform.position = bone.position;
        transform.rotation=bone.rotation;
    }
}
