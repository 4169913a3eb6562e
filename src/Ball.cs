/*
 * When enabled, waits 0.01 seconds and then either breaks, showing breakEffect, playing its
 * playName animation and hiding this object, or stays whole with breakEffect hidden.
 */
using UnityEngine;

public class Ball : MonoBehaviour {
    public GameObject breakEffect;
    public string playName = "ballbreak2";
    void OnEnable()
    {
        Invoke("Break", 0.01f);
    }
    void Break()
    {
        // Integer Random.Range excludes 10, so 5 of the 10 values (0 to 4) break the ball, a 50%
        // chance.
        if (Random.Range(0, 10) < 5)
        {
            breakEffect.SetActive(true);
            breakEffect.GetComponent<Animator>().Play(playName);
            gameObject.SetActive(false);
        }
        else
        {
            breakEffect.SetActive(false);
            gameObject.SetActive(true);
        }
    }
}
