/*
 * Resets world rotation to zero every frame, so the object stays upright whatever its parent does.
 */
using UnityEngine;

public class GunBlood : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
        transform.eulerAngles = Vector3.zero;
    }
}
