/*
 * Moves this object and its children to the OnlyWithRoad layer after a delay or on a bullet hit
 * while canshot is true, and spawns a blood effect at each contact with a Bullet-tagged object.
 */
using UnityEngine;

public class ChangeLayer : MonoBehaviour
{
    public GameObject shotBlood;
    public bool canshot=true;
    void Start()
    {

    }
    public void StartChangeLayer(float time)
    {
        Invoke("Change", time);
    }
    void Change()
    {
        GameObjectEx.SetLayerWithChild(gameObject, LayerMask.NameToLayer("OnlyWithRoad"));
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag=="Bullet")
        {
            if (canshot)
            {
                // The parent must carry a ZombieDoll component.
                transform.parent.GetComponent<ZombieDoll>().SetCanNotShot();
                Change();
            }
            // This splat spawns on every bullet hit, whatever canshot is, and is then shifted 0.2
            // units along its own x axis.
            GameObject g = (GameObject)Instantiate(shotBlood, coll.contacts[0].point,Quaternion.Euler(0,0,0));
            g.transform.Translate(0.2f, 0, 0);
        }
    }
}
