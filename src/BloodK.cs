/*
 * Acts as a blood droplet: 0.1 seconds after start it gets a random impulse, its image turns to
 * face its flight, and on touching the Road layer it leaves a blood splat of random scale and
 * destroys itself.
 */
using UnityEngine;

public class BloodK : MonoBehaviour
{
    public Transform image;
    public GameObject blood;
    void Start()
    {
        Invoke("AddForce", 0.1f);
    }
    void AddForce()
    {
        // An angle from 0 to π/2 keeps the impulse in the up-right quarter; e.g. angle 0 and force
        // 1.5 give (1.5, 0).
        float angle=Random.Range(0,Mathf.PI/2);
        float force = Random.Range(1f, 2f);
        rigidbody2D.AddForce(new Vector2(force * Mathf.Cos(angle), force * Mathf.Sin(angle)), ForceMode2D.Impulse);
    }
    void Update()
    {
        image.right = rigidbody2D.velocity.normalized;
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (LayerMask.LayerToName(coll.gameObject.layer) == "Road")
        {
            GameObject g = (GameObject)Instantiate(blood, transform.position, Quaternion.Euler(0, 0, 0));
            g.transform.localScale = Vector3.one * Random.Range(0.5f, 1f);
            Destroy(gameObject);
        }
    }
}
