/*
 * Lays a three-point shadow on the ground in layer below three source points and fades it with
 * height. Awake queues this object for Destroy. Start moves shadow up two levels in the hierarchy
 * and attaches DestoryWithOther pointing back at this object. Each LateUpdate casts three vertical
 * rays, moves shadowPoints onto the hits and sets the shadow's alpha, making it fully transparent
 * when a ray misses or the ground is uneven.
 */
using UnityEngine;

public class Shadow2D : MonoBehaviour
{
    public LayerMask layer;
    public Transform shadow;
    public Transform[] makeShadowPoints;
    public Transform[] shadowPoints;
    Vector3 shadowPosition;
    public float oldAlpha;
    public float maxDistance=2;
    void Awake()
    {
        Destroy(gameObject);
    }
    void Start()
    {
          // The object needs a grandparent for this reparenting.
          shadow.parent = transform.parent.parent;
          shadow.gameObject.AddComponent<DestoryWithOther>().obj = gameObject;
    }
    void LateUpdate()
    {
        RaycastHit2D hit;
        RaycastHit2D hit2;
        RaycastHit2D hit3;
        // When points 0 and 1 are within 0.2 units in x, the rays start at point 1's x minus 0.2,
        // at point 1 and at x plus 0.2, giving a fixed 0.4-unit span.
        if (Mathf.Abs(makeShadowPoints[0].position.x - makeShadowPoints[1].position.x) < 0.2f)
        {
            shadowPosition = makeShadowPoints[1].position;
            shadowPosition.x -= 0.2f;
            hit = Physics2D.Raycast(shadowPosition, -Vector2.up, 100, layer);
            hit2 = Physics2D.Raycast(makeShadowPoints[1].position, -Vector2.up, 100, layer);
            shadowPosition = makeShadowPoints[1].position;
            shadowPosition.x += 0.2f;
            hit3 = Physics2D.Raycast(shadowPosition, -Vector2.up, 100, layer);
            shadowPoints[0].position = hit.point;
            shadowPoints[1].position = hit2.point;
            shadowPoints[2].position = hit3.point;
        }
        else if(makeShadowPoints[2].position.x - makeShadowPoints[0].position.x>0)
        {
            hit = Physics2D.Raycast(makeShadowPoints[0].position, -Vector2.up, 100, layer);
            // A zero hit.point means nothing was found within 100 units below, so the ray is
            // recast upward to find ground above.
            if(hit.point==Vector2.zero)
                hit = Physics2D.Raycast(makeShadowPoints[0].position, Vector2.up, 100, layer);
            hit2 = Physics2D.Raycast(makeShadowPoints[1].position, -Vector2.up, 100, layer);
            if (hit2.point == Vector2.zero)
                hit2 = Physics2D.Raycast(makeShadowPoints[1].position, Vector2.up, 100, layer);
            hit3 = Physics2D.Raycast(makeShadowPoints[2].position, -Vector2.up, 100, layer);
            if (hit3.point == Vector2.zero)
                hit3 = Physics2D.Raycast(makeShadowPoints[2].position, Vector2.up, 100, layer);
         
        }
        else
        {
            hit = Physics2D.Raycast(makeShadowPoints[2].position, -Vector2.up, 100, layer);
            if (hit.point == Vector2.zero)
                hit = Physics2D.Raycast(makeShadowPoints[2].position, Vector2.up, 100, layer);
            hit2 = Physics2D.Raycast(makeShadowPoints[1].position, -Vector2.up, 100, layer);
            if (hit2.point == Vector2.zero)
                hit2 = Physics2D.Raycast(makeShadowPoints[1].position, Vector2.up, 100, layer);
            hit3 = Physics2D.Raycast(makeShadowPoints[0].position, -Vector2.up, 100, layer);
            if (hit3.point == Vector2.zero)
                hit3 = Physics2D.Raycast(makeShadowPoints[0].position, Vector2.up, 100, layer);
          
        }
        // If any ray still found nothing, the shadow goes fully transparent and, outside the first
        // branch, shadowPoints keep last frame's positions.
        if (hit.point == Vector2.zero || hit2.point == Vector2.zero || hit3.point == Vector2.zero)
        {
            shadow.renderer.material.color = new Color(1, 1, 1, 0);
            return;
        }
        // A height gap over 1 unit between the first hit and either other hit hides the shadow but
        // still moves its points.
        if (Mathf.Abs(hit2.point.y - hit.point.y) > 1 || Mathf.Abs(hit3.point.y - hit.point.y) > 1)
        {
            shadow.renderer.material.color = new Color(1, 1, 1, 0);
            shadowPoints[0].position = hit.point;
            shadowPoints[1].position = hit2.point;
            shadowPoints[2].position = hit3.point;
            return;
        }
        // Alpha fades linearly with height above the middle hit: with maxDistance 2 and oldAlpha
        // 1, standing 0.5 above gives (1 - 0.5 / 2) * 1 = 0.75, and 2 or more units above gives 0
        // or less.
        shadow.renderer.material.color = new Color(1, 1, 1, (1 - (transform.position.y - hit2.point.y) / maxDistance) * oldAlpha);
        shadowPoints[0].position = hit.point;
        shadowPoints[1].position = hit2.point;
        shadowPoints[2].position = hit3.point;
    }
}
