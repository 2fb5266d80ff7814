/*
 * Each frame, casts a ray straight down for up to 1000 units against one collider only. On a hit,
 * it applies the smallest rotation that turns the object's up axis onto the surface normal; with
 * no hit the rotation is left unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class SlopeDetection : MonoBehaviour
{
    public Collider someCollider;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        RaycastHit hit = default(RaycastHit);
        Ray ray = new Ray(transform.position, Vector3.down);
        if (someCollider.Raycast(ray, out hit, 1000))
            transform.rotation = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
    }

    public virtual void Main()
    {
    }
}
