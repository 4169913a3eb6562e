/*
 * Shortly after start, moves each of three blood points straight down onto the first collider in
 * layer below its matching source point.
 */
using UnityEngine;

public class Blood : MonoBehaviour {
    public LayerMask layer;
    public Transform[] makeBloodPoints;
    public Transform[] bloodPoints;
    
    void Start()
    {
        Invoke("FixPosition", 0.1f);
    }
    void FixPosition()
    {
        // Each ray runs 100 units down, and a miss leaves hit.point at the zero vector, which
        // moves that point to the world origin.
        RaycastHit2D hit = Physics2D.Raycast(makeBloodPoints[0].position, -Vector2.up, 100, layer);
        RaycastHit2D hit2 = Physics2D.Raycast(makeBloodPoints[1].position, -Vector2.up, 100, layer);
        RaycastHit2D hit3 = Physics2D.Raycast(makeBloodPoints[2].position, -Vector2.up, 100, layer);
        bloodPoints[0].position=hit.point;
         bloodPoints[1].position=hit2.point;
         bloodPoints[2].position=hit3.point;
    }
   
}
