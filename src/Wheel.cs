/*
 * Wraps a wheel's WheelJoint2D motor and CircleCollider2D. GetDataWithWheelJoint must run first to
 * store the joint and a copy of its motor. After that, SetMoto edits the copy and writes it back,
 * SetFriction swaps in a new physics material, and SetMotoBySpeed stores a target motor speed.
 */
using UnityEngine;

public class Wheel:MonoBehaviour
{
    public bool isMoto=false;
    public JointMotor2D moto;
    public WheelJoint2D wheelJoint;
    public float needMotoSpeed;
    public int motoDir;
    void Start()
    {

    }
    void Update()
    {
        if (isMoto)
        {
        }
    }
    public void GetDataWithWheelJoint(WheelJoint2D joint)
    {
        // JointMotor2D is a struct, so moto is a copy, and changes reach the joint only when
        // assigned back, as SetMoto does.
        moto = joint.motor;
        wheelJoint = joint;
        if(joint.useMotor)
            isMoto=true;
    }
    public void SetMoto(float force,float speed)
    {
        moto.maxMotorTorque = force;
        moto.motorSpeed = speed;
        wheelJoint.motor = moto;
    }
    public void SetFriction(float friction)
    {
        // A fresh material is built on each call, with bounciness forced to 0.
        PhysicsMaterial2D material = new PhysicsMaterial2D();
        material.friction = friction;
        material.bounciness = 0;
        GetComponent<CircleCollider2D>().sharedMaterial = material;
        // Turning the collider off and on makes physics pick up the new material.
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<CircleCollider2D>().enabled = true;
    }
    public void SetMotoBySpeed(float speed)
    {
        // Divides speed by radius * 0.017375; e.g. speed 1 with radius 0.5 gives 1 / 0.0086875 ≈
        // 115.1.
        needMotoSpeed = speed / (GetComponent<CircleCollider2D>().radius * 0.017375f);
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
    }
}
