/*
 * Spawns a blood splat of random scale at this object each time it collides with the Road layer,
 * until the times counter runs out.
 */
using UnityEngine;

public class BloodMaker : MonoBehaviour {
    public GameObject blood;
    public int times= 3;
    void Start()
    {

    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        // The check comes before the decrement and stops only below zero, so the default 3 allows
        // four splats, at 3, 2, 1 and 0.
        if (times < 0)
            return;
        if (LayerMask.LayerToName(coll.gameObject.layer) == "Road")
        {
            GameObject g = (GameObject)Instantiate(blood, transform.position, Quaternion.Euler(0, 0, 0));
            g.transform.localScale = Vector3.one * Random.Range(0.1f, 1f);
            times -= 1;
        }
    }
}
