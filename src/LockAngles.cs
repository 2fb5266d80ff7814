/*
 * Every frame, zeroes the object's x, y and z Euler angles in turn, leaving it unrotated in world
 * space after each Update.
 */
using System;
using UnityEngine;

[Serializable]
public class LockAngles : MonoBehaviour
{
    public virtual void Start()
{
}

public virtual void Update()
{
    transform.eulerAngles = Vector3.Scale(transform.eulerAngles, new Vector3(0, 1, 1));
    transform.eulerAngles = Vector3.Scale(transform.eulerAngles, new Vector3(1, 0, 1));
    transform.eulerAngles = Vector3.Scale(transform.eulerAngles, new Vector3(1, 1, 0));
}

public virtual void Main()
{
}
}
