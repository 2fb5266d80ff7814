/*
 * Each physics step, compares how far the suspensions of two wheel colliders are extended. It then
 * pushes the body up at one wheel and down at the other, in proportion to the difference, to
 * resist roll.
 */
using System;
using UnityEngine;

[Serializable]
public class Antiroll_Bar : MonoBehaviour
{
    public WheelCollider WheelL;
    public WheelCollider WheelR;
    public float AntiRoll;

    public Antiroll_Bar()
    {
        AntiRoll = 5000;
    }

    public virtual void Update()
    {
    }

    public virtual void FixedUpdate()
    {
        WheelHit hit = default(WheelHit);
        float travelL = 1;
        float travelR = 1;
        bool groundedL = WheelL.GetGroundHit(out hit);
        if (groundedL)
            travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
        bool groundedR = WheelR.GetGroundHit(out hit);
        if (groundedR)
            travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
        // A wheel off the ground counts as fully extended (1). Example: travels of 0.2 and 0.6
        // give -2000, which pushes up by 2000 at the left wheel and down by 2000 at the right.
        float antiRollForce = (travelL - travelR) * AntiRoll;
        if (groundedL)
            rigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
        if (groundedR)
            rigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
    }

    public virtual void Main()
    {
    }
}
