/*
 * Animates a tread: the texture offset scrolls with the wheel's angular velocity, and the
 * RageSpline is bent through the points transforms every LateUpdate.
 */
using UnityEngine;

public class Track : MonoBehaviour
{
    public RageSpline line;
    public Transform[] points;
    public Rigidbody2D wheelRigibody;
    Vector2 offset;
    public float speedScale=0.1f;
    void Start()
    {

    }
    void LateUpdate()
    {
        offset.x += (wheelRigibody.angularVelocity * speedScale * Time.deltaTime);
        // Past ±1 the offset snaps to 0; e.g. angularVelocity 360, speedScale 0.1 and a 0.02 s
        // frame add 0.72.
        if (offset.x > 1)
            offset.x = 0;
        if (offset.x < -1)
            offset.x = 0;
        renderer.material.SetTextureOffset("_MainTex", offset);
        for (int i = 0; i < points.Length; i++)
        {
            // Spline point i is placed at the world position of points[i].
            line.SetPointWorldSpace(i,points[i].position );
        }
        line.RefreshMesh(true, false, false);
    }
}
