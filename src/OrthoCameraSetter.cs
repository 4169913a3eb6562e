/*
 * Turns the attached camera orthographic and centers it on a targetWidth by targetHeight rectangle
 * whose corner is the world origin. The view then spans targetHeight world units vertically, and
 * the target size is also published statically.
 */
using UnityEngine;

[ExecuteInEditMode]
public class OrthoCameraSetter : MonoBehaviour
{
    public int targetWidth = 1024;
    public int targetHeight = 768;

    new private Camera camera;
    private Transform transform;

    private static Vector2 screenSize_;
    public static Vector2 screenSize { get { return screenSize_; } }

    void Start ()
    {
        screenSize_ = new Vector2(targetWidth, targetHeight);
        Vector2 ss = screenSize;

        camera = GetComponent<Camera>();
        camera.orthographic = true;
        camera.far = 10000.0f;
        camera.orthographicSize = ss.y / 2.0f;
        transform = GetComponent<Transform>();
        transform.position = new Vector3(ss.x / 2.0f, ss.y / 2.0f, -1500);
    }
}
